/*
 * Runs the player's command blocks one at a time on a character and decides whether the level is
 * won or lost. FixedUpdate takes the next entry from clickButton.siraliListe, highlights its block
 * and inspects the if-block wrapping the following entry. It then fires the matching animation
 * trigger, advances komutSirasi and scrolls the command panel to keep the active block in view.
 * While animationPlaying is true no new command starts, and this class only ever sets it to true.
 * Trigger and collision callbacks record nearby areas and objects, collect items and open gates;
 * they, or running out of commands, set kazandin or kaybettin, which halts FixedUpdate and shows a
 * panel after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class characterMovement : MonoBehaviour
{
    public Text textMagicBall;
    public Text textKeyGold;
    public Animator chestAnimator;
    public Animator castleGateAnimator;
    private Animator portGateAnimator;
    public GameObject canvasFinish;
    public GameObject canvasFailed;

    /// <summary>
    /// FixedUpdate does nothing until this is true; nothing in this class sets it.
    /// </summary>
    public bool started;
    public float walkingSpeed = 1f;
    public float runningSpeed = 2f;
    public float jumpingForwardSpeed = 3f;
    public float jumpingUpSpeed = 2f;
    public Vector3 movingVector;
    public Vector3 direction = new Vector3(0, 0, 1);
    public bool inTurningArea = false;
    public bool inFireArea = false;
    public bool inJumpingArea = false;
    public bool inItemArea = false;
    public bool inBoatArea = false;
    public GameObject currentEnemy;
    public GameObject currentObstacle;
    public GameObject currentBoat;
    /// <summary>
    /// Collected balls, kept as deactivated scene objects; textMagicBall shows the list count.
    /// </summary>
    public List<GameObject> hadMagicBalls = new List<GameObject>();
    /// <summary>
    /// Each gate trigger removes the first key, so keys act as one-use passes.
    /// </summary>
    public List<GameObject> hadKeyGolds = new List<GameObject>();

    /// <summary>
    /// Left subtracts 1, right adds 1 and back adds 2, with no wrap, so four right turns leave 4
    /// rather than 0.
    /// </summary>
    public int yon = 0;
    private Animator characterAnimator;
    private ScrollRect scrollTargetPanel;

    /// <summary>
    /// Index of the next entry in clickButton.siraliListe; it is only ever incremented.
    /// </summary>
    public int komutSirasi = 0;
    /// <summary>
    /// Once either flag is true, FixedUpdate returns at once and no further command runs.
    /// </summary>
    public bool kazandin;
    private bool kaybettin;
    public float aktifKomutSuresi;
    public bool animationPlaying = false;
    public GameObject aktifKomut;
    public GameObject aktifKomutif;
    public GameObject aktifKomutLoop;

    /// <summary>
    /// Describe the if-block wrapping the next command; all are reset on every command and set only
    /// when that block's top child carries the matching tag.
    /// </summary>
    public bool sonrakiKomutEngelifiicinde;
    public bool sonrakiKomutDusmanifiicinde;
    public bool sonrakiKomutDonusifiicinde;
    public bool sonrakiKomutNesneifiicinde;
    public bool sonrakiKomutBoatifiicinde;
    public GameObject nextCmd;
    /// <summary>
    /// Empty until a walk or run command has run.
    /// </summary>
    public string lastCodeRunOrWalk = "";

    private bool isfirstinaLoop;

    void Start()
    {
        sounds.playSound(sounds._inGameBack, true);
        GameObject backgroundMusic = GameObject.Find(constants.nameMenuBgMusic);
        // Removes the menu music if it carried over, so only the in-game track plays.
        if (backgroundMusic != null) Destroy(backgroundMusic);
        StartCoroutine(getObjects());
        characterAnimator = GetComponent<Animator>();

    }

    IEnumerator getObjects()
    {
        // scrollTargetPanel stays null until clickButton reports its panel loaded, and the scroll
        // coroutines depend on it.
        yield return new WaitUntil(() => clickButton.panelYuklendi == true);
        scrollTargetPanel = GameObject.Find(constants.nameScrollTarget).GetComponent<ScrollRect>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void FixedUpdate()
    {

        if (!started)
        {
            return;
        }
        if (kazandin == true || kaybettin == true)
        {
            return;
        }
        if (animationPlaying)
        {
            return;
        }

        // Running out of commands without reaching the chest is a loss with message 1; kaybettin
        // keeps later frames from repeating this.
        if (komutSirasi >= clickButton.siraliListe.Count)
        {
            kaybettin = true;
            StartCoroutine(showFailedPanel(1));
            Debug.Log("Komutlar bitti");
            return;
        }

        Debug.Log("Komut Sırası : " + komutSirasi);
        aktifKomut = clickButton.siraliListe[komutSirasi].obj;
        aktifKomutif = clickButton.siraliListe[komutSirasi].ifParent;
        aktifKomutLoop = clickButton.siraliListe[komutSirasi].loopParent;
        isfirstinaLoop = clickButton.siraliListe[komutSirasi].isFirstinaLoop;
        // The loop counter rises only on the entry marked first in the loop, once per pass through
        // the loop body.
        if (aktifKomutLoop != null && isfirstinaLoop) donguArttir(aktifKomutLoop);

        string aktifKomutTag = aktifKomut.tag;
        Image aktifKomutImage = aktifKomut.GetComponent<Image>();
        try
        {
            // For the first command the index is -1, the indexer throws and the empty catch skips
            // it. Otherwise the previous block takes the current block's still-unhighlighted
            // colour, undoing its highlight before the current block is recoloured.
            clickButton.siraliListe[komutSirasi - 1].obj.GetComponent<Image>().color = aktifKomutImage.color;
        }
        catch
        {

        }
        aktifKomutImage.color = new Color(0, 255, 0, 100);

        sonrakiKomutEngelifiicinde = false;
        sonrakiKomutDusmanifiicinde = false;
        sonrakiKomutDonusifiicinde = false;
        sonrakiKomutNesneifiicinde = false;
        sonrakiKomutBoatifiicinde = false;
        // At the last command komutSirasi + 1 is out of range, so the catch leaves every flag
        // false and nextCmd keeps its earlier value.
        try
        {
            nextCmd = clickButton.siraliListe[komutSirasi + 1].obj;
            GameObject sonrakiKomutifParent = clickButton.siraliListe[komutSirasi + 1].ifParent;
            if (sonrakiKomutifParent != null)
            {
                GameObject ust = constants.getChildWithName(sonrakiKomutifParent, constants.nameTopObject);
                if (ust.tag == constants.tagObstacleif) sonrakiKomutEngelifiicinde = true;
                if (ust.tag == constants.tagEnemyif) sonrakiKomutDusmanifiicinde = true;
                if (ust.tag == constants.tagTurningif) sonrakiKomutDonusifiicinde = true;
                if (ust.tag == constants.tagItemif) sonrakiKomutNesneifiicinde = true;
                if (ust.tag == constants.tagBoatif) sonrakiKomutBoatifiicinde = true;
            }
        }
        catch
        {

        }


        // Walk, run, turns, jump and attack each set animationPlaying, holding the loop until
        // something clears it. An unrecognised tag still advances komutSirasi, so the next frame
        // moves straight on.
        if (aktifKomutTag == constants.walk)
        {
            lastCodeRunOrWalk = constants.walk;
            characterAnimator.SetTrigger(constants.walk);
            animationPlaying = true;
        }
        else if (aktifKomutTag == constants.run)
        {
            lastCodeRunOrWalk = constants.run;
            characterAnimator.SetTrigger(constants.run);
            animationPlaying = true;
        }
        else if (aktifKomutTag == constants.turnLeft)
        {
            yon--;
            characterAnimator.SetTrigger(constants.turnLeft);
            animationPlaying = true;
        }
        else if (aktifKomutTag == constants.turnRight)
        {
            yon++;
            characterAnimator.SetTrigger(constants.turnRight);
            animationPlaying = true;
        }
        else if (aktifKomutTag == constants.turnBack)
        {
            yon += 2;
            characterAnimator.SetTrigger(constants.turnBack);
            animationPlaying = true;
        }
        else if (aktifKomutTag == constants.jump)
        {
            sounds.playSound(sounds._jump);
            characterAnimator.SetTrigger(constants.jump);
            animationPlaying = true;
            // Disabling the recorded obstacle's collider lets the character pass it without the
            // obstacle collision that ends the level; with no obstacle recorded, the exception is
            // swallowed and the jump still plays.
            try
            {
                currentObstacle.GetComponent<BoxCollider>().enabled = false;
            }
            catch
            {
            }
        }
        else if (aktifKomutTag == constants.magicAttack)
        {
            // With no ball the noMagicBall animation plays, but the command is still consumed and
            // animationPlaying still set.
            if (hadMagicBalls.Count > 0)
            {
                StartCoroutine(sounds.playSoundWithDelay(sounds._fireball, 0.7f));
                characterAnimator.SetTrigger(constants.magicAttack);
                animationPlaying = true;
                try
                {
                    // The first ball collected is launched from the character's position along
                    // direction; a failure here is ignored and the attack animation still runs.
                    hadMagicBalls[0].GetComponent<magicBall>().firlat(transform.position, direction);
                }
                catch
                {

                }
            }
            else
            {
                characterAnimator.SetTrigger(constants.noMagicBall);
                animationPlaying = true;
            }
        }
        else if (aktifKomutTag == constants.getOnBoat)
        {
            // With no boat recorded, the first line throws and the command fails the level with
            // message 7.
            try
            {
                // Parenting makes the character follow the boat, and the sit point snap puts it in
                // the seat.
                transform.SetParent(currentBoat.transform);
                transform.position = constants.getChildWithName(currentBoat, constants.nameSitPoint).transform.position;
                // The coroutine sets moveBoat again after 0.5 s, on top of the immediate
                // assignment below.
                StartCoroutine(moveBoat(currentBoat));
                characterAnimator.SetTrigger(constants.sitting);
                currentBoat.GetComponent<boatMovement>().moveBoat = true;
                animationPlaying = true;
                currentBoat.GetComponent<boatMovement>().riverAs = sounds.playSound(sounds._river);
            }
            catch
            {
                kaybettin = true;
                StartCoroutine(showFailedPanel(7));
            }
        }


        // Advanced after dispatch, so komutSirasi - 1 in the next frame points at the block just
        // run.
        komutSirasi++;
        // Example: with screen height 1080 and block height 60, ortaNokta is 600; a block below
        // 600 scrolls the panel down and one above 1080 scrolls it up.
        float ortaNokta = (float)Screen.height / 2 + aktifKomut.GetComponent<RectTransform>().rect.height;
        float ustNokta = Screen.height;
        float position = aktifKomut.transform.position.y;
        if (position < ortaNokta)
        {
            StartCoroutine(slideDownTargetScroll(aktifKomut, ortaNokta));
            Debug.Log("Aktif Komuty : " + position + " - Orta Nokta : " + ortaNokta);
        }
        if (position > ustNokta)
        {
            StartCoroutine(slideUpTargetScroll(aktifKomut, ustNokta));
        }

    }
    /// <summary>
    /// Each step waits 0.1 s and moves 0.01 of the normalized range, until the block drops below
    /// the limit or the panel reaches 1.
    /// </summary>
    IEnumerator slideUpTargetScroll(GameObject aktifKomut, float ustNokta)
    {
        float slideMiktar = 0.01f;
        do
        {
            if (scrollTargetPanel.verticalNormalizedPosition >= 1)
            {
                break;
            }
            yield return new WaitForSeconds(0.1f);
            scrollTargetPanel.verticalNormalizedPosition += slideMiktar;
        } while (aktifKomut.transform.position.y >= ustNokta);
    }

    /// <summary>
    /// Steps 0.001 of the normalized range every 0.01 s, the same nominal rate as
    /// slideUpTargetScroll, until the block is above ortaNokta or the panel reaches 0.
    /// </summary>
    IEnumerator slideDownTargetScroll(GameObject aktifKomut, float ortaNokta)
    {
        float slideMiktar = 0.001f;
        do
        {
            if (scrollTargetPanel.verticalNormalizedPosition <= 0)
            {
                break;
            }
            yield return new WaitForSeconds(0.01f);
            scrollTargetPanel.verticalNormalizedPosition -= slideMiktar;

        } while (aktifKomut.transform.position.y <= ortaNokta);
    }

    /// <summary>
    /// The tag checks are independent. Fence, enemy and obstacle each play their own animation and
    /// fail the level with messages 2, 3 and 4; the chest wins.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {

        if (col.gameObject.tag == constants.tagFence)
        {
            characterAnimator.SetTrigger(constants.thinking);
            Debug.Log("Duvara Çarptı (Kaybettin)");
            kaybettin = true;
            StartCoroutine(showFailedPanel(2));
        }
        if (col.gameObject.tag == constants.tagEnemy)
        {
            col.gameObject.GetComponent<Animator>().SetTrigger(constants.animationAttack);
            characterAnimator.SetTrigger(constants.defeated);
            Debug.Log("Düşmana Çarptı (Kaybettin)");
            kaybettin = true;
            StartCoroutine(showFailedPanel(3));
        }
        if (col.gameObject.tag == constants.tagObstacle)
        {
            characterAnimator.SetTrigger(constants.thinking);
            Debug.Log("Engele Çarptı (Kaybettin)");
            kaybettin = true;
            StartCoroutine(showFailedPanel(4));
        }
        if (col.gameObject.tag == constants.tagChest)
        {
            // If chestAnimator is unassigned the exception is swallowed and the level is still
            // won.
            try
            {
                characterAnimator.SetTrigger(constants.victory);
                chestAnimator.SetBool(constants.animationOpenChest, true);
            }
            catch { }
            kazandin = true;
            StartCoroutine(showFinishPanel());
        }



    }

    /// <summary>
    /// Area triggers use the trigger's parent: its first child is taken as the enemy or obstacle,
    /// and the parent itself as the boat.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == constants.tagTurningArea)
        {
            this.inTurningArea = true;
        }
        if (col.gameObject.tag == constants.tagFireArea)
        {
            this.inFireArea = true;
            currentEnemy = col.gameObject.transform.parent.GetChild(0).gameObject;
        }
        if (col.gameObject.tag == constants.tagJumpingArea)
        {
            currentObstacle = col.gameObject.transform.parent.GetChild(0).gameObject;
            this.inJumpingArea = true;
        }
        if (col.gameObject.tag == constants.tagGateArea)
        {
            Debug.Log("Kapı Onunde");
            // Each castle gate uses up the oldest key; without a key the level fails with message
            // 5.
            if (hadKeyGolds.Count > 0)
            {
                sounds.playSound(sounds._doorOpen);
                castleGateAnimator.SetTrigger(constants.animationOpenGate);
                hadKeyGolds.RemoveAt(0);
                textKeyGold.text = hadKeyGolds.Count.ToString();
            }
            else
            {
                kaybettin = true;
                characterAnimator.SetTrigger(constants.noMagicBall);
                Debug.Log("Anahtar Yok");
                StartCoroutine(showFailedPanel(5));
            }
        }
        if (col.gameObject.tag == constants.tagPortGateArea)
        {
            Debug.Log("Liman Kapısı Onunde");
            if (hadKeyGolds.Count > 0)
            {
                sounds.playSound(sounds._doorOpen);
                // Looked up on every entry among the trigger parent's children, so each port gate
                // opens its own door; without a key the level fails with message 6.
                portGateAnimator =
                    col.gameObject.transform.parent.Find(constants.namePortDoor).gameObject.GetComponent<Animator>();
                portGateAnimator.SetTrigger(constants.animationOpenGate);
                hadKeyGolds.RemoveAt(0);
                textKeyGold.text = hadKeyGolds.Count.ToString();
            }
            else
            {
                kaybettin = true;
                characterAnimator.SetTrigger(constants.noMagicBall);
                Debug.Log("Anahtar Yok");
                StartCoroutine(showFailedPanel(6));
            }
        }
        if (col.gameObject.tag == constants.tagBoatArea)
        {
            Debug.Log("Boat Önünde");
            currentBoat = col.gameObject.transform.parent.gameObject;
            this.inBoatArea = true;
        }
        if (col.gameObject.tag == constants.tagMagicBall)
        {
            Debug.Log("Magic Ball Aldı");
            this.inItemArea = true;
            // The item is hidden, not destroyed, and kept in the list so its reference stays
            // usable, as when a ball is launched.
            col.gameObject.SetActive(false);
            hadMagicBalls.Add(col.gameObject);

            textMagicBall.text = hadMagicBalls.Count.ToString();
            sounds.playSound(sounds._getItem);
        }
        if (col.gameObject.tag == constants.tagKeyGold)
        {
            Debug.Log("Anahtar Aldı");
            this.inItemArea = true;
            col.gameObject.SetActive(false);
            hadKeyGolds.Add(col.gameObject);
            textKeyGold.text = hadKeyGolds.Count.ToString();
            sounds.playSound(sounds._getItem);
        }
    }
    /// <summary>
    /// Only these three flags are cleared; inItemArea, inBoatArea and the stored enemy, obstacle
    /// and boat references keep their last values.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == constants.tagFireArea)
        {
            this.inFireArea = false;
        }
        if (col.gameObject.tag == constants.tagJumpingArea)
        {
            this.inJumpingArea = false;
            Debug.Log("Zıplama alanından çıktı");
        }
        if (col.gameObject.tag == constants.tagTurningArea)
        {
            this.inTurningArea = false;
        }
    }

    /// <summary>
    /// Counts passes of a loop block by comparing its current-number text with its count button's
    /// text. Example: with a count of "3", "2" becomes "3"; on the next pass "3" equals "3", the
    /// thrown exception resets it to "1", and non-numeric text also resets it to "1".
    /// </summary>
    public static void donguArttir(GameObject dongu)
    {
        Text sayi = dongu.transform.Find(constants.tagBottomObject).Find(constants.nameLoopCurrentNumber)
            .gameObject.GetComponent<Text>();
        Text aciklama = dongu.transform.Find(constants.nameTopObject).Find(constants.nameBtnAdet)
            .gameObject.GetComponentInChildren<Text>();
        try
        {
            if (sayi.text == aciklama.text)
            {
                throw new System.Exception();
            }
            int kacKere = int.Parse(sayi.text) + 1;
            sayi.text = kacKere.ToString();
        }
        catch
        {
            sayi.text = "1";
        }
    }

    /// <summary>
    /// Sets the boat's moveBoat flag after half a second.
    /// </summary>
    IEnumerator moveBoat(GameObject boat)
    {
        yield return new WaitForSeconds(.5f);
        boat.GetComponent<boatMovement>().moveBoat = true;
    }
    public struct komutlar
    {
        public string komut;
        public int sure;

        public komutlar(string _komut, int _sure)
        {
            komut = _komut;
            sure = _sure;
        }
    }

    /// <summary>
    /// Writes the message for durum 1 to 7 at once, then waits 2.5 s before the fail sound and
    /// panel; any other value leaves the text unchanged.
    /// </summary>
    IEnumerator showFailedPanel(int durum)
    {
        Text aciklama = canvasFailed.GetComponent<canvasFailed>().Aciklama;
        if (durum == 1)
        {
            aciklama.text = language.getWord(language._lineEndFailedMessage);
        }
        if (durum == 2)
        {
            aciklama.text = language.getWord(language._hitTheWall);
        }
        if (durum == 3)
        {
            aciklama.text = language.getWord(language._hitTheEnemy);
        }
        if (durum == 4)
        {
            aciklama.text = language.getWord(language._hitTheObstacle);
        }
        if (durum == 5)
        {
            aciklama.text = language.getWord(language._noCastleKey);
        }
        if (durum == 6)
        {
            aciklama.text = language.getWord(language._noPortKey);
        }
        if (durum == 7)
        {
            aciklama.text = language.getWord(language._wrongCommand);
        }
        yield return new WaitForSeconds(2.5f);
        sounds.playSound(sounds._levelFail);
        canvasFailed.SetActive(true);
    }
    IEnumerator showFinishPanel()
    {
        constants.normalSpeed();
        sounds.playSound(sounds._levelWin);
        // The finish panel appears 4 s after the win sound.
        yield return new WaitForSeconds(4f);
        canvasFinish.SetActive(true);
    }
}
