/*
 * Walks the player through building an if block that holds a jump. Closing the intro panel snaps a
 * walk block onto the code start. It also disables every button and code except the condition
 * button and the obstacle if, and points the arrow at the condition button. After that, Update
 * checks about once a second for each step in turn: condition button clicked, if block pasted,
 * movement button clicked, and a jump placed inside the if. At each step it moves the arrow or
 * drag hand and enables the next control. When the jump is the first block inside the if, all
 * controls and drag handlers are turned back on and checking stops.
 */
using UnityEngine;
using UnityEngine.UI;

public class scene2_1 : MonoBehaviour
{
    private Text description;//aciklama

    private GameObject tutorialPanel;//panel

    private arrowAnimation arrowAnim;//ok animasyon
    private GameObject arrow;//oklar

    private GameObject hand;//el
    private dragAnimation dragAnim;//surukleme animasyon

    public Button buttonOk;//panelin tamam butonu

    private codeButtons codeButtonsScript;//inspectordanki buton kodlar script'i

    public GameObject btnHareket;//inspector'daki gameobject: hareket butonu
    public GameObject btnSart;//inspector'daki gameobject: sart butonu
    public GameObject codeIf;//inspector'daki gameobject: if kodu
    public GameObject codeJump;//inspector'daki gameobject: jump kodu
    private Enabling enabling;

    /// <summary>
    /// Each of these flags makes its step run only once, even if the condition it checks stays true
    /// on later ticks.
    /// </summary>
    private bool sartClicked;//sart'a zaten tiklanmis mi
    private bool hareketClicked;//hareket'e zaten tiklanmis mi
    private bool ifAdded;//if kodunu ekledi mi
    private bool stopTutorial;//varsa turoriali durdurur

    /// <summary>
    /// This is the object autoPaste reported once the if was pasted. Its parent is the if block,
    /// whose insideD child is searched for the jump.
    /// </summary>
    private GameObject ifCodeBottomObject;
    private GameObject ifCode;
    /// <summary>
    /// Holds the seconds gathered since the last check. The step checks run once this passes one
    /// second, and then it is reset to zero.
    /// </summary>
    private float beklemeSuresi;//her seferinde tum karaleri dondurmesini engeller

    /// <summary>
    /// The walk block that is snapped to the code start when the intro closes. Its drag handler
    /// stays off until the tutorial ends.
    /// </summary>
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

        // After the condition button is clicked, the arrow is stopped and the drag hand
        // demonstrates codeIf against lastObject.
        if (codeButtonsScript.sartClickedForTutorial && !sartClicked)//if koda tiklandi mi
        {
            sartClicked = true;
            arrowAnim.stopArrowAnimation();
            dragAnim.showDrag(codeIf, lastObject);
        }
        // This step is recognized by the tag of autoPaste's last pasted object. The if block's
        // drag handler is turned off here and is turned back on only at the end.
        if (autoPaste.getLastObject().tag == constants.tagBottomObject && !ifAdded)//if kod kodu butonu eklendi mi
        {
            ifAdded = true;
            arrowAnim.showArrow(btnHareket, arrowAnimation.arrowRightLeft);
            dragAnim.stopDragAnimation();
            enabling.enableBtnHareket();
            enabling.disableBtnSart();
            enabling.disableObstacleIf();
            enabling.enableCodeJump();
            ifCodeBottomObject = autoPaste.getLastObject();
            ifCode = ifCodeBottomObject.transform.parent.gameObject;
            ifCode.GetComponent<dragHandler>().enabled = false;
        }
        // This needs ifAdded, so clicking the movement button earlier does nothing here. The hand
        // then shows codeJump going to the if block.
        if (ifAdded && codeButtonsScript.hareketClickedForTutorial && !hareketClicked)//if koduna iken hareket a tiklandi mi
        {
            hareketClicked = true;
            arrowAnim.stopArrowAnimation();
            dragAnim.showDrag(codeJump, ifCodeBottomObject.transform.parent.gameObject);
        }
        if (ifAdded)
        {
            try
            {
                // Only the first child of insideD is checked, so a jump placed after another block
                // there does not complete the step. If Find returns null, the exception is
                // swallowed and the check repeats next second.
                if (ifCodeBottomObject.transform.parent.Find(constants.insideD).childCount > 0
                && ifCodeBottomObject.transform.parent.Find(constants.insideD).GetChild(0).gameObject.tag == constants.jump)//if'e jump yani zıpla eklendi mi
                {
                    arrowAnim.stopArrowAnimation();
                    dragAnim.stopDragAnimation();
                    stopTutorial = true;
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
        description.text = language.getWord(language._scene2_1Description);

        tutorialPanel.SetActive(true);

        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeFirstTutorialPanel);
    }
    public void closeFirstTutorialPanel()
    {
        arrowAnim.showArrow(btnSart, arrowAnimation.arrowRightLeft);
        // The returned snapped block is kept as lastObject, and its drag handler is disabled at
        // the end of this method.
        lastObject = autoPaste.snapFromTo(GameObject.FindWithTag(constants.walk), GameObject.FindWithTag(constants.tagCodeStart));
        tutorialPanel.SetActive(false);
        // Everything is disabled first, and then only the condition button and the obstacle if are
        // enabled again. Reversing this order would disable them too.
        enabling.allDisable();
        enabling.allCodeDisable();
        enabling.enableBtnSart();
        enabling.enableObstacleIf();
        lastObject.GetComponent<dragHandler>().enabled = false;
    }
}
