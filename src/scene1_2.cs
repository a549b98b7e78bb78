/*
 * Runs a tutorial in which a walk block is pre-placed under the start block and locked, and the
 * player adds a turn-right block. Closing the first panel points an arrow at the direction button,
 * disables all controls, then enables that button and the turn-right code. Update polls about once
 * a second. After the direction button is clicked, a hand shows dragging turn-right onto the walk
 * block; when turn-right ends the main chain, the start button is enabled and the walk block
 * unlocked. When the character starts, the hints stop and polling ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class scene1_2 : MonoBehaviour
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

    private Enabling enabling;

    private bool yonlendirmeClicked = false;
    private bool hareketClicked = false;
    private bool turnRightAdded = false;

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
        if(stopTutorial)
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

        // The flag comes from codeButtons, and yonlendirmeClicked makes the drag hint start just
        // once.
        if (codeButtonsScript.yonlendirmeClickedForTutorial && yonlendirmeClicked == false)
        {
            yonlendirmeClicked = true;
            arrowAnim.stopArrowAnimation();
            GameObject turnRightObj = GameObject.FindWithTag(constants.turnRight);
            dragAnim.showDrag(turnRightObj, firstAddedObj);
        }

        // This runs once; if the block is removed afterwards, the start button and walk block stay
        // enabled.
        if (autoPaste.getLastObject().tag == constants.turnRight && turnRightAdded == false)
        {
            turnRightAdded = true;
            dragAnim.stopDragAnimation();
            enabling.enableBtnStart();
            firstAddedObj.GetComponent<dragHandler>().enabled = true;
        }

        // The tutorial ends whenever the character starts, whether or not the earlier steps
        // happened.
        if(this.characterMovement.started)
        {
            arrowAnim.stopArrowAnimation();
            dragAnim.stopDragAnimation();
            stopTutorial = true;
        }        
    }

    private void showFirstTutorialPanel()
    {
        description.text = language.getWord(language._scene1_2Description);
        tutorialPanel.SetActive(true);
        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeFirstTutorialPanel);
    }

    public void closeFirstTutorialPanel()
    {
        GameObject yonlendirmeButonu = GameObject.FindWithTag(constants.tagBtnYon);
        arrowAnim.showArrow(yonlendirmeButonu, arrowAnimation.arrowRightLeft);

        // The clone is locked at once, so it cannot be dragged off before turn-right is attached.
        firstAddedObj = autoPaste.snapFromTo(GameObject.FindWithTag(constants.walk), GameObject.FindWithTag(constants.tagCodeStart));
        firstAddedObj.GetComponent<dragHandler>().enabled = false;

        tutorialPanel.SetActive(false);
        enabling.allDisable();
        enabling.allCodeDisable();
        enabling.enableBtnYonlendirme();
        enabling.enableCodeTurnRight();
    }
}
