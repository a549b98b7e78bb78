/*
 * Shows the localized intro panel at Start. The OK button hides the panel and pre-builds two
 * blocks: a walk block under the start block, then a turn-right block attached to whatever
 * autoPaste reports as the last object.
 */
using UnityEngine;
using UnityEngine.UI;

public class scene3_1 : MonoBehaviour {
    private Text description;
    private GameObject tutorialPanel;
    public Button buttonOk;
    // Start is called before the first frame update
    void Start() {
        tutorialPanel = gameObject.transform.Find(constants.nameTutorialPanel).gameObject;
        description = tutorialPanel.transform.Find(constants.nameDescription).gameObject.GetComponent<Text>();
        showFirstTutorialPanel();
    }

    private void showFirstTutorialPanel() {
        description.text = language.getWord(language._scene3_1Description);
        tutorialPanel.SetActive(true);
        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeFirstTutorialPanel);
    }

    public void closeFirstTutorialPanel() {
        tutorialPanel.SetActive(false);
        autoPaste.snapFromTo(GameObject.FindWithTag(constants.walk), GameObject.FindWithTag(constants.tagCodeStart));
        // The turn-right target is read from getLastObject right after the walk snap, so these two
        // calls must stay in this order.
        autoPaste.snapFromTo(GameObject.FindWithTag(constants.turnRight), autoPaste.getLastObject());

    }
}
