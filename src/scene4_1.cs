/*
 * Shows the localized intro panel at scene start. Pressing OK hides it and snaps a walk block
 * under the start block, so one step is pre-placed.
 */
using UnityEngine;
using UnityEngine.UI;

public class scene4_1 : MonoBehaviour {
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
        description.text = language.getWord(language._scene4_1Description);
        tutorialPanel.SetActive(true);
        buttonOk.onClick.RemoveAllListeners();
        // RemoveAllListeners runs just before, so this handler is the button's only listener.
        buttonOk.onClick.AddListener(closeFirstTutorialPanel);
    }

    public void closeFirstTutorialPanel() {
        tutorialPanel.SetActive(false);
        autoPaste.snapFromTo(GameObject.FindWithTag(constants.walk), GameObject.FindWithTag(constants.tagCodeStart));
    }
}
