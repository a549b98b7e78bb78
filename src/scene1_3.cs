/*
 * Shows an explanation panel, then waits for the character to start moving. Update polls about
 * once a second; on the first start it sets stopTutorial right away, so the coroutine is launched
 * once. After 2.5 seconds the coroutine shows a slider panel and pauses the game. The panel's OK
 * points an arrow at the slider and restores normal speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class scene1_3 : MonoBehaviour
{
    private Text description;
    private GameObject tutorialPanel;
    private arrowAnimation arrowAnim;
    private GameObject arrow;

    public Button buttonOk;

    private codeButtons codeButtonsScript;
    private GameObject canvasTutorial;
    private characterMovement characterMovement;

    private bool stopTutorial = false;
    private float beklemeSuresi = 0;


    void Start()
    {
        this.characterMovement = GameObject.FindGameObjectWithTag(constants.tagCharacter).GetComponent<characterMovement>();

        tutorialPanel = gameObject.transform.Find(constants.nameTutorialPanel).gameObject;
        description = tutorialPanel.transform.Find(constants.nameDescription).gameObject.GetComponent<Text>();

        arrow = GameObject.FindGameObjectWithTag(constants.tagArrow);
        arrowAnim = arrow.GetComponent<arrowAnimation>();

        showFirstTutorialPanel();
    }
    void Update()
    {
        if (stopTutorial)
        {
            return;
        }

        // Checks below run at most once a second.
        beklemeSuresi += Time.deltaTime;
        if (beklemeSuresi > 1)
        {
            beklemeSuresi = 0f;
        }
        else
        {
            return;
        }

        if(this.characterMovement.started)
        {
            StartCoroutine(showSliderTutorialPanel(2.5f));
            stopTutorial = true;
        }
    }

    private void showFirstTutorialPanel()
    {
        description.text = language.getWord(language._scene1_3Description);
        tutorialPanel.SetActive(true);
        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeFirstTutorialPanel);
    }

    public void closeFirstTutorialPanel()
    {
        // This only hides the panel; no controls are disabled in this step.
        tutorialPanel.SetActive(false);
    }

    private IEnumerator showSliderTutorialPanel(float beklemeSuresi)
    {
        // The pause comes after the wait, so the game keeps running for those 2.5 seconds.
        yield return new WaitForSeconds(beklemeSuresi);
        description.text = language.getWord(language._scene1_3SliderDescription);
        tutorialPanel.SetActive(true);
        // Swapping the listener makes OK close the slider panel rather than the first one.
        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeSliderTutorialPanel);
        constants.pauseGame();
    }
    private void closeSliderTutorialPanel()
    {
        GameObject slider = GameObject.FindWithTag(constants.tagSlider);
        arrowAnim.showArrow(slider, arrowAnimation.arrowUpDown);
        tutorialPanel.SetActive(false);
        constants.normalSpeed();
    }
}
