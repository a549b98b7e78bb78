/*
 * Loop tutorial with drag hints and locked controls. Closing the intro places a locked walk block
 * and leaves only the loop button and loop block enabled. Update checks the stages about once a
 * second, each gated by a flag: loop button pressed, loop attached, direction button pressed, and
 * a block inside the loop. At that point the arrow moves to the loop header and the count label is
 * captured. On every frame, separately, it unlocks everything while the count reads 5.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class scene3_4 : MonoBehaviour {
    //The 'Aim 3' scene in the game - LOOPS

    private Text description;
    private GameObject tutorialPanel;

    private arrowAnimation arrowAnim;
    private GameObject arrow;
    private GameObject hand;
    private dragAnimation dragAnim;

    public Button buttonOk;
    private codeButtons codeButtonsScript;

    public GameObject btnHareket;
    public GameObject btnLoop;
    public GameObject btnYonlendirme;
    public GameObject codeLoop;
    public GameObject codeTurnRight;
    private Enabling enabling;
    private bool donguClicked = false;
    private bool yonlendirmeClicked = false;
    private bool donguAdded = false;
    private bool stopTutorial = false;
    private bool turnRightAdded = false;
    private bool walkAdded = false;
    private GameObject loopCodeBottomObject;
    private GameObject loopCode;
    private GameObject turnRightObj;
    /// <summary>
    /// Frame-time accumulator. The staged checks run only when it passes one second, then it resets
    /// to 0.
    /// </summary>
    private float beklemeSuresi = 0;
    /// <summary>
    /// Count label on the placed loop's header. It is assigned only in the inside-loop stage.
    /// </summary>
    private Text loopCount;

    private GameObject lastObject;

    // Start is called before the first frame update
    void Start() {
        enabling = gameObject.GetComponent<Enabling>();
        codeButtonsScript = GameObject.FindWithTag(constants.tagCodeButtons).GetComponent<codeButtons>();
        tutorialPanel = gameObject.transform.Find(constants.nameTutorialPanel).gameObject;
        description = tutorialPanel.transform.Find(constants.nameDescription).gameObject.GetComponent<Text>();
        arrow = GameObject.FindGameObjectWithTag(constants.tagArrow);
        arrowAnim = arrow.GetComponent<arrowAnimation>();
        hand = GameObject.FindGameObjectWithTag(constants.tagHand);
        dragAnim = hand.GetComponent<dragAnimation>();
        showFirstTutorialPanel();
    }

    private void Update() {

        // Placed before the timer gate, so it reacts on the same frame the count changes. It stays
        // true on every frame after that, and the unlock calls repeat. The && order matters:
        // turnRightAdded turns true only after loopCount is assigned, so int.Parse never reads a
        // null label. A count of 4 does nothing; 5 unlocks.
        if (donguAdded && turnRightAdded && int.Parse(loopCount.text) == 5) {
            arrowAnim.stopArrowAnimation();
            enabling.allEnable();
            enabling.allCodeEnable();
            lastObject.GetComponent<dragHandler>().enabled = true;
            loopCode.GetComponent<dragHandler>().enabled = true;
        }

        if (stopTutorial)
            return;
        beklemeSuresi += Time.deltaTime;
        if (beklemeSuresi > 1)
            beklemeSuresi = 0;
        else
            return;


        if (codeButtonsScript.donguClickedForTutorial && !donguClicked) {
            donguClicked = true;
            arrowAnim.stopArrowAnimation();
            dragAnim.showDrag(codeLoop, lastObject);
        }

        // The most recent paste carrying the bottom-object tag marks the loop as attached; its
        // parent is stored as loopCode.
        if (autoPaste.getLastObject().tag == constants.tagBottomObject && !donguAdded) {
            donguAdded = true;
            dragAnim.stopDragAnimation();
            arrowAnim.showArrow(btnYonlendirme, arrowAnimation.arrowRightLeft);
            enabling.enableBtnYonlendirme();
            enabling.disableBtnDongu();
            enabling.disableCodeLoop();
            enabling.enableCodeTurnRight();
            loopCodeBottomObject = autoPaste.getLastObject();
            loopCode = loopCodeBottomObject.transform.parent.gameObject;
            // Locked so the loop cannot be dragged away while the turn-right hint and counting
            // step are running.
            loopCode.GetComponent<dragHandler>().enabled = false;
        }

        // A direction click made earlier is acted on at the first check after the loop is
        // attached.
        if (donguAdded && codeButtonsScript.yonlendirmeClickedForTutorial && !yonlendirmeClicked) {
            yonlendirmeClicked = true;
            arrowAnim.stopArrowAnimation();
            dragAnim.showDrag(codeTurnRight, loopCodeBottomObject.transform.parent.gameObject);
        }

        if (donguAdded) {
            try {
                // Any child in the loop's insideD slot counts; its tag is not checked. The empty
                // catch swallows a null from Find and retries on the next tick.
                if (loopCodeBottomObject.transform.parent.Find(constants.insideD).childCount > 0 && !turnRightAdded) {
                    dragAnim.stopDragAnimation();
                    arrowAnim.showArrow(loopCodeBottomObject.transform.parent.Find(constants.nameTopObject).gameObject, arrowAnimation.arrowRightLeft);
                    // Assigned before turnRightAdded so that the per-frame check above never
                    // parses a null label.
                    loopCount = loopCodeBottomObject.transform.parent.Find(constants.nameTopObject).Find(constants.nameBtnAdet).GetChild(0).gameObject.GetComponent<Text>();
                    turnRightAdded = true;
                    enabling.disableCodeTurnRight();
                }
            } catch { }
        }
    }

    private void showFirstTutorialPanel() {
        description.text = language.getWord(language._scene3_4Description);
        tutorialPanel.SetActive(true);
        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeFirstTutorialPanel);
    }

    public void closeFirstTutorialPanel() {
        // The arrow is shown before the panel hides, and dragging on the walk block is locked at
        // the end, after the blanket disables.
        arrowAnim.showArrow(btnLoop, arrowAnimation.arrowRightLeft);
        lastObject = autoPaste.snapFromTo(GameObject.FindWithTag(constants.walk), GameObject.FindWithTag(constants.tagCodeStart));
        tutorialPanel.SetActive(false);
        enabling.allDisable();
        enabling.allCodeDisable();
        enabling.enableBtnDongu();
        enabling.enableCodeLoop();
        lastObject.GetComponent<dragHandler>().enabled = false;
    }

    /// <summary>
    /// Waits the given seconds in scaled time, then stops the arrow.
    /// </summary>
    IEnumerator stopArrowAnim(float duration) {
        yield return new WaitForSeconds(duration);
        arrowAnim.stopArrowAnimation();
    }
}
