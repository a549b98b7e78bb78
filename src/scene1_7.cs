/*
 * Shows an intro panel on Start, then checks the number in the KeyGold text about once a second.
 * The first time that number goes above zero, a key panel appears. When the number later drops
 * back to zero, a second key panel appears and checking stops for good. Both key panels point the
 * arrow at KeyGold and call constants.pauseGame. Their OK handlers call constants.normalSpeed and
 * start a coroutine that stops the arrow four seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class scene1_7 : MonoBehaviour
{
    private Text description;//aciklama

    private GameObject tutorialPanel;//panel

    public Button buttonOk;//panelin ok butonu

    public GameObject KeyGold;//anahtar veya para gorselleri
    private Text textKeyGold;//anahtar veya para icerisindeki text
    private arrowAnimation arrowAnim;//ok animasyon
    private GameObject arrow;//oklar

    /// <summary>
    /// Once this is true, Update returns at once for the rest of the scene.
    /// </summary>
    private bool stopTutorial;//varsa turoriali durdurur
    /// <summary>
    /// Holds the seconds gathered since the last check. The checks run only after it passes one
    /// second, and then it goes back to zero.
    /// </summary>
    private float beklemeSuresi;//her seferinde tum karaleri dondurmesini engeller
    private bool showedKey;//anahtar veya parayi anasyonla gosterdi mi
    void Start()
    {
        tutorialPanel = gameObject.transform.Find(constants.nameTutorialPanel).gameObject;
        description = tutorialPanel.transform.Find(constants.nameDescription).gameObject.GetComponent<Text>();
        arrow = GameObject.FindGameObjectWithTag(constants.tagArrow);
        arrowAnim = arrow.GetComponent<arrowAnimation>();
        textKeyGold = KeyGold.GetComponent<Text>();
        showFirstTutorialPanel();
    }

    void Update()
    {
        if (stopTutorial)
        {
            return;
        }

        // For example, at 60 frames per second deltaTime is about 0.0167, so the checks below run
        // about every 61 frames.
        beklemeSuresi = beklemeSuresi + Time.deltaTime;

        if (beklemeSuresi > 1.0f)
        {
            beklemeSuresi = 0.0f;
        }
        else
        {
            return;
        }

        // int.Parse throws when the text is empty or is not a whole number. The empty catch drops
        // that check, and it is tried again a second later.
        try
        {
            if (int.Parse(textKeyGold.text) > 0 && !showedKey)
            {
                showKeyTutorialPanel();
                showedKey = true;
            }
            // This branch needs showedKey, so it can fire only after the count was positive once.
            // A sequence of 0, 1, 0 shows the key panel and then the second key panel.
            if (int.Parse(textKeyGold.text) == 0 && showedKey)
            {
                showKey2TutorialPanel();
                stopTutorial = true;
            }
        }
        catch
        {
        }
    }
    private void showFirstTutorialPanel()
    {
        description.text = language.getWord(language._scene1_7Description);
        tutorialPanel.SetActive(true);

        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeFirstTutorialPanel);
    }
    public void closeFirstTutorialPanel()
    {
        tutorialPanel.SetActive(false);
    }
    private void showKeyTutorialPanel()
    {
        description.text = language.getWord(language._scene1_7KeyDescription);
        tutorialPanel.SetActive(true);

        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeKeyTutorialPanel);
        arrowAnim.showArrow(KeyGold, arrowAnimation.arrowRightLeft);
        constants.pauseGame();
    }

    public void closeKeyTutorialPanel()
    {
        tutorialPanel.SetActive(false);
        constants.normalSpeed();
        StartCoroutine(stopArrow());
    }
    private void showKey2TutorialPanel()
    {
        description.text = language.getWord(language._scene1_7Key2Description);
        tutorialPanel.SetActive(true);

        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeKey2TutorialPanel);
        arrowAnim.showArrow(KeyGold, arrowAnimation.arrowRightLeft);
        constants.pauseGame();
    }

    public void closeKey2TutorialPanel()
    {
        tutorialPanel.SetActive(false);
        constants.normalSpeed();
        StartCoroutine(stopArrow());
    }
    /// <summary>
    /// Runs after a key panel's OK is pressed, so the arrow stays on KeyGold for four more seconds
    /// before it is stopped.
    /// </summary>
    IEnumerator stopArrow()
    {
        yield return new WaitForSeconds(4.0f);
        arrowAnim.stopArrowAnimation();
    }
}
