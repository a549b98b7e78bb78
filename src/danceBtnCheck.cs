/*
 * Switches the dance button between usable and locked and swaps its child image sprite to match.
 * Awake publishes the latest instance through the static Instance property, so other scripts can
 * call these methods.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class danceBtnCheck : MonoBehaviour
{
    public Sprite lockImg;
    public Sprite danceImg;
    public static danceBtnCheck Instance { get; set; }

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        enableDanceBtn();
    }

    public void enableDanceBtn(){
        // An exception from a missing Button or a missing child image is swallowed, which silently
        // skips the rest of the update.
        try
        {
            gameObject.GetComponent<Button>().interactable = true;
            gameObject.transform.Find(constants.nameDanceBtnImage).GetComponent<Image>().overrideSprite = danceImg;
        }
        catch { }
    }
    public void disableDanceBtn()
    {
        try
        {
            gameObject.GetComponent<Button>().interactable = false;
            gameObject.transform.Find(constants.nameDanceBtnImage).GetComponent<Image>().overrideSprite = lockImg;
        }
        catch { }
    }

}
