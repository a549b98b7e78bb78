/*
 * Drives the code inventory buttons. A counter button cycles its label from 1 to 9. Category
 * buttons jump the inventory ScrollRect to fixed vertical positions, and the four coding
 * categories also set public flags that other scripts can read.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class codeButtons : MonoBehaviour
{
    public bool yonlendirmeClickedForTutorial = false;
    public bool sartClickedForTutorial = false;
    public bool hareketClickedForTutorial = false;
    public bool donguClickedForTutorial = false;
    public ScrollRect scrollInventoryPanel;

    /// <summary>
    /// These are normalized vertical scroll positions, where 1 is the top and 0 the bottom, at
    /// which each coding section begins. They only stay correct while the panel layout is
    /// unchanged.
    /// </summary>
    float donguPoint = 0.51f;
    float sartPoint = 0.735f;
    float yonlendirmePoint = 0.865f;
    float hareketPoint = 1f;

    /// <summary>
    /// The matching positions for the sections of the dance inventory.
    /// </summary>
    float donguDansPoint = 0.035f;
    float serbestPoint = 0.396f;
    float hipHopPoint = 0.632f;
    float breakDansPoint = 1f;

    /// <summary>
    /// Increments the number on the clicked button's child Text and wraps after 9, so 8 becomes 9
    /// and 9 becomes 1. A label that is not a number is reset to "1".
    /// </summary>
    public void adetArttir(){
        sounds.playSound(sounds._buttonClick);
        Text hangisi = EventSystem.current.currentSelectedGameObject.GetComponentInChildren<Text>();
        try{
            int adet = int.Parse(hangisi.text);
            if(adet >= 9){
                adet = 1;
            }else{
                adet = adet + 1;
            }
            hangisi.text = adet.ToString();
        }catch{
            hangisi.text = "1";
        }
    }

    public void donguClick()
    {
        sounds.playSound(sounds._buttonClick);
        donguClickedForTutorial = true;
        scrollInventoryPanel.verticalNormalizedPosition = donguPoint;
    }
    public void sartClick()
    {
        sounds.playSound(sounds._buttonClick);
        sartClickedForTutorial = true;
        scrollInventoryPanel.verticalNormalizedPosition = sartPoint;
    }
    public void hareketClick()
    {
        sounds.playSound(sounds._buttonClick);
        hareketClickedForTutorial = true;
        scrollInventoryPanel.verticalNormalizedPosition = hareketPoint;
    }
    public void yonlendirmeClick()
    {
        sounds.playSound(sounds._buttonClick);
        yonlendirmeClickedForTutorial = true;
        scrollInventoryPanel.verticalNormalizedPosition = yonlendirmePoint;
    }
    /// <summary>
    /// The four dance buttons only scroll; they set no flag.
    /// </summary>
    public void breakDansClick()
    {
        sounds.playSound(sounds._buttonClick);
        scrollInventoryPanel.verticalNormalizedPosition = breakDansPoint;
    }
    public void hipHopClick()
    {
        sounds.playSound(sounds._buttonClick);
        scrollInventoryPanel.verticalNormalizedPosition = hipHopPoint;
    }
    public void serbestClick()
    {
        sounds.playSound(sounds._buttonClick);
        scrollInventoryPanel.verticalNormalizedPosition = serbestPoint;
    }
    public void donguDansClick()
    {
        sounds.playSound(sounds._buttonClick);
        scrollInventoryPanel.verticalNormalizedPosition = donguDansPoint;
    }
}
