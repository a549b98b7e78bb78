/*
 * Shows one localized tutorial description on Start and hides the panel when its OK button is
 * pressed. The scene adds no further steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class scene2_10 : MonoBehaviour
{
    private Text description;//aciklama

    private GameObject tutorialPanel;//panel

    public Button buttonOk;//panelin ok butonu

    void Start()
    {
        // These lookups run once in Start and expect the panel and its description child to be
        // present under the names in constants.
        tutorialPanel = gameObject.transform.Find(constants.nameTutorialPanel).gameObject;
        description = tutorialPanel.transform.Find(constants.nameDescription).gameObject.GetComponent<Text>();

        showFirstTutorialPanel();
    }
    private void showFirstTutorialPanel()
    {
        description.text = language.getWord(language._scene2_10Description);

        tutorialPanel.SetActive(true);

        // Old listeners added from code are cleared first, so pressing OK runs only
        // closeFirstTutorialPanel.
        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeFirstTutorialPanel);
    }
    public void closeFirstTutorialPanel()
    {
        tutorialPanel.SetActive(false);
    }
}
