/*
 * Loop tutorial that gives arrow hints only and never enables or disables controls. Closing the
 * intro snaps a walk block and points at the loops button. Update checks about once a second:
 * after the loop button is pressed, the arrow points at the loop block; after the loop is
 * attached, it points at the placed loop. When a nested block inside the loop has content under
 * its subD slot, the arrow moves to the loop header, polling stops, and a coroutine clears the
 * arrow four seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class scene3_4eski : MonoBehaviour {
    //The 'Aim 3' scene in the game - LOOPS

    private Text description;
    private GameObject tutorialPanel;
    public Button buttonOk;
    private arrowAnimation arrowAnim;
    private GameObject arrow;
    public GameObject codeLoop;
    public GameObject btnLoops;
    private codeButtons codeButtonsScript;
    private bool stopTutorial = false;
    /// <summary>
    /// Accumulated frame time. It gates the checks to roughly once per second and resets to 0 each
    /// time.
    /// </summary>
    private float beklemeSuresi = 0;
    private bool donguClicked = false;
    private bool donguAdded = false;
    private GameObject dongu;

    void Start() {
        codeButtonsScript = GameObject.FindWithTag(constants.tagCodeButtons).GetComponent<codeButtons>();
        tutorialPanel = gameObject.transform.Find(constants.nameTutorialPanel).gameObject;
        description = tutorialPanel.transform.Find(constants.nameDescription).gameObject.GetComponent<Text>();
        arrow = GameObject.FindGameObjectWithTag(constants.tagArrow);
        arrowAnim = arrow.GetComponent<arrowAnimation>();
        showFirstTutorialPanel();
    }

    // Update is called once per frame
    void Update() {
        if (stopTutorial)
            return;
        beklemeSuresi += Time.deltaTime;
        if (beklemeSuresi > 1)
            beklemeSuresi = 0;
        else
            return;

        if (codeButtonsScript.donguClickedForTutorial && !donguClicked) {
            arrowAnim.showArrow(codeLoop, arrowAnimation.arrowRightLeft);
            donguClicked = true;
        }

        if (autoPaste.getLastObject().tag == constants.tagBottomObject && !donguAdded) {                //loop koduna eklendiyse
            // The parent of the pasted bottom object is taken as the placed loop.
            dongu = autoPaste.getLastObject().transform.parent.gameObject;
            arrowAnim.showArrow(dongu, arrowAnimation.arrowRightLeft);
            donguAdded = true;
        }
        if (donguAdded && dongu.transform.Find(constants.insideD).childCount > 0 && dongu.transform.Find(constants.insideD).GetChild(0).Find(constants.subD).childCount > 0) {                                            //loop icerisinde eklenirse
            // The && order makes GetChild(0) run only when insideD has at least one child.
            arrowAnim.showArrow(dongu.transform.Find(constants.nameTopObject).gameObject,arrowAnimation.arrowRightLeft);
            // Setting stopTutorial here makes this branch fire once, since Update returns early
            // afterwards.
            stopTutorial = true;
            StartCoroutine(stopArrowAnim(4));
        }

    }

    private void showFirstTutorialPanel() {
        description.text = language.getWord(language._scene3_4Description);
        tutorialPanel.SetActive(true);
        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeFirstTutorialPanel);
    }

    public void closeFirstTutorialPanel() {
        tutorialPanel.SetActive(false);
        autoPaste.snapFromTo(GameObject.FindWithTag(constants.walk), GameObject.FindWithTag(constants.tagCodeStart));
        arrowAnim.showArrow(btnLoops, arrowAnimation.arrowRightLeft);
    }

    /// <summary>
    /// Runs after the final hint: it waits four scaled seconds and then hides the arrow.
    /// </summary>
    IEnumerator stopArrowAnim(float duration) {
        yield return new WaitForSeconds(duration);
        arrowAnim.stopArrowAnimation();
    }
}
