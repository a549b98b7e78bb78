/*
 * Guides the player through minimizing and then restoring, using the minimizedForTutorial and
 * maximizedForTutorial flags of the assigned clickButton. Closing the first panel points an arrow
 * at the minimize button and re-enables that button after disabling everything. Update polls about
 * once a second. The first minimize shows a second panel whose OK re-enables all controls. A
 * maximize stops the arrow and ends polling.
 */
using UnityEngine;
using UnityEngine.UI;

public class scene1_5 : MonoBehaviour
{
    private arrowAnimation arrowAnim;
    private GameObject arrow;

    private Text description;
    private GameObject tutorialPanel;
    public Button buttonOk;
    public clickButton clickButtonScript;
    private Enabling enabling;

    private bool stopTutorial = false;
    private bool secondPanel = false;
    private float beklemeSuresi = 0;

    void Start()
    {
        enabling = GetComponent<Enabling>();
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

        // secondPanel stops the second panel from reopening on later checks while the flag stays
        // true.
        if (clickButtonScript.minimizedForTutorial == true && secondPanel == false)
        {
            showSecondTutorialPanel();
            secondPanel = true;
        }

        // This check does not depend on secondPanel, so if both flags are seen in the same check,
        // the second panel opens and polling ends together.
        if (clickButtonScript.maximizedForTutorial == true)
        {
            arrowAnim.stopArrowAnimation();
            stopTutorial = true;
        }
    }

    private void showFirstTutorialPanel()
    {
        description.text = language.getWord(language._scene1_5Description);
        tutorialPanel.SetActive(true);
        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeFirstTutorialPanel);
    }

    public void closeFirstTutorialPanel()
    {
        GameObject minimizeButtonPosition = GameObject.FindWithTag(constants.tagMinimize);
        arrowAnim.showArrow(minimizeButtonPosition, arrowAnimation.arrowDownUp);
        enabling.allDisable();
        enabling.allCodeDisable();
        // After everything is disabled, the minimize button is re-enabled; the other controls wait
        // for the second panel's OK.
        enabling.enableBtnMinimize();
        tutorialPanel.SetActive(false);
    }

    private void showSecondTutorialPanel()
    {
        description.text = language.getWord(language._scene1_5SahaDescription);
        tutorialPanel.SetActive(true);
        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeSecondTutorialPanel);
    }

    public void closeSecondTutorialPanel()
    {
        tutorialPanel.SetActive(false);
        enabling.allEnable();
        enabling.allCodeEnable();
    }
}
