/*
 * Shows a localized intro panel, then on OK pre-builds a nested program. The chain is a walk
 * block, a loop after it, the Inspector-assigned obstacle conditional after the loop, and a jump
 * block after the conditional. Each block is snapped to the object returned by the previous snap.
 */
using UnityEngine;
using UnityEngine.UI;

public class scene3_6 : MonoBehaviour {
    private Text description;
    private GameObject tutorialPanel;
    public Button buttonOk;
    /// <summary>
    /// Set in the Inspector rather than found by tag like the other blocks.
    /// </summary>
    public GameObject ifObstacle;
    // Start is called before the first frame update
    void Start() {
        tutorialPanel = gameObject.transform.Find(constants.nameTutorialPanel).gameObject;
        description = tutorialPanel.transform.Find(constants.nameDescription).gameObject.GetComponent<Text>();
        showFirstTutorialPanel();
    }

    private void showFirstTutorialPanel() {
        description.text = language.getWord(language._scene3_6Description);
        tutorialPanel.SetActive(true);
        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeFirstTutorialPanel);
    }

    public void closeFirstTutorialPanel() {
        tutorialPanel.SetActive(false);
        GameObject obj = autoPaste.snapFromTo(GameObject.FindWithTag(constants.walk), GameObject.FindWithTag(constants.tagCodeStart));
        GameObject loopObj = autoPaste.snapFromTo(GameObject.FindWithTag(constants.tagCodeLoop), obj);
        GameObject IfObstacle = autoPaste.snapFromTo(ifObstacle, loopObj);
        // obj is reused for the jump block's result; nothing further reads it.
        obj = autoPaste.snapFromTo(GameObject.FindWithTag(constants.jump), IfObstacle);
    }
}
