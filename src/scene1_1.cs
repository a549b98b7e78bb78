/*
 * Runs the first tutorial step. A panel explains the task, then a hand animation shows dragging
 * the walk block onto the start block; once a block is attached, the start button is enabled and
 * an arrow points at it. Update polls about once a second. startOk tracks whether a block is
 * attached, so removing the block replays the drag hint, and stopOk makes the post-start panel
 * open once. That panel waits 2.5 seconds and pauses the game; its OK points at the stop button
 * and restores normal speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class scene1_1 : MonoBehaviour
{
    private Text description;
    private GameObject tutorialPanel;

    private arrowAnimation arrowAnim;
    private GameObject arrow;

    private GameObject hand;
    private dragAnimation dragAnim;

    private GameObject codeStartSub;
    
    private characterMovement characterMovement;

    public Button buttonOk;
    private Enabling enabling;

    private bool startOk = false;
    private bool stopOk =false;
    private bool stopTutorial = false;

    private float beklemeSuresi = 0;
    void Start()
    {
        enabling = GetComponent<Enabling>();
        this.characterMovement = GameObject.FindGameObjectWithTag(constants.tagCharacter).GetComponent<characterMovement>();

        tutorialPanel = gameObject.transform.Find(constants.nameTutorialPanel).gameObject;
        description = tutorialPanel.transform.Find(constants.nameDescription).gameObject.GetComponent<Text>();

        arrow = GameObject.FindGameObjectWithTag(constants.tagArrow);
        arrowAnim = arrow.GetComponent<arrowAnimation>();

        hand = GameObject.FindGameObjectWithTag(constants.tagHand);
        dragAnim = hand.GetComponent<dragAnimation>();

        codeStartSub = GameObject.FindGameObjectWithTag(constants.tagCodeStart).transform.Find(constants.subD).gameObject;

        showFirstTutorialPanel();
    }
    void Update()
    {
        if (stopTutorial)
        {
            return;
        }

        // Frame time accumulates, and the checks below run only once more than a second has built
        // up. The overshoot is dropped on reset, so checks run at most once a second.
        beklemeSuresi += Time.deltaTime;
        if (beklemeSuresi > 1)
        {
            beklemeSuresi = 0f;
        }
        else
        {
            return;
        }


        if (codeStartSub.transform.childCount > 0 && startOk == false)
        {
            dragAnim.stopDragAnimation();
            GameObject startButton = GameObject.FindWithTag(constants.tagBtnStart);
            arrowAnim.showArrow(startButton, arrowAnimation.arrowUpDown);
            startOk = true;
            enabling.enableBtnStart();
        }
        // The attached block was removed. closeFirstTutorialPanel replays the drag hint and
        // disables all controls again, which turns the start button back off.
        if (codeStartSub.transform.childCount <= 0 && startOk == true)
        {
            arrowAnim.stopArrowAnimation();
            closeFirstTutorialPanel();
            startOk = false;
        }
        if (this.characterMovement.started && stopOk == false)
        {
            arrowAnim.stopArrowAnimation();
            StartCoroutine(showStopTutorialPanel(2.5f));
            stopOk = true;
        }
        
    }

    private void showFirstTutorialPanel()
    {
        description.text = language.getWord(language._scene1_1Description);
        tutorialPanel.SetActive(true);
        // Clearing first means OK calls just the current close handler, since the same button
        // serves both panels.
        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeFirstTutorialPanel);
    }

    public void closeFirstTutorialPanel()
    {
        GameObject walkObj = GameObject.FindWithTag(constants.walk);
        dragAnim.showDrag(walkObj, GameObject.FindGameObjectWithTag(constants.tagCodeStart));
        tutorialPanel.SetActive(false);
        // Everything is left disabled; Update enables the start button once a block sits under the
        // start block.
        enabling.allDisable();
    }

    private IEnumerator showStopTutorialPanel(float beklemeSuresi)
    {
        yield return new WaitForSeconds(beklemeSuresi);
        description.text = language.getWord(language._scene1_1StopDescription);
        tutorialPanel.SetActive(true);
        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeStopTutorialPanel);
        constants.pauseGame();
    }
    private void closeStopTutorialPanel()
    {
        GameObject stopButton = GameObject.FindWithTag(constants.tagBtnStop);
        arrowAnim.showArrow(stopButton, arrowAnimation.arrowUpDown);
        tutorialPanel.SetActive(false);
        constants.normalSpeed();
    }

}
