/*
 * Teaches putting a turn back block inside an item if. Closing the intro snaps a walk block onto
 * the code start and a turn right block after it. It also leaves only the condition button and the
 * item if enabled, with the arrow on the condition button. Update checks about once a second for
 * each step: condition button clicked, if pasted, direction button clicked, and turn back placed
 * first inside the if. At each step it moves the arrow or drag hand and enables the next control.
 * At the end the three locked blocks become draggable again, all controls are enabled, and
 * checking stops.
 */
using UnityEngine;
using UnityEngine.UI;

public class scene2_4 : MonoBehaviour
{
    private Text description;//aciklama

    private GameObject tutorialPanel;//panel

    private arrowAnimation arrowAnim;//ok animasyon
    private GameObject arrow;//oklar

    private GameObject hand;//el
    private dragAnimation dragAnim;//surukleme animasyon

    public Button buttonOk;//panelin tamam butonu

    private codeButtons codeButtonsScript;//inspectordanki buton kodlar script'i

    public GameObject btnYonlendirme;//inspector'daki gameobject: yonlendirme butonu
    public GameObject btnSart;//inspector'daki gameobject: sart butonu
    public GameObject codeIf;//inspector'daki gameobject: if kodu
    public GameObject codeTurnBack;//inspector'daki gameobject: turn back kodu
    private Enabling enabling;

    /// <summary>
    /// Each flag makes its step fire once, even though the checks repeat every second.
    /// </summary>
    private bool sartClicked;//sart'a zaten tiklanmis mi
    private bool yonlendirmeClicked;//yonlendirme'ye zaten tiklanmis mi
    private bool ifAdded;//if kodunu ekledi mi
    private bool stopTutorial;//varsa turoriali durdurur

    private GameObject ifCodeBottomObject;
    private GameObject ifCode;
    /// <summary>
    /// Holds the seconds gathered since the last check. Checks run only after it passes one second,
    /// and then it resets to zero.
    /// </summary>
    private float beklemeSuresi;//her seferinde tum karaleri dondurmesini engeller

    /// <summary>
    /// firstObject is the walk block on the code start, and lastObject is the turn right block
    /// snapped after it. Both stay locked until turn back is inside the if.
    /// </summary>
    private GameObject firstObject;
    private GameObject lastObject;

    void Start()
    {
        enabling = GetComponent<Enabling>();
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

        beklemeSuresi = beklemeSuresi + Time.deltaTime;

        if (beklemeSuresi > 1.0f)
        {
            beklemeSuresi = 0.0f;
        }
        else
        {
            return;
        }

        if (codeButtonsScript.sartClickedForTutorial && !sartClicked)//if koda tiklandi mi
        {
            sartClicked = true;
            arrowAnim.stopArrowAnimation();
            // The hand demonstrates codeIf against lastObject, the turn right block at the end of
            // the prepared chain.
            dragAnim.showDrag(codeIf, lastObject);
        }
        // The step is detected from the tag of autoPaste's last pasted object. The if block is
        // then locked, and the direction button and turn back code are enabled.
        if (autoPaste.getLastObject().tag == constants.tagBottomObject && !ifAdded)//if kod kodu butonu eklendi mi
        {
            ifAdded = true;
            arrowAnim.showArrow(btnYonlendirme, arrowAnimation.arrowRightLeft);
            dragAnim.stopDragAnimation();
            enabling.enableBtnYonlendirme();
            enabling.disableBtnSart();
            enabling.disableItemIf();
            enabling.enableCodeTurnBack();
            ifCodeBottomObject = autoPaste.getLastObject();
            ifCode = ifCodeBottomObject.transform.parent.gameObject;
            ifCode.GetComponent<dragHandler>().enabled = false;
        }
        // This needs ifAdded, so clicking the direction button before the if is pasted is not
        // counted here.
        if (ifAdded && codeButtonsScript.yonlendirmeClickedForTutorial && !yonlendirmeClicked)//if koduna iken yonlendirmeye tiklandi mi
        {
            yonlendirmeClicked = true;
            arrowAnim.stopArrowAnimation();
            dragAnim.showDrag(codeTurnBack, ifCodeBottomObject.transform.parent.gameObject);
        }
        if (ifAdded)
        {
            try
            {
                // Only the first child of insideD must carry the turnBack tag. An exception from a
                // missing child is swallowed, and the check runs again next second.
                if (ifCodeBottomObject.transform.parent.Find(constants.insideD).childCount > 0
                && ifCodeBottomObject.transform.parent.Find(constants.insideD).GetChild(0).gameObject.tag == constants.turnBack)//if'e turnback eklendi mi
                {
                    arrowAnim.stopArrowAnimation();
                    dragAnim.stopDragAnimation();
                    stopTutorial = true;
                    // All three blocks locked during the tutorial get their drag handlers back
                    // before every control is enabled again.
                    firstObject.GetComponent<dragHandler>().enabled = true;
                    lastObject.GetComponent<dragHandler>().enabled = true;
                    ifCode.GetComponent<dragHandler>().enabled = true;
                    enabling.allCodeEnable();
                    enabling.allEnable();
                }
            }
            catch
            {
            }
        }
    }
    private void showFirstTutorialPanel()
    {
        description.text = language.getWord(language._scene2_4Description);

        tutorialPanel.SetActive(true);

        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeFirstTutorialPanel);
    }
    public void closeFirstTutorialPanel()
    {
        arrowAnim.showArrow(btnSart, arrowAnimation.arrowRightLeft);
        // The turn right block is snapped onto the walk block's result, so firstObject must be
        // assigned first.
        firstObject = autoPaste.snapFromTo(GameObject.FindWithTag(constants.walk), GameObject.FindWithTag(constants.tagCodeStart));
        lastObject = autoPaste.snapFromTo(GameObject.FindWithTag(constants.turnRight), firstObject);
        tutorialPanel.SetActive(false);
        // Everything is disabled before the condition button and the item if are enabled again, so
        // only those two stay usable.
        enabling.allDisable();
        enabling.allCodeDisable();
        enabling.enableBtnSart();
        enabling.enableItemIf();
        firstObject.GetComponent<dragHandler>().enabled = false;
        lastObject.GetComponent<dragHandler>().enabled = false;
    }
}
