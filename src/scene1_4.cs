/*
 * Runs a tutorial in which a walk block is pre-placed and locked, and the player adds turn-right
 * and then turn-left. Closing the first panel points an arrow at the direction button and enables
 * that button and the turn-right code after disabling everything. Update polls about once a
 * second, and the click starts a drag hint for turn-right. When turn-right ends the main chain, it
 * is locked, the turn-right code is swapped for turn-left, and the hint moves to the new block.
 * When turn-left ends the chain, both locked blocks are freed and all controls enabled; the
 * character starting ends polling.
 */
using UnityEngine;
using UnityEngine.UI;

public class scene1_4 : MonoBehaviour
{
    private Text description;
    private GameObject tutorialPanel;

    private arrowAnimation arrowAnim;
    private GameObject arrow;

    private GameObject hand;
    private dragAnimation dragAnim;

    public Button buttonOk;

    private codeButtons codeButtonsScript;
    public GameObject btnHareket;
    public GameObject btnStart;
    private characterMovement characterMovement;
    private GameObject firstAddedObj;
    private GameObject turnRightObj;

    private Enabling enabling;

    private bool yonlendirmeClicked = false;
    private bool hareketClicked = false;
    private bool turnRightAdded = false;
    private bool turnLeftAdded = false;
    private bool stopTutorial = false;
    private bool walkAdded = false;
    private float beklemeSuresi = 0;
    void Start()
    {
        enabling = GetComponent<Enabling>();
        this.characterMovement = GameObject.FindGameObjectWithTag(constants.tagCharacter).GetComponent<characterMovement>();

        codeButtonsScript = GameObject.FindWithTag(constants.tagCodeButtons).GetComponent<codeButtons>();

        tutorialPanel = gameObject.transform.Find(constants.nameTutorialPanel).gameObject;
        description = tutorialPanel.transform.Find(constants.nameDescription).gameObject.GetComponent<Text>();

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
            arrowAnim.stopArrowAnimation();
            // This local shadows the turnRightObj field, which is set later from the block
            // actually placed.
            GameObject turnRightObj = GameObject.FindWithTag(constants.turnRight);
            dragAnim.showDrag(turnRightObj, firstAddedObj);
        }

        if (autoPaste.getLastObject().tag == constants.turnRight && turnRightAdded == false)
        {
            turnRightAdded = true;
            dragAnim.stopDragAnimation();
            GameObject turnLeftObj = GameObject.FindWithTag(constants.turnLeft);
            // The hint targets the turn-right block just placed, which is now the last in the
            // chain.
            dragAnim.showDrag(turnLeftObj, autoPaste.getLastObject());
            enabling.disableCodeTurnRight();
            enabling.enableCodeTurnLeft();
            // Kept so that the turn-left step can unlock it.
            turnRightObj = autoPaste.getLastObject();
            turnRightObj.GetComponent<dragHandler>().enabled = false;
        }

        // Unlocks the walk block and the turn-right block locked in the previous step, and hands
        // all controls back.
        if (autoPaste.getLastObject().tag == constants.turnLeft && turnLeftAdded == false)
        {
            turnLeftAdded = true;
            dragAnim.stopDragAnimation();
            enabling.allEnable();
            enabling.allCodeEnable();
            firstAddedObj.GetComponent<dragHandler>().enabled = true;
            turnRightObj.GetComponent<dragHandler>().enabled = true;
        }

        // The tutorial ends whenever the character starts, even part way through.
        if (this.characterMovement.started)
        {
            arrowAnim.stopArrowAnimation();
            dragAnim.stopDragAnimation();
            stopTutorial = true;
        }
    }

    private void showFirstTutorialPanel()
    {
        description.text = language.getWord(language._scene1_4Description);
        tutorialPanel.SetActive(true);
        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeFirstTutorialPanel);
    }
    
    public void closeFirstTutorialPanel()
    {
        GameObject yonlendirmeButonu = GameObject.FindWithTag(constants.tagBtnYon);
        arrowAnim.showArrow(yonlendirmeButonu, arrowAnimation.arrowRightLeft);

        firstAddedObj = autoPaste.snapFromTo(GameObject.FindWithTag(constants.walk), GameObject.FindWithTag(constants.tagCodeStart));
        firstAddedObj.GetComponent<dragHandler>().enabled = false;

        tutorialPanel.SetActive(false);
        enabling.allDisable();
        enabling.allCodeDisable();
        enabling.enableBtnYonlendirme();
        enabling.enableCodeTurnRight();
    }
}
