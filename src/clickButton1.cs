/*
 * Runs a block-coding dance level. On start it restores the saved music choice and speed and swaps
 * in the Panels object held by ddol, then finds the target, inventory and menu panels. Starting
 * the program walks the block tree under the code-start object depth first into the static
 * siraliListe, expanding loops by their count and inlining if bodies. It then counts the blocks,
 * blanks loop counters and, after a short delay, sets characterMovement1.started and plays music.
 * Stopping clears started, passes the canvas to ddol.nesneleriSakla, restores the panels and
 * reloads the scene. showPanel restores what hidePanel saved, so hidePanel must run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public class clickButton1 : MonoBehaviour
{
    /// <summary>
    /// getObjects waits until this is true before looking the panels up, so the lookup sees the
    /// swapped-in panels.
    /// </summary>
    public static bool panelYuklendi = false;
    private Vector3 firstTargetPanelPos;
    private Color firstTargetPanelColor;
    /// <summary>
    /// Flattened run order of the program; static, so one list is shared by every instance, and
    /// startOver clears and rebuilds it.
    /// </summary>
    public static List<listeStruct> siraliListe = new List<listeStruct>();
    /// <summary>
    /// Block count from nesneSayisiBul; each loop body is counted once, whatever its repeat count.
    /// </summary>
    public int nesneSayisi = 0;

    private GameObject targetPanel;
    private GameObject inventoryPanel;
    private GameObject menuPanel;

    /// <summary>
    /// One run step: the block, its nearest enclosing if and loop blocks found by climbing the
    /// hierarchy (null when none), and the result of isfirstObjectinaLoop for it.
    /// </summary>
    public struct listeStruct
    {
        public GameObject obj;
        public GameObject ifParent, loopParent;
        public bool isFirstinaLoop;

        public listeStruct(GameObject _obj, GameObject _ifParent, GameObject _loopParent, bool _firstinaLoop)
        {
            obj = _obj;
            ifParent = _ifParent;
            loopParent = _loopParent;
            isFirstinaLoop = _firstinaLoop;
        }
    }

    public GameObject goHomeButton;
    public GameObject stopButton;
    public GameObject startButton;
    public Dropdown dropDanceMusic;
    public GameObject connectionProblemPanel;
    private characterMovement1 characterMovement1;
    private GameObject slider;

    void Start()
    {
        // Only a player without a purchase is checked for connectivity; the connection panel is
        // shown when offline.
        if (!Purchaser.Instance.satinAlindi())
        {
            if (!constants.isConnectedtointernet())
            {
                Debug.Log("internet Yok");
                connectionProblemPanel.SetActive(true);
            }
            else
            {
                Debug.Log("internet Var");
            }
        }
        // GetInt returns 0 for an unsaved key, which selects the first dropdown entry.
        int danceValue = PlayerPrefs.GetInt(constants.prefDanceMusicName);
        dropDanceMusic.value = danceValue;

        this.characterMovement1 = GameObject.FindGameObjectWithTag(constants.tagCharacter).GetComponent<characterMovement1>();

        panelYuklendi = false;
        // When ddol.dontDestroyObjects is set, its Panels child replaces the one under this
        // scene's canvas and the holder object is destroyed.
        if(ddol.dontDestroyObjects != null)
        {
            ddol.dontDestroyObjects.name = constants.nameDontDestroyCanvas;
            GameObject uygulananPanelCanvas = GameObject.Find(constants.nameMudCanvas);
            Destroy(constants.getChildWithName(uygulananPanelCanvas, constants.namePanels));
            constants.getChildWithName(ddol.dontDestroyObjects, constants.namePanels).transform.SetParent(uygulananPanelCanvas.transform);
            Destroy(ddol.dontDestroyObjects);
        }
        panelYuklendi = true;
        StartCoroutine(getObjects());

        slider = GameObject.FindGameObjectWithTag(constants.tagSlider);
        constants.danceNormalSpeed();
        // The saved speed is applied only when it is at least 0.1, so the default 0 from an unset
        // key leaves the speed set by danceNormalSpeed.
        try
        {
            float savedTimeScale = PlayerPrefs.GetFloat(constants.prefDanceSpeed);
            if (savedTimeScale >= 0.1)
            {
                Time.timeScale = savedTimeScale;
                slider.GetComponent<Slider>().value = savedTimeScale;
            }
        }
        catch { }
    }

    IEnumerator getObjects()
    {
        // Runs after Start has done the panel swap, so the tag lookups resolve to the panels in
        // use.
        yield return new WaitUntil(() => panelYuklendi);
        targetPanel = GameObject.FindGameObjectWithTag(constants.tagTargetPanel);
        inventoryPanel = GameObject.FindGameObjectWithTag(constants.tagInventoryPanel);
        menuPanel = GameObject.FindGameObjectWithTag(constants.tagMenuPanel);

        GameObject ddCanvas = GameObject.FindGameObjectWithTag(constants.tagCanvas2);
        ddCanvas.SetActive(false);
        ddCanvas.SetActive(true);
    }

    /// <summary>
    /// Button handlers wrapping hidePanel and showPanel; they also toggle the target panel's child
    /// named "0", the start button and the speed slider.
    /// </summary>
    public void hideAll()
    {
        sounds.playSound(sounds._buttonClick);
        hidePanel();
        constants.getChildWithName(targetPanel, "0").SetActive(false);
        stopButton.SetActive(false);
        startButton.SetActive(false);
        slider.SetActive(false);

    }
    public void showAll()
    {
        sounds.playSound(sounds._buttonClick);
        showPanel();
        constants.getChildWithName(targetPanel, "0").SetActive(true);
        stopButton.SetActive(false);
        startButton.SetActive(true);
        slider.SetActive(true);
    }
    public void goHome()
    {
        sounds.playSound(sounds._buttonClick);
        StartCoroutine(goHomeIEnum());
    }
    IEnumerator goHomeIEnum()
    {
        yield return new WaitForSeconds(0.25f);
        SceneManager.LoadScene("mainMenu");
    }
    /// <summary>
    /// Saves the panel's color and local position, then makes it transparent and shifts it 775
    /// units left with y and z set to 0; e.g. x 100 becomes -675. Calling it twice without
    /// showPanel overwrites the saved values with the hidden ones.
    /// </summary>
    public void hidePanel()
    {
        Color a = targetPanel.GetComponent<Image>().color;
        firstTargetPanelColor = targetPanel.GetComponent<Image>().color;
        targetPanel.GetComponent<Image>().color = new Color(a.r, a.g, a.b, 0);
        firstTargetPanelPos = targetPanel.GetComponent<RectTransform>().localPosition;
        targetPanel.GetComponent<RectTransform>().localPosition = new Vector3(firstTargetPanelPos.x - 775, 0, 0);
        inventoryPanel.SetActive(false);
        menuPanel.SetActive(false);
        stopButton.SetActive(true);
    }
    /// <summary>
    /// Restores what hidePanel saved; before any hidePanel call these fields hold defaults, a zero
    /// position and a fully transparent black color.
    /// </summary>
    public void showPanel()
    {
        targetPanel.GetComponent<Image>().color = firstTargetPanelColor;
        targetPanel.GetComponent<RectTransform>().localPosition = firstTargetPanelPos;
        inventoryPanel.SetActive(true);
        menuPanel.SetActive(true);
        stopButton.SetActive(false);
    }

    /// <summary>
    /// Builds the run from the first block under the code-start object's subD child; an empty
    /// program leaves siraliListe empty and nesneSayisi unchanged.
    /// </summary>
    public void startOver()
    {
        sounds.playSound(sounds._startButton);
        GameObject ddCanvas = GameObject.FindGameObjectWithTag(constants.tagCanvas2);
        constants.getChildWithName(GameObject.Find(constants.namePanels), constants.nameUntoucherPanel).SetActive(true);

        hidePanel();

        goHomeButton.SetActive(false);
        siraliListe.Clear();
        GameObject mainCode = constants.getChildWithName(GameObject.FindGameObjectWithTag(constants.tagCodeStart), constants.subD);
        if (mainCode.transform.childCount > 0)
        {
            listeyiSirala(mainCode.transform.GetChild(0).gameObject);
            nesneSayisi = 0;
            nesneSayisiBul(mainCode.transform.GetChild(0).gameObject);
        }

        dropDanceMusic.interactable = false;
        //Dönmeyi sıfırla
        GameObject[] donguler = GameObject.FindGameObjectsWithTag(constants.tagCodeLoop);
        for (int i = 0; i < donguler.Length; i++)
        {
            donguTextSifirla(donguler[i]);
        }

        StartCoroutine(startGame());
    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so the delay follows the speed slider. The track name is
    /// the dropdown index plus one, e.g. index 2 plays "3".
    /// </summary>
    IEnumerator startGame()
    {
        yield return new WaitForSeconds(0.25f);
        characterMovement1.started = true;
        sounds.playDanceMusic((dropDanceMusic.value + 1).ToString());
    }
    void donguTextSifirla(GameObject dongu)
    {
        dongu.transform.Find(constants.tagBottomObject).Find(constants.nameLoopCurrentNumber).gameObject.GetComponent<Text>().text = "";
    }

    public void dropDanceValueChanged()
    {
        Debug.Log("Naber");
        // Saved under the same key Start reads.
        PlayerPrefs.SetInt(constants.prefDanceMusicName, dropDanceMusic.value);
    }
    /// <summary>
    /// Clears started, shows the home button, hides the untoucher panel and restores the panels;
    /// followerCam.rotating returns to 0 and the active scene reloads after 0.25 scaled seconds.
    /// </summary>
    public void stop()
    {
        sounds.playSound(sounds._stopButton);
        characterMovement1.started = false;

        goHomeButton.SetActive(true);
        constants.getChildWithName(GameObject.Find(constants.namePanels), constants.nameUntoucherPanel).SetActive(false);
        ddol.nesneleriSakla(GameObject.FindGameObjectWithTag(constants.tagCanvas));

        showPanel();
        followerCam.rotating = 0;

        StartCoroutine(restart());
    }
    IEnumerator restart()
    {
        yield return new WaitForSeconds(0.25f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    /// <summary>
    /// Depth-first flattening: the block is added unless it is an if or loop block. A loop's body
    /// is flattened count times from its first inner block and an if's body once, unconditionally;
    /// then the subD chain of following blocks is walked the same way. E.g. a loop of count 2
    /// holding A then B, followed by C, yields A B A B C.
    /// </summary>
    public void listeyiSirala(GameObject firstObject)
    {
        GameObject firstObjectinif = getifObject(firstObject);
        GameObject firstObjectinLoop = getLoopObject(firstObject);
        bool firstObjectinaLoop = false;
        if (firstObjectinLoop != null)
        {
            firstObjectinaLoop = isfirstObjectinaLoop(firstObject, firstObjectinLoop);
        }

        if (!(firstObject.tag == constants.tagCodeif || firstObject.tag == constants.tagCodeLoop))
        {
            siraliListe.Add(new listeStruct(firstObject, firstObjectinif, firstObjectinLoop, firstObjectinaLoop));
        }
        doObjectNormal(firstObject);
        if (firstObject.tag == constants.tagCodeLoop)
        {
            GameObject loopin = constants.getChildWithName(firstObject, constants.insideD);
            if (loopin.transform.childCount > 0)
            {
                // The repeat count is parsed from the loop's top button text; int.Parse throws on
                // non-numeric text, and 0 or a negative count adds no body steps.
                int deger = int.Parse(constants.getChildWithName(constants.getChildWithName(firstObject, constants.nameTopObject), constants.nameBtnAdet).GetComponentInChildren<Text>().text);
                for (int j = 1; j <= deger; j++)
                {
                    listeyiSirala(loopin.transform.GetChild(0).gameObject);
                }
            }
        }

        if (firstObject.tag == constants.tagCodeif)
        {
            GameObject ifin = constants.getChildWithName(firstObject, constants.insideD);
            if (ifin.transform.childCount > 0)
            {
                listeyiSirala(ifin.transform.GetChild(0).gameObject);
            }
        }

        // Following blocks reuse firstObjectinif and firstObjectinLoop from the first block, since
        // getifObject and getLoopObject climb through subD and give the same result for every
        // block in one chain; only the in-a-loop flag is recomputed.
        GameObject lastObject = firstObject;
        while (true)
        {
            GameObject subd = constants.getChildWithName(lastObject, constants.subD);
            if (subd.transform.childCount > 0)
            {
                lastObject = subd.transform.GetChild(0).gameObject;

                firstObjectinaLoop = false;
                if (firstObjectinLoop != null)
                {
                    firstObjectinaLoop = isfirstObjectinaLoop(lastObject, firstObjectinLoop);
                }
                if (!(lastObject.tag == constants.tagCodeif || lastObject.tag == constants.tagCodeLoop))
                {

                    siraliListe.Add(new listeStruct(lastObject, firstObjectinif, firstObjectinLoop, firstObjectinaLoop));
                }
                doObjectNormal(lastObject);
                if (lastObject.tag == constants.tagCodeLoop)
                {
                    GameObject loopin = constants.getChildWithName(lastObject, constants.insideD);
                    if (loopin.transform.childCount > 0)
                    {
                        int deger = int.Parse(constants.getChildWithName(constants.getChildWithName(lastObject, constants.nameTopObject), constants.nameBtnAdet).GetComponentInChildren<Text>().text);
                        for (int j = 1; j <= deger; j++)
                        {
                            listeyiSirala(loopin.transform.GetChild(0).gameObject);
                        }
                    }
                }
                if (lastObject.tag == constants.tagCodeif)
                {
                    GameObject ifin = constants.getChildWithName(lastObject, constants.insideD);
                    if (ifin.transform.childCount > 0)
                    {
                        listeyiSirala(ifin.transform.GetChild(0).gameObject);
                    }
                }
            }
            else
            {
                break;
            }
        }

    }
    /// <summary>
    /// Same traversal without repeating loop bodies, and if and loop blocks are counted too; it
    /// adds to nesneSayisi, so callers reset it first.
    /// </summary>
    public void nesneSayisiBul(GameObject firstObject)
    {
        nesneSayisi++;

        if (firstObject.tag == constants.tagCodeLoop)
        {
            GameObject loopin = constants.getChildWithName(firstObject, constants.insideD);
            if (loopin.transform.childCount > 0)
            {
                nesneSayisiBul(loopin.transform.GetChild(0).gameObject);
            }
        }

        if (firstObject.tag == constants.tagCodeif)
        {
            GameObject ifin = constants.getChildWithName(firstObject, constants.insideD);
            if (ifin.transform.childCount > 0)
            {
                nesneSayisiBul(ifin.transform.GetChild(0).gameObject);
            }
        }

        GameObject lastObject = firstObject;
        while (true)
        {
            GameObject subd = constants.getChildWithName(lastObject, constants.subD);
            if (subd.transform.childCount > 0)
            {
                lastObject = subd.transform.GetChild(0).gameObject;

                nesneSayisi++;
                if (lastObject.tag == constants.tagCodeLoop)
                {
                    GameObject loopin = constants.getChildWithName(lastObject, constants.insideD);
                    if (loopin.transform.childCount > 0)
                    {
                        nesneSayisiBul(loopin.transform.GetChild(0).gameObject);
                    }
                }
                if (lastObject.tag == constants.tagCodeif)
                {
                    GameObject ifin = constants.getChildWithName(lastObject, constants.insideD);
                    if (ifin.transform.childCount > 0)
                    {
                        nesneSayisiBul(ifin.transform.GetChild(0).gameObject);
                    }
                }
            }
            else
            {
                break;
            }
        }
    }
    /// <summary>
    /// Applies the slider as Time.timeScale and saves it for the next Start.
    /// </summary>
    public void fastSliderSlide(Slider slider)
    {
        Time.timeScale = slider.value;
        PlayerPrefs.SetFloat(constants.prefDanceSpeed, slider.value);
    }
    public void doObjectNormal(GameObject obj)
    {
        obj.GetComponent<Image>().color = new Color(255, 255, 255);
    }
    /// <summary>
    /// Climbs the hierarchy: a subD parent means the block follows another, so the climb continues
    /// from that block. An insideD parent ends the climb at its owner if that is a loop block,
    /// otherwise the climb goes on through it. Any other parent, or a missing one that throws,
    /// gives null.
    /// </summary>
    public GameObject getLoopObject(GameObject obj)
    {
        GameObject lastObject = obj;
        GameObject parent;
        GameObject loopObject;
        while (true)
        {
            try
            {
                parent = lastObject.transform.parent.gameObject;
                if (parent.name == constants.subD)
                {
                    lastObject = parent.transform.parent.gameObject;
                    continue;
                }
                if (parent.name == constants.insideD)
                {
                    if (parent.transform.parent.gameObject.tag == constants.tagCodeLoop)
                    {
                        loopObject = parent.transform.parent.gameObject;
                        break;
                    }

                    lastObject = parent.transform.parent.gameObject;
                    continue;
                }
                loopObject = null;
                break;
            }
            catch
            {
                loopObject = null;
                break;
            }
        }
        return loopObject;
    }
    /// <summary>
    /// Same climb as getLoopObject, but stops at the nearest enclosing if block.
    /// </summary>
    public GameObject getifObject(GameObject obj)
    {
        GameObject lastObject = obj;
        GameObject parent;
        GameObject ifObject;
        while (true)
        {
            try
            {
                parent = lastObject.transform.parent.gameObject;
                if (parent.name == constants.subD)
                {
                    lastObject = parent.transform.parent.gameObject;
                    continue;
                }
                if (parent.name == constants.insideD)
                {
                    if (parent.transform.parent.gameObject.tag == constants.tagCodeif)
                    {
                        ifObject = parent.transform.parent.gameObject;
                        break;
                    }

                    lastObject = parent.transform.parent.gameObject;
                    continue;
                }

                ifObject = null;
                break;
            }
            catch
            {
                ifObject = null;
                break;
            }
        }
        return ifObject;
    }
    /// <summary>
    /// True when obj sits directly inside a body; inside an if body it is true only when the loop's
    /// first inner block is an if. A block reached through subD, e.g. the second block of a loop
    /// body, gives false.
    /// </summary>
    public bool isfirstObjectinaLoop(GameObject obj, GameObject loopParent)
    {
        if (obj.transform.parent.name == constants.insideD)
        {
            if (obj.transform.parent.parent.gameObject.tag == constants.tagCodeif)
            {
                GameObject firstObjOfLoop = loopParent.transform.Find(constants.insideD).GetChild(0).gameObject;
                if (firstObjOfLoop.tag == constants.tagCodeif)
                {
                    return true;
                }
                return false;
            }
            return true;
        }
        return false;
    }
}
