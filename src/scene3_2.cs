/*
 * Pre-builds a walk, loop, turn-right chain and teaches the loop counter. Closing the intro panel
 * snaps the three blocks, locks their dragging, disables every control except minimize, and points
 * the arrow at the loop header. Update then reads the loop's count text each frame; when it shows
 * 3, it unlocks the blocks and controls, stops the arrow, and clears start so this happens once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class scene3_2 : MonoBehaviour {
    private Text description;
    private GameObject tutorialPanel;
    public Button buttonOk;
    private arrowAnimation arrowAnim;
    private GameObject arrow;
    private Enabling enabling;
    /// <summary>
    /// Keeps Update idle until closeFirstTutorialPanel has created the blocks and found
    /// loopCountText, which is null before that.
    /// </summary>
    private bool start = false;
    private GameObject walkObj;
    private GameObject loopObject;
    private GameObject turnRight;
    private Text loopCountText;

    void Start() {
        enabling = gameObject.GetComponent<Enabling>();
        tutorialPanel = gameObject.transform.Find(constants.nameTutorialPanel).gameObject;
        description = tutorialPanel.transform.Find(constants.nameDescription).gameObject.GetComponent<Text>();
        arrow = GameObject.FindGameObjectWithTag(constants.tagArrow);
        arrowAnim = arrow.GetComponent<arrowAnimation>();
        showFirstTutorialPanel();
    }

    // Update is called once per frame
    void Update() {
        if (!start)
            return;
        // Parsed every frame, and int.Parse throws if the text is not an integer. If the count
        // goes 1, 2, 3, the unlock happens on the frame it reads 3.
        if (int.Parse(loopCountText.text) == 3) {
            walkObj.GetComponent<dragHandler>().enabled = true;
            loopObject.GetComponent<dragHandler>().enabled = true;
            turnRight.GetComponent<dragHandler>().enabled = true;
            enabling.allCodeEnable();
            enabling.allEnable();
            arrowAnim.stopArrowAnimation();
            start = false;
        }

    }

    private void showFirstTutorialPanel() {
        description.text = language.getWord(language._scene3_2Description);
        tutorialPanel.SetActive(true);
        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeFirstTutorialPanel);
    }

    public void closeFirstTutorialPanel() {
        tutorialPanel.SetActive(false);
        walkObj = autoPaste.snapFromTo(GameObject.FindWithTag(constants.walk), GameObject.FindWithTag(constants.tagCodeStart));
        // Each snap targets the object returned by the previous one, building walk, then loop,
        // then turn-right in sequence.
        loopObject = autoPaste.snapFromTo(GameObject.FindWithTag(constants.tagCodeLoop), walkObj);
        turnRight = autoPaste.snapFromTo(GameObject.FindWithTag(constants.turnRight), loopObject);
        // The count label is reached by this path: loop, then its top object, then the count
        // button, then that button's first child's Text.
        loopCountText = loopObject.transform.Find(constants.nameTopObject).Find(constants.nameBtnAdet).GetChild(0).gameObject.GetComponent<Text>();
        arrowAnim.showArrow(loopObject.transform.Find(constants.nameTopObject).gameObject, arrowAnimation.arrowRightLeft);
        enabling.allCodeDisable();
        enabling.allDisable();
        // Minimize is enabled after the blanket disables, so it stays the only usable button.
        enabling.enableBtnMinimize();
        walkObj.GetComponent<dragHandler>().enabled = false;
        loopObject.GetComponent<dragHandler>().enabled = false;
        turnRight.GetComponent<dragHandler>().enabled = false;
        start = true;
    }

    /// <summary>
    /// Waits the given number of seconds in scaled game time, then stops the arrow.
    /// </summary>
    IEnumerator stopArrowAnim(float duration) {
        yield return new WaitForSeconds(duration);
        arrowAnim.stopArrowAnimation();
    }
}
