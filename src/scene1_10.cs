/*
 * Runs a tutorial in which walk and turn-right blocks are pre-placed under the start block and
 * locked, and the player adds a turn-back block. Closing the first panel points an arrow at the
 * direction button, disables all controls, then enables that button and the turn-back code. After
 * the button is clicked, a hand shows dragging turn-back onto the second block. Update polls about
 * once a second; when turn-back ends the main chain, it unlocks both blocks, enables everything
 * and stops.
 */
using UnityEngine;
using UnityEngine.UI;
public class scene1_10 : MonoBehaviour
{
    private Text description;
    private GameObject tutorialPanel;

    private arrowAnimation arrowAnim;
    private GameObject arrow;

    private GameObject hand;
    private dragAnimation dragAnim;

    private codeButtons codeButtonsScript;

    public Button buttonOk;
    private Enabling enabling;

    private bool yonlendirmeClicked = false;
    private bool stopTutorial = false;
    private float beklemeSuresi = 0;

    private GameObject firstObject;
    private GameObject secondObject;

    void Start()
    {
        enabling = GetComponent<Enabling>();
        tutorialPanel = gameObject.transform.Find(constants.nameTutorialPanel).gameObject;
        description = tutorialPanel.transform.Find(constants.nameDescription).gameObject.GetComponent<Text>();

        codeButtonsScript = GameObject.FindWithTag(constants.tagCodeButtons).GetComponent<codeButtons>();

        arrow = GameObject.FindGameObjectWithTag(constants.tagArrow);
        arrowAnim = arrow.GetComponent<arrowAnimation>();

        hand = GameObject.FindGameObjectWithTag(constants.tagHand);
        dragAnim = hand.GetComponent<dragAnimation>();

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

        if (codeButtonsScript.yonlendirmeClickedForTutorial && yonlendirmeClicked == false)
        {
            yonlendirmeClicked = true;
            GameObject turnBackObj = GameObject.FindWithTag(constants.turnBack);
            arrowAnim.stopArrowAnimation();
            dragAnim.showDrag(turnBackObj, secondObject);
        }

        // getLastObject follows only the main chain from the start block, so turn-back has to be
        // attached at its end rather than inside a loop.
        if (autoPaste.getLastObject().tag == constants.turnBack)
        {
            stopTutorial = true;
            dragAnim.stopDragAnimation();
            arrowAnim.stopArrowAnimation();
            firstObject.GetComponent<dragHandler>().enabled = true;
            secondObject.GetComponent<dragHandler>().enabled = true;

            enabling.enableBtnStart();
            enabling.allCodeEnable();
            enabling.allEnable();
        }
    }




    private void showFirstTutorialPanel()
    {
        description.text = language.getWord(language._scene1_10Description);
        tutorialPanel.SetActive(true);
        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeFirstTutorialPanel);
    }

    public void closeFirstTutorialPanel()
    {

        // snapFromTo clones the palette blocks found by tag, and the second clone is attached
        // below the first.
        firstObject = autoPaste.snapFromTo(GameObject.FindWithTag(constants.walk), GameObject.FindWithTag(constants.tagCodeStart));
        secondObject = autoPaste.snapFromTo(GameObject.FindWithTag(constants.turnRight), firstObject);

        GameObject yonlendirmeButonu = GameObject.FindWithTag(constants.tagBtnYon);
        arrowAnim.showArrow(yonlendirmeButonu, arrowAnimation.arrowRightLeft);

        tutorialPanel.SetActive(false);
        enabling.allDisable();
        enabling.allCodeDisable();
        enabling.enableBtnYonlendirme();
        enabling.enableCodeTurnBack();

        // With their drag handlers off, the pre-placed blocks cannot be moved until Update turns
        // the handlers back on.
        firstObject.GetComponent<dragHandler>().enabled = false;
        secondObject.GetComponent<dragHandler>().enabled = false;
    }
}
