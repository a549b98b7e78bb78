/*
 * Handles the level's buttons and turns the player's block program into a flat run order. Start
 * swaps in panels carried over from an earlier load, then getObjects looks up the panels that
 * hidePanel and showPanel move, so those two need it to have run first. startOver hides the
 * editing UI, switches to the follow camera, rebuilds the static siraliListe through
 * listeyiSirala, counts blocks with nesneSayisiBul and sets characterMovement.started one scaled
 * second later. stop clears that flag, hands the canvas to ddol.nesneleriSakla and reloads the
 * scene, whose Start then reads ddol.dontDestroyObjects again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class clickButton : MonoBehaviour
{


    /// <summary>
    /// Color and local position of targetPanel saved by hidePanel and put back by showPanel; they
    /// hold their defaults until hidePanel has run once.
    /// </summary>
    Vector3 firstTargetPanelPos;
    Color firstTargetPanelColor;
    /// <summary>
    /// Block count set during startOver by nesneSayisiBul, where if and loop blocks count
    /// themselves and a loop body counts once whatever its repeat count.
    /// </summary>
    public int nesneSayisi;
    GameObject targetPanel;
    GameObject inventoryPanel;
    GameObject menuPanel;
    public GameObject maximizeButton;
    public GameObject minimizeButton;
    public GameObject stopButton;
    public GameObject startButton;
    characterMovement characterMovement;
    GameObject slider;
    GameObject mainCam;
    GameObject followCam;
    GameObject leftUpCam;
    GameObject canvasTutorial;
    public GameObject connectionProblemPanel;
    /// <summary>
    /// Static, so it belongs to the class rather than the instance; Start sets it false and then
    /// true before starting getObjects, whose wait checks it.
    /// </summary>
    public static bool panelYuklendi = false;

    /// <summary>
    /// Static run order built by startOver through listeyiSirala; it is cleared before each rebuild
    /// and, being static, outlives the scene reload that stop triggers.
    /// </summary>
    public static List<listeStruct> siraliListe = new List<listeStruct>();

    /// <summary>
    /// One entry of siraliListe: an action block, its nearest enclosing if and loop blocks (null
    /// when there is none), and whether isfirstObjectinaLoop judged it first in its loop.
    /// </summary>
    public struct listeStruct
    {
        public GameObject obj;
        public GameObject ifParent;
        public GameObject loopParent;
        public bool isFirstinaLoop;


        public listeStruct(GameObject _obj, GameObject _ifParent, GameObject _loopParent, bool _firstinaLoop)
        {
            this.obj = _obj;
            this.ifParent = _ifParent;
            this.loopParent = _loopParent;
            this.isFirstinaLoop = _firstinaLoop;
        }
    }



    /// <summary>
    /// Set true by showAll and hideAll respectively and never cleared in this class.
    /// </summary>
    public bool maximizedForTutorial;
    public bool minimizedForTutorial;
    void Start()
    {
        // The connection check only runs when Purchaser reports no purchase; otherwise
        // connectionProblemPanel is left as it is.
        if (!Purchaser.Instance.satinAlindi())
        {
            if (!constants.isConnectedtointernet())
            {
                Debug.Log("internet Yok");
                connectionProblemPanel.SetActive(true);
            }else
            {
                Debug.Log("internet Var");
            }
        }

        characterMovement = GameObject.FindGameObjectWithTag(constants.tagCharacter).GetComponent<characterMovement>();
        canvasTutorial = GameObject.FindGameObjectWithTag(constants.tagCanvasTutorial);
        panelYuklendi = false;
        // When ddol.dontDestroyObjects is set, its Panels child replaces the mud canvas's own
        // Panels; otherwise the tutorial canvas is shown. The try blocks swallow failures such as
        // a missing tutorial canvas, so the rest of Start still runs.
        if (ddol.dontDestroyObjects != null)
        {
            try
            {
                canvasTutorial.SetActive(false);
            }
            catch { }



            ddol.dontDestroyObjects.name = constants.nameDontDestroyCanvas;
            GameObject mud = GameObject.Find(constants.nameMudCanvas);
            Destroy(constants.getChildWithName(mud, constants.namePanels));
            constants.getChildWithName(ddol.dontDestroyObjects, constants.namePanels).transform.SetParent(mud.transform);

            // Panels was reparented first because destroying the holder while it still owned
            // Panels would destroy that child too.
            Destroy(ddol.dontDestroyObjects);
        }else
        {
            try
            {
                canvasTutorial.GetComponent<Canvas>().enabled = true;
            }
            catch { }
            



        }


        // getObjects waits on this flag before it looks the panels up by tag.
        panelYuklendi = true;
        StartCoroutine(getObjects());
        slider = GameObject.FindGameObjectWithTag(constants.tagSlider);
        constants.normalSpeed();

        mainCam = GameObject.FindGameObjectWithTag(constants.tagMainCam);
        followCam = GameObject.FindGameObjectWithTag(constants.tagFollowerCam);
        leftUpCam = GameObject.FindGameObjectWithTag(constants.tagLeftUpCam);
    }

    IEnumerator getObjects()
    {
        // targetPanel, inventoryPanel and menuPanel stay null until this runs, and hidePanel,
        // showPanel, hideAll and showAll all depend on them.
        yield return new WaitUntil(() => panelYuklendi == true);
        targetPanel = GameObject.FindGameObjectWithTag(constants.tagTargetPanel);
        inventoryPanel = GameObject.FindGameObjectWithTag(constants.tagInventoryPanel);
        menuPanel = GameObject.FindGameObjectWithTag(constants.tagMenuPanel);

        GameObject canvas2 = GameObject.FindGameObjectWithTag(constants.tagCanvas2);
        // Turning canvas2 off and on again makes Unity run OnDisable and OnEnable on its active
        // components.
        canvas2.SetActive(false);
        canvas2.SetActive(true);
    }


    public void goHome()
    {
        sounds.playSound(sounds._buttonClick);
        StartCoroutine(goHomeIEnum());
    }

    IEnumerator goHomeIEnum()
    {
        // WaitForSeconds uses scaled time, so with Time.timeScale at 1.85 from fastSliderSlide
        // this wait is about 0.135 real seconds.
        yield return new WaitForSeconds(0.25f);
        SceneManager.LoadScene("mainMenu");
    }

    public void hideAll()
    {
        // Any exception, for example from a null targetPanel before getObjects has run, is
        // swallowed and the remaining steps are skipped.
        try
        {
            sounds.playSound(sounds._buttonClick);

            // hidePanel turns stopButton on; the next lines turn it and startButton off again, so
            // neither is shown in this view.
            hidePanel();


            constants.getChildWithName(targetPanel, "0").SetActive(false);
            stopButton.SetActive(false);
            startButton.SetActive(false);
            slider.SetActive(false);
            minimizedForTutorial = true;
            mainCam.GetComponent<TouchCamera>().enabled = true;
        }
        catch
        {

        }

    }

    public void showAll()
    {
        try
        {
            sounds.playSound(sounds._buttonClick);
            showPanel();

            constants.getChildWithName(targetPanel, "0").SetActive(true);
            stopButton.SetActive(false);
            startButton.SetActive(true);
            slider.SetActive(true);
            maximizedForTutorial = true;
            mainCam.GetComponent<TouchCamera>().enabled = false;
        }
        catch
        {

        }

    }

    /// <summary>
    /// Saves the panel's color and position first, then sets alpha to 0 and moves it 675 units left
    /// with y and z zeroed: a panel at (100, 40, 0) goes to (-575, 0, 0). A second call before
    /// showPanel would save the hidden values over the originals, so the two calls must alternate.
    /// </summary>
    public void hidePanel()
    {
        Color temp = targetPanel.GetComponent<Image>().color;
        firstTargetPanelColor = targetPanel.GetComponent<Image>().color;
        targetPanel.GetComponent<Image>().color = new Color(temp.r, temp.g, temp.b, 0);
        firstTargetPanelPos = targetPanel.GetComponent<RectTransform>().localPosition;
        targetPanel.GetComponent<RectTransform>().localPosition = new Vector3((firstTargetPanelPos.x - 675), 0, 0);
        inventoryPanel.SetActive(false);
        menuPanel.SetActive(false);
        maximizeButton.SetActive(true);
        stopButton.SetActive(true);

    }
    /// <summary>
    /// Restores only what the last hidePanel saved; before any hidePanel call that is a fully
    /// transparent color at the origin.
    /// </summary>
    public void showPanel()
    {
        targetPanel.GetComponent<Image>().color = firstTargetPanelColor;
        targetPanel.GetComponent<RectTransform>().localPosition = firstTargetPanelPos;
        inventoryPanel.SetActive(true);
        menuPanel.SetActive(true);
        maximizeButton.SetActive(false);
        stopButton.SetActive(false);
    }

    /// <summary>
    /// The tutorial, arrow and hand steps each sit in their own try, so a missing object or
    /// component skips only that step.
    /// </summary>
    public void startOver()
    {
        sounds.playSound(sounds._startButton);


        try
        {
            canvasTutorial.GetComponent<Enabling>().allEnable();
            canvasTutorial.GetComponent<Enabling>().allCodeEnable();
        }
        catch
        {
        }



        try
        {

            GameObject arrow = GameObject.FindGameObjectWithTag(constants.tagArrow);
            if (arrow != null)
            {
                arrow.GetComponent<arrowAnimation>().stopArrowAnimation();
            }
        }
        catch
        {
        }


        try
        {
            GameObject hand = GameObject.FindGameObjectWithTag(constants.tagHand);
            if (hand != null)
            {
                hand.GetComponent<dragAnimation>().stopDragAnimation();
            }
        }
        catch
        {

        }


        GameObject canvas = GameObject.FindGameObjectWithTag(constants.tagCanvas2);


        constants.getChildWithName(canvas, constants.nameMagicBallUI).SetActive(true);
        constants.getChildWithName(canvas, constants.nameKeyGoldUI).SetActive(true);


        GameObject pnls = GameObject.Find(constants.namePanels);

        constants.getChildWithName(pnls, constants.nameUntoucherPanel).SetActive(true);


        // The state saved here is what stop later puts back through showPanel.
        hidePanel();
        maximizeButton.SetActive(false);
        minimizeButton.SetActive(false);

        // Camera control passes from the main camera and its TouchCamera to the follow camera for
        // the run.
        mainCam.GetComponent<Camera>().enabled = false;
        mainCam.GetComponent<TouchCamera>().enabled = false;
        followCam.GetComponent<Camera>().enabled = true;
        followCam.GetComponent<followerCam>().enabled = true;

        // The order is rebuilt from the first block under codeStart's subD holder; if there is
        // none, siraliListe stays empty and nesneSayisi keeps its previous value.
        siraliListe.Clear();
        GameObject codeStart = GameObject.FindGameObjectWithTag(constants.tagCodeStart);
        GameObject d = constants.getChildWithName(codeStart, constants.subD);

        if (d.transform.childCount > 0)
        {
            listeyiSirala(d.transform.GetChild(0).gameObject);

            nesneSayisi = 0;
            nesneSayisiBul(d.transform.GetChild(0).gameObject);

        }

        // Clears the current-number text on every loop block found by tag.
        GameObject[] dongular = GameObject.FindGameObjectsWithTag(constants.tagCodeLoop);

        for (int i = 0; i < dongular.Length; i++)
        {
            donguTextSifirla(dongular[i]);
        }

        StartCoroutine(startGame());
    }

    IEnumerator startGame()
    {
        // Scaled seconds, as in goHomeIEnum, so a higher time scale shortens the real delay before
        // characterMovement starts.
        yield return new WaitForSeconds(1f);
        characterMovement.started = true;
    }

    public void stop()
    {
        sounds.playSound(sounds._stopButton);

        characterMovement.started = false;
        minimizeButton.SetActive(true);
        GameObject pnls = GameObject.Find(constants.namePanels);
        constants.getChildWithName(pnls, constants.nameUntoucherPanel).SetActive(false);

        GameObject canvas = GameObject.FindGameObjectWithTag(constants.tagCanvas);

        // Runs before restart reloads the scene; the next Start then reads
        // ddol.dontDestroyObjects.
        ddol.nesneleriSakla(canvas);

        showPanel();

        // followerCam.rotating is static, so it is reset here.
        followerCam.rotating = 0;

        StartCoroutine(restart());
    }

    IEnumerator restart()
    {
        yield return new WaitForSeconds(0.25f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }



    /// <summary>
    /// Flattens the chain starting at firstObject into siraliListe in run order. Only blocks that
    /// are neither if nor loop are added; a loop body is listed once per its count, parsed from the
    /// count button's Text, and an if body once. A loop with count 3 holding A then B, followed by
    /// C, gives A, B, A, B, A, B, C. A count of 0 or less skips the body, and non-numeric text
    /// makes int.Parse throw.
    /// </summary>
    public void listeyiSirala(GameObject firstObject)
    {
        GameObject ifParentObj = getifObject(firstObject);
        GameObject loopParentObj = getLoopObject(firstObject);
        bool isFirstinLoop = false;


        if (loopParentObj != null)
        {
            isFirstinLoop = isfirstObjectinaLoop(firstObject, loopParentObj);
        }

        if (!(firstObject.tag == constants.tagCodeif) && !(firstObject.tag == constants.tagCodeLoop))
        {
            siraliListe.Add(new listeStruct(firstObject, ifParentObj, loopParentObj, isFirstinLoop));
        }

        doObjectNormal(firstObject);



        // Each repetition recurses from the body's first block, whose own subD chain supplies the
        // rest of the body.
        if (firstObject.tag == constants.tagCodeLoop)
        {
            GameObject d = constants.getChildWithName(firstObject, constants.insideD);

            if (d.transform.childCount > 0)
            {
                int adet= int.Parse(constants.getChildWithName(constants.getChildWithName(firstObject, constants.nameTopObject), constants.nameBtnAdet).GetComponentInChildren<Text>().text);
                for (int i = 1; i <= adet; i++)
                {
                    listeyiSirala(d.transform.GetChild(0).gameObject);
                }
            }
        }

        //If İçine Girer
        if (firstObject.tag == constants.tagCodeif)
        {
            GameObject d = constants.getChildWithName(firstObject , constants.insideD);
            if (d.transform.childCount > 0)
            {
                listeyiSirala(d.transform.GetChild(0).gameObject);
            }
        }

        // Follows subD holders block by block, reading each holder through its first child only;
        // the walk ends at an empty holder.
        GameObject tmp = firstObject;
        while (true)
        {
            GameObject d = constants.getChildWithName(tmp, constants.subD);
            if (d.transform.childCount > 0)
            {
                tmp = d.transform.GetChild(0).gameObject;


                // Every block reached through the sub chain is recorded with the if and loop
                // parents of firstObject, because blocks chained under one another share the same
                // enclosing container.
                isFirstinLoop = false;


                if (loopParentObj != null)
                {
                    isFirstinLoop = isfirstObjectinaLoop(tmp, loopParentObj);
                }

                if (!(tmp.tag == constants.tagCodeif) && !(tmp.tag == constants.tagCodeLoop))
                {
                    siraliListe.Add(new listeStruct(tmp, ifParentObj, loopParentObj, isFirstinLoop));
                }
                doObjectNormal(tmp);




                if (tmp.tag == constants.tagCodeLoop)
                {
                    GameObject d2 = constants.getChildWithName(tmp, constants.insideD);
                    if (d2.transform.childCount > 0)
                    {
                        GameObject top = constants.getChildWithName(tmp, constants.nameTopObject);

                        int adet = int.Parse(constants.getChildWithName(top, constants.nameBtnAdet).GetComponentInChildren<Text>().text);
                        for (int i = 1; i <= adet; i++)
                        {
                            listeyiSirala(d2.transform.GetChild(0).gameObject);
                        }
                    }
                }

                if (tmp.tag == constants.tagCodeif)
                {
                    GameObject d3 = constants.getChildWithName(tmp, constants.insideD);
                    if (d3.transform.childCount > 0)
                    {
                        listeyiSirala(d3.transform.GetChild(0).gameObject);
                    }
                }




            }
            else
            {
                break;
            }
        }
    }

    void donguTextSifirla(GameObject dongu)
    {
        // The bottom child is found by the name held in constants.tagBottomObject.
        GameObject donguCurrentNumber = dongu.transform.Find(constants.tagBottomObject).Find(constants.nameLoopCurrentNumber).gameObject;


        donguCurrentNumber.GetComponent<Text>().text = "";
    }




    /// <summary>
    /// Adds one for firstObject and one for each block in its subD chain, if and loop blocks
    /// included, and recurses into each if or loop body once. A loop with count 3 holding A and B,
    /// followed by C, totals 4, against the seven entries listeyiSirala lists. The caller resets
    /// nesneSayisi to 0 first.
    /// </summary>
    public void nesneSayisiBul(GameObject firstObject)
    {

        nesneSayisi = nesneSayisi + 1;






        if (firstObject.tag == constants.tagCodeLoop)
        {
            GameObject d = constants.getChildWithName(firstObject, constants.insideD);

            if (d.transform.childCount > 0)
            {
                nesneSayisiBul(d.transform.GetChild(0).gameObject);
            }
        }



        if (firstObject.tag == constants.tagCodeif)
        {
            GameObject d = constants.getChildWithName(firstObject , constants.insideD);
            if (d.transform.childCount > 0)
            {
                nesneSayisiBul(d.transform.GetChild(0).gameObject);

            }
        }




        GameObject tmp = firstObject;
        while (true)
        {
            GameObject d = constants.getChildWithName(tmp , constants.subD);
            if (d.transform.childCount > 0)
            {
                tmp = d.transform.GetChild(0).gameObject;


                nesneSayisi = nesneSayisi + 1;

                if (tmp.tag == constants.tagCodeLoop)
                {
                    GameObject d2 = constants.getChildWithName(tmp, constants.insideD);

                    if (d2.transform.childCount > 0)
                    {

                        nesneSayisiBul(d2.transform.GetChild(0).gameObject);
                    }
                }

                if (tmp.tag == constants.tagCodeif)
                {
                    GameObject d3 = constants.getChildWithName(tmp , constants.insideD);
                    if (d3.transform.childCount > 0)
                    {
                        nesneSayisiBul(d3.transform.GetChild(0).gameObject);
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
    /// speed Slider e bağlı.
    /// </summary>
    public void fastSliderSlide(Slider slider)
    {
        // Slider value 0 gives 0.85, 1 gives 1.35 and 2 gives 1.85; this also scales every
        // WaitForSeconds in this class.
        Time.timeScale = (slider.value / 2.0f) + 0.85f;
    }



    /// <summary>
    /// Called on every block listeyiSirala visits, containers included, so all of them carry the
    /// same Image color when a run begins.
    /// </summary>
    public void doObjectNormal(GameObject obj)
    {
        obj.GetComponent<Image>().color = new Color(255, 255, 255);
    }

    /// <summary>
    /// True only when obj is the first block of a body, its parent being an insideD holder. If that
    /// body belongs to an if, the result is true only when loopParent's first inside block is
    /// tagged as an if; for any other owner it is true. A block reached through subD gives false.
    /// For a loop whose body starts with an if whose body starts with X, X gives true.
    /// </summary>
    public bool isfirstObjectinaLoop(GameObject obj, GameObject loopParent)
    {

        if (obj.transform.parent.name == constants.insideD)
        {
            if (obj.transform.parent.parent.gameObject.tag == constants.tagCodeif)
            {
                if (loopParent.transform.Find(constants.insideD).GetChild(0).gameObject.tag == constants.tagCodeif)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }
        else
        {
            return false;
        }
    }



    /// <summary>
    /// Climbs from obj: from a subD holder it steps to the block that owns it; from an insideD
    /// holder it returns the owner if tagged as a loop, or else climbs on past it. Any other parent
    /// ends the climb with null, and an exception such as a missing parent also gives null, so an
    /// if nested in a loop still finds that loop.
    /// </summary>
    public GameObject getLoopObject(GameObject obj)
    {
        GameObject tmp = obj;
        while (true)
        {
            try
            {
                GameObject parent = tmp.transform.parent.gameObject;
                if (parent.name == constants.subD)
                {
                    tmp = parent.transform.parent.gameObject;
                }
                else if (parent.name == constants.insideD)
                {
                    if (parent.transform.parent.gameObject.tag == constants.tagCodeLoop)
                    {
                        return parent.transform.parent.gameObject;

                    }
                    else
                    {
                        tmp = parent.transform.parent.gameObject;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }

        }
    }



    /// <summary>
    /// Same climb as getLoopObject with the tags swapped: returns the nearest enclosing if,
    /// climbing past loop bodies, or null.
    /// </summary>
    public GameObject getifObject(GameObject obj)
    {
        GameObject tmp = obj;
        while (true)
        {
            try
            {
                GameObject parent = tmp.transform.parent.gameObject;
                if (parent.name == constants.subD)
                {
                    tmp = parent.transform.parent.gameObject;
                }
                else if (parent.name == constants.insideD)
                {
                    if (parent.transform.parent.gameObject.tag == constants.tagCodeif)
                    {
                        return parent.transform.parent.gameObject;

                    }
                    else
                    {
                        tmp = parent.transform.parent.gameObject;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }

        }
    }
}
