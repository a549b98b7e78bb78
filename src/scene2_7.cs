/*
 * Guides the player through wrapping a board-the-boat block in a conditional. Start caches scene
 * objects and shows a localized intro panel, and its OK button runs closeFirstTutorialPanel. That
 * method places a walk block, locks every control except the condition button and the boat
 * conditional, and points the arrow at the condition button. Update then steps through four
 * stages, each guarded by a one-shot flag so it fires once: condition button pressed, conditional
 * attached, movement button pressed, and boat block placed inside the conditional. The last stage
 * unlocks everything and stops polling.
 */
using UnityEngine;
using UnityEngine.UI;

public class scene2_7 : MonoBehaviour {
    private Text description;
    private GameObject tutorialPanel;
    private arrowAnimation arrowAnim;
    private GameObject arrow;
    private GameObject hand;
    private dragAnimation dragAnim;
    public Button buttonOk;
    private codeButtons codeButtonsScript;
    public GameObject btnHareket;
    public GameObject btnSart;
    public GameObject codeIf;
    public GameObject codeGetOnTheBoat;
    private Enabling enabling;
    private bool sartClicked = false;
    private bool hareketClicked = false;
    private bool ifAdded = false;
    /// <summary>
    /// Once set, Update returns at its first line, so the final unlock runs a single time.
    /// </summary>
    private bool stopTutorial = false;
    private GameObject ifCodeBottomObject;
    private GameObject ifCode;
    /// <summary>
    /// Accumulated frame time. Stages are checked only on a frame where it passes one second, and
    /// then it resets to 0, so at 60 fps the checks run about every 61st frame.
    /// </summary>
    private float beklemeSuresi = 0;

    private GameObject lastObject;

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

    // Update is called once per frame
    void Update() {
        if (stopTutorial)
            return;
        beklemeSuresi += Time.deltaTime;
        if (beklemeSuresi > 1)
            beklemeSuresi = 0;
        else
            return;

        if (codeButtonsScript.sartClickedForTutorial && !sartClicked) {
            sartClicked = true;
            arrowAnim.stopArrowAnimation();
            dragAnim.showDrag(codeIf, lastObject);
        }

        // Fires once the most recently pasted object carries the bottom-object tag. That object's
        // parent is then taken to be the placed conditional.
        if (autoPaste.getLastObject().tag == constants.tagBottomObject && !ifAdded) {
            ifAdded = true;
            arrowAnim.showArrow(btnHareket, arrowAnimation.arrowRightLeft);
            dragAnim.stopDragAnimation();
            enabling.enableBtnHareket();
            enabling.disableBtnSart();
            enabling.disableBoatIf();
            enabling.enableCodeGetOnBoat();
            ifCodeBottomObject = autoPaste.getLastObject();
            ifCode = ifCodeBottomObject.transform.parent.gameObject;
            // Locking the conditional's dragging keeps it in place while the movement hint runs;
            // it is unlocked again only in the final stage.
            ifCode.GetComponent<dragHandler>().enabled = false;
        }

        // A movement click recorded before the conditional was attached is picked up on the first
        // check after ifAdded turns true.
        if (ifAdded && codeButtonsScript.hareketClickedForTutorial && !hareketClicked) {
            hareketClicked = true;
            arrowAnim.stopArrowAnimation();
            dragAnim.showDrag(codeGetOnTheBoat, ifCodeBottomObject.transform.parent.gameObject);
        }

        if (ifAdded) {
            // Transform.Find returns null when the child is missing, and the empty catch swallows
            // the resulting exception, so the check simply retries on the next tick.
            try {
                // Completes only when the first child in the conditional's insideD slot is tagged
                // getOnBoat; any other block there leaves the tutorial waiting.
                if (ifCodeBottomObject.transform.parent.Find(constants.insideD).childCount > 0 && ifCodeBottomObject.transform.parent.Find(constants.insideD).GetChild(0).gameObject.tag == constants.getOnBoat) {
                    arrowAnim.stopArrowAnimation();
                    dragAnim.stopDragAnimation();
                    stopTutorial = true;
                    lastObject.GetComponent<dragHandler>().enabled = true;
                    ifCode.GetComponent<dragHandler>().enabled = true;
                    enabling.allCodeEnable();
                    enabling.allEnable();
                }
            } catch { }
        }
    }

    private void showFirstTutorialPanel() {
        description.text = language.getWord(language._scene2_7Description);
        tutorialPanel.SetActive(true);
        // Clearing the listeners first makes the shared OK button call only this close handler.
        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeFirstTutorialPanel);
    }

    public void closeFirstTutorialPanel() {
        arrowAnim.showArrow(btnSart, arrowAnimation.arrowRightLeft);
        // The returned walk block is kept as lastObject, because it is the drop target of the
        // conditional's drag hint and is unlocked again at the end.
        lastObject = autoPaste.snapFromTo(GameObject.FindWithTag(constants.walk), GameObject.FindWithTag(constants.tagCodeStart));
        tutorialPanel.SetActive(false);
        // All controls are disabled first, so that the two enables after it decide what stays
        // usable.
        enabling.allDisable();
        enabling.allCodeDisable();
        enabling.enableBtnSart();
        enabling.enableBoatIf();
        lastObject.GetComponent<dragHandler>().enabled = false;
    }
}
