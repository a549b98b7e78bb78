/*
 * Walks the player through putting a magic ball attack inside an enemy if. Closing the intro snaps
 * a walk block onto the code start, and leaves only the condition button and the enemy if enabled.
 * Update checks about once a second for each step: condition button clicked, if pasted, movement
 * button clicked, and magic attack placed first inside the if. At each step it moves the arrow or
 * drag hand and enables the next control. Apart from those steps, every tick also reads the magic
 * ball count. The first time that count is above zero, a panel explains it, the game is paused,
 * and all checking stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class scene2_3 : MonoBehaviour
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
    public GameObject codeMagicBall;//inspector'daki gameobject: magic ball kodu
    public GameObject magicBall;//inspector'daki gameobject: magic ball image
    private Text textMagicBall;//magic ball text
    private Enabling enabling;

    private bool sartClicked;//sart'a zaten tiklanmis mi
    private bool hareketClicked;//hareket'e zaten tiklanmis mi
    private bool ifAdded;//if kodunu ekledi mi
    /// <summary>
    /// Unlike the other steps, finishing the magic attack step does not stop the tutorial. It only
    /// keeps that check from running again, while the magic ball count check goes on.
    /// </summary>
    private bool magicBallAdded;//magicball kodu if'e eklendi mi
    private bool stopTutorial;//varsa turoriali durdurur

    private GameObject ifCodeBottomObject;
    private GameObject ifCode;
    /// <summary>
    /// Holds the seconds gathered since the last check. Checks run only once this passes one
    /// second, and then it is reset.
    /// </summary>
    private float beklemeSuresi;//her seferinde tum karaleri dondurmesini engeller

    /// <summary>
    /// The walk block snapped to the code start when the intro closes. It stays fixed until the
    /// attack is placed in the if.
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
        textMagicBall = magicBall.GetComponent<Text>();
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

        // Once the condition button is clicked, the arrow is stopped and the hand demonstrates
        // dragging codeIf onto lastObject.
        if (codeButtonsScript.sartClickedForTutorial && !sartClicked)//if koda tiklandi mi
        {
            sartClicked = true;
            arrowAnim.stopArrowAnimation();
            dragAnim.showDrag(codeIf, lastObject);
        }
        // Pasting is detected from the tag of autoPaste's last object. The if block's drag handler
        // is turned off until the attack step completes.
        if (autoPaste.getLastObject().tag == constants.tagBottomObject && !ifAdded)//if kod kodu butonu eklendi mi
        {
            ifAdded = true;
            arrowAnim.showArrow(btnHareket, arrowAnimation.arrowRightLeft);
            dragAnim.stopDragAnimation();
            enabling.enableBtnHareket();
            enabling.disableBtnSart();
            enabling.disableEnemyIf();
            enabling.enableCodeUseMagic();
            ifCodeBottomObject = autoPaste.getLastObject();
            ifCode = ifCodeBottomObject.transform.parent.gameObject;
            ifCode.GetComponent<dragHandler>().enabled = false;
        }
        if (ifAdded && codeButtonsScript.hareketClickedForTutorial && !hareketClicked)//if koduna iken hareket a tiklandi mi
        {
            hareketClicked = true;
            arrowAnim.stopArrowAnimation();
            // The hand now shows codeMagicBall going to the if block, which is the parent of the
            // stored bottom object.
            dragAnim.showDrag(codeMagicBall, ifCodeBottomObject.transform.parent.gameObject);
        }
        if (ifAdded && !magicBallAdded)
        {
            try
            {
                // Only the first child of insideD counts. A null from Find, or an empty container,
                // makes the condition false or throws, and the empty catch just retries next
                // second.
                if (ifCodeBottomObject.transform.parent.Find(constants.insideD).childCount > 0
                && ifCodeBottomObject.transform.parent.Find(constants.insideD).GetChild(0).gameObject.tag == constants.magicAttack)//if'e magic ball vurma
                {
                    magicBallAdded = true;
                    arrowAnim.stopArrowAnimation();
                    dragAnim.stopDragAnimation();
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

        // This check does not depend on the if steps. If the magic ball text shows a positive
        // number at any check, the panel appears, even before the if steps are done.
        try
        {
            // A text that is not a whole number makes int.Parse throw. The catch leaves
            // stopTutorial false, so the count is read again next second.
            if (int.Parse(textMagicBall.text) > 0)
            {
                showMagicBallTutorialPanel();
                stopTutorial = true;
            }
        }
        catch
        {
        }
    }
    private void showMagicBallTutorialPanel()
    {
        description.text = language.getWord(language._scene2_3MBDescription);
        tutorialPanel.SetActive(true);

        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeMagicBallTutorialPanel);
        // The game stays paused until OK runs closeMagicBallTutorialPanel, which calls
        // normalSpeed.
        constants.pauseGame();
    }

    public void closeMagicBallTutorialPanel()
    {
        // The arrow points down at the magic ball counter, and the coroutine stops it three
        // seconds later.
        arrowAnim.showArrow(magicBall, arrowAnimation.arrowDownUp);
        StartCoroutine(stopArrowAnimation(3.0f));
        tutorialPanel.SetActive(false);
        constants.normalSpeed();
    }

    private void showFirstTutorialPanel()
    {
        description.text = language.getWord(language._scene2_3Description);

        tutorialPanel.SetActive(true);

        buttonOk.onClick.RemoveAllListeners();
        buttonOk.onClick.AddListener(closeFirstTutorialPanel);
    }
    public void closeFirstTutorialPanel()
    {
        // The walk block is snapped first and then its drag handler is turned off, so it cannot be
        // moved away during the steps.
        arrowAnim.showArrow(btnSart, arrowAnimation.arrowRightLeft);
        lastObject = autoPaste.snapFromTo(GameObject.FindWithTag(constants.walk), GameObject.FindWithTag(constants.tagCodeStart));
        tutorialPanel.SetActive(false);
        // All controls are disabled first, and then the condition button and the enemy if are
        // enabled again.
        enabling.allDisable();
        enabling.allCodeDisable();
        enabling.enableBtnSart();
        enabling.enableEnemyIf();
        lastObject.GetComponent<dragHandler>().enabled = false;
    }

    IEnumerator stopArrowAnimation(float duration)
    {
        yield return new WaitForSeconds(duration);
        arrowAnim.stopArrowAnimation();
    }
}
