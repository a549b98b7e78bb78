/*
 * Gathers references to the popup's scroll views, menu buttons and draggable code blocks once in
 * Start, then lets other scripts switch them off and back on, either all together or one at a
 * time. Start must have run before any toggle has an effect: until then every field is null, so
 * each call falls into its empty catch and does nothing. Every lookup and every toggle sits in its
 * own try/catch, so a missing object leaves only its own field null or its own toggle skipped
 * while the rest still run. Buttons are toggled through interactable, and scroll views and code
 * blocks through enabled, so nothing is hidden while it is locked.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no state besides the cached references and does not remember what it last did, so calling
/// allDisable twice and then allEnable once leaves everything enabled.
/// </summary>
public class Enabling : MonoBehaviour                                                                                        //popupların nesnelerinin bir çoğunu rahatlıkla kapatıp açabilmemizi sağlayan fonksiyonları içerir.
{
    //popup animasyonu boyunca hiç bir işlem yapılamamasını sağlamak için bütün nesneleri kapatıp açabilmek yaratılan bir class.
    //bu classçı her popup açıldığı anda dışardan fonksiyonları çağırılan bir class..
    //popupların içindeki bütün nesneleri Start() fonksiyonunda bulunur
    //bütün nesneleri kapatıp açmak için allDisable() ve allEnable() fonksiyonları vardır
    //allDisable kendi içindeki bütün nesneleri kapatır - allEnable tam tersi açmaktadır.
    //ayrıca tek tek nesneleri kapatıp açmak için enableBtnStart() ve disableBtnStart() fonksiyonları bütün nesneler için ayrı ayrı aynı isim yapısında oluşturulmuştur
    private ScrollRect scrollInventory;
    /// <summary>
    /// Both scroll views are found by object name and switched only through ScrollRect.enabled,
    /// which stops scrolling without hiding the content.
    /// </summary>
    private ScrollRect scrollTarget;
    /// <summary>
    /// All of these buttons but btnMinimize are found by object name; btnMinimize is found by tag,
    /// so whichever object carries constants.tagMinimize may be the one picked.
    /// </summary>
    private Button btnStart, btnMinimize, btnHareket, btnYonlendirme, btnSart, btnDongu, btnBos;                  //tüm butonlar
    /// <summary>
    /// Each of these is looked up by its own tag with FindGameObjectWithTag, which returns a single
    /// object, so only one block per tag is controlled even if the scene holds several.
    /// </summary>
    private dragHandler codeWalk, codeRun, codeTurnLeft, codeTurnRight, codeTurnBack, codeJump, codeUseMagic, codeGetOnBoat;    //bütün kodlar
    /// <summary>
    /// Read only inside Start; no other method here uses it after the if-block loop.
    /// </summary>
    private GameObject[] codeif;                                                                                                //objectag referansları alınamadığından tag'a ait objeler GameObject[] 'e atılıp daha sonra içinden alınıyor
    /// <summary>
    /// The four if-blocks share one tag and are told apart in Start by the tag of their top child,
    /// while codeLoop is found directly by its own tag before that loop runs.
    /// </summary>
    private dragHandler codeObstacleIf, codeEnemyIf, codeBoatIf, codeItemIf, codeLoop;                                          //bütün eğer şartı kodları ve dönü kodu

    // Start is called before the first frame update
    void Start()
    {
        // If GameObject.Find returns null, calling GetComponent throws and the catch leaves the
        // field null; if the object exists but has no ScrollRect, the field gets a null component
        // instead. Either way, later toggles on that field are silently skipped.
        try {                                                       //bütün nesneleri try catch içine koyarak null gelebilecek bütün ihtimalleri engelledik
            scrollInventory = GameObject.Find(constants.nameScrollInventory).GetComponent<ScrollRect>();
        } catch { }

        try
        {
            scrollTarget = GameObject.Find(constants.nameScrollTarget).GetComponent<ScrollRect>();
        }
        catch { }

        try
        {
            btnStart = GameObject.Find(constants.nameBtnStart).GetComponent<Button>();
        }
        catch { }

        try
        {
            // Unlike the other buttons, this one is located by tag rather than by name.
            btnMinimize = GameObject.FindGameObjectWithTag(constants.tagMinimize).GetComponent<Button>();
        }
        catch { }

        try
        {
            btnHareket = GameObject.Find(constants.nameBtnHareket).GetComponent<Button>();
        }
        catch { }

        try
        {
            btnYonlendirme = GameObject.Find(constants.nameBtnYon).GetComponent<Button>();
        }
        catch { }

        try
        {
            btnSart = GameObject.Find(constants.nameBtnSart).GetComponent<Button>();
        }
        catch { }

        try
        {
            btnDongu = GameObject.Find(constants.nameBtnDongu).GetComponent<Button>();
        }
        catch { }

        try
        {
            btnBos = GameObject.Find(constants.nameBtnBos).GetComponent<Button>();
        }
        catch { }

        try
        {
            // FindGameObjectWithTag also throws for a tag that is not defined in the project; that
            // is caught too and leaves codeWalk null.
            codeWalk = GameObject.FindGameObjectWithTag(constants.walk).GetComponent<dragHandler>();
        }
        catch { }

        try
        {
            codeRun = GameObject.FindGameObjectWithTag(constants.run).GetComponent<dragHandler>();
        }
        catch { }

        try
        {
            codeTurnLeft = GameObject.FindGameObjectWithTag(constants.turnLeft).GetComponent<dragHandler>();
        }
        catch { }

        try
        {
            codeTurnRight = GameObject.FindGameObjectWithTag(constants.turnRight).GetComponent<dragHandler>();
        }
        catch { }

        try
        {
            codeTurnBack = GameObject.FindGameObjectWithTag(constants.turnBack).GetComponent<dragHandler>();
        }
        catch { }

        try
        {
            codeJump = GameObject.FindGameObjectWithTag(constants.jump).GetComponent<dragHandler>();
        }
        catch { }

        try
        {
            codeUseMagic = GameObject.FindGameObjectWithTag(constants.magicAttack).GetComponent<dragHandler>();
        }
        catch { }

        try
        {
            codeGetOnBoat = GameObject.FindGameObjectWithTag(constants.getOnBoat).GetComponent<dragHandler>();
        }
        catch { }

        try
        {
            codeLoop = GameObject.FindGameObjectWithTag(constants.tagCodeLoop).GetComponent<dragHandler>();
        }
        catch { }

        try
        {
            // Collects every if-block at once, because they all share constants.tagCodeif and
            // FindGameObjectWithTag would return only one of them.
            codeif = GameObject.FindGameObjectsWithTag(constants.tagCodeif);
        }
        catch { }

        // Each block is tested against all four if-tags. A block whose top child matches none of
        // them is ignored, and when two blocks match the same tag the later one in the array
        // overwrites the earlier. Example: with three blocks whose top children carry
        // tagObstacleif, tagItemif and tagObstacleif, codeObstacleIf ends up holding the third
        // block and codeItemIf the second.
        for (int i=0;i< codeif.Length; i++)
        {
            try
            {
                // If the block has no child named constants.nameTopObject, Find returns null and
                // reading tag throws, so only this one test is skipped; the next three tests
                // repeat the same lookup and are skipped the same way.
                if (codeif[i].transform.Find(constants.nameTopObject).tag == constants.tagObstacleif)
                {
                    try
                    {
                        codeObstacleIf = codeif[i].GetComponent<dragHandler>();
                    }catch { }
                }
            }
            catch { }
            try
            {
                if (codeif[i].transform.Find(constants.nameTopObject).tag == constants.tagEnemyif)
                {
                    try
                    {
                        codeEnemyIf = codeif[i].GetComponent<dragHandler>();
                    }catch { }
                }
            }
            catch { }
            try
            {
                if (codeif[i].transform.Find(constants.nameTopObject).tag == constants.tagBoatif)
                {
                    try
                    {
                        codeBoatIf = codeif[i].GetComponent<dragHandler>();
                    }catch { }
                }
            }
            catch { }
            try
            {
                if (codeif[i].transform.Find(constants.nameTopObject).tag == constants.tagItemif)
                {
                    try
                    {
                        codeItemIf = codeif[i].GetComponent<dragHandler>();
                    }catch { }
                }
            }
            catch { }
        }
    }

    /// <summary>
    /// Locks the scroll views and menu buttons but leaves the code blocks untouched; allCodeDisable
    /// covers those.
    /// </summary>
    public void allDisable()
    {
        try
        {
            // Each target has its own try, so a null field here does not stop the later buttons
            // from being locked.
            scrollInventory.enabled = false;
        }
        catch { }
        try
        {
            scrollTarget.enabled = false;
        }
        catch { }
        try
        {
            btnStart.interactable = false;
        }
        catch { }
        try
        {
            btnMinimize.interactable = false;
        }
        catch { }
        try
        {
            btnHareket.interactable = false;
        }
        catch { }
        try
        {
            btnYonlendirme.interactable = false;
        }
        catch { }
        try
        {
            btnSart.interactable = false;
        }
        catch { }
        try
        {
            btnDongu.interactable = false;
        }
        catch { }
        try
        {
            btnBos.interactable = false;
        }
        catch { }
    }

    /// <summary>
    /// Mirrors allDisable over the same nine targets. It sets every one to on regardless of its
    /// state before allDisable, so a button that was already non-interactable becomes interactable.
    /// </summary>
    public void allEnable()
    {
        try
        {
            scrollInventory.enabled = true;
        }catch { }
        try
        {
            scrollTarget.enabled = true;
        }catch { }
        try
        {
            btnStart.interactable = true;
        }catch { }
        try
        {
            btnMinimize.interactable = true;
        }catch { }
        try
        {
            btnHareket.interactable = true;
        }catch { }
        try
        {
            btnYonlendirme.interactable = true;
        }catch { }
        try
        {
            btnSart.interactable = true;
        }catch { }
        try
        {
            btnDongu.interactable = true;
        }catch { }
        try
        {
            btnBos.interactable = true;
        }catch { }
    }

    /// <summary>
    /// Turns off the dragHandler component on each of the thirteen cached blocks (the eight action
    /// blocks, the four if-blocks and the loop block), while their GameObjects stay active and
    /// visible.
    /// </summary>
    public void allCodeDisable()
    {
        try
        {
            codeWalk.enabled = false;
        }
        catch { }
        try
        {
            codeRun.enabled = false;
        }
        catch { }
        try
        {
            codeTurnLeft.enabled = false;
        }
        catch { }
        try
        {
            codeTurnRight.enabled = false;
        }
        catch { }
        try
        {
            codeTurnBack.enabled = false;
        }
        catch { }
        try
        {
            codeJump.enabled = false;
        }
        catch { }
        try
        {
            codeUseMagic.enabled = false;
        }
        catch { }
        try
        {
            codeGetOnBoat.enabled = false;
        }
        catch { }
        try
        {
            codeObstacleIf.enabled = false;
        }
        catch { }
        try
        {
            codeItemIf.enabled = false;
        }
        catch { }
        try
        {
            codeBoatIf.enabled = false;
        }
        catch { }
        try
        {
            codeEnemyIf.enabled = false;
        }
        catch { }
        try
        {
            codeLoop.enabled = false;
        }
        catch { }
    }

    /// <summary>
    /// Re-enables the same thirteen components. Like allEnable, it restores no earlier per-block
    /// state, so a block switched off with disableCodeJump is back on afterwards.
    /// </summary>
    public void allCodeEnable()
    {
        try
        {
            codeWalk.enabled = true;
        }
        catch { }
        try
        {
            codeRun.enabled = true;
        }
        catch { }
        try
        {
            codeTurnLeft.enabled = true;
        }
        catch { }
        try
        {
            codeTurnRight.enabled = true;
        }
        catch { }
        try
        {
            codeTurnBack.enabled = true;
        }
        catch { }
        try
        {
            codeJump.enabled = true;
        }
        catch { }
        try
        {
            codeUseMagic.enabled = true;
        }
        catch { }
        try
        {
            codeGetOnBoat.enabled = true;
        }
        catch { }     
        try
        {
            codeObstacleIf.enabled = true;
        }
        catch { }
        try
        {
            codeItemIf.enabled = true;
        }
        catch { }
        try
        {
            codeBoatIf.enabled = true;
        }
        catch { }
        try
        {
            codeEnemyIf.enabled = true;
        }
        catch { }
        try
        {
            codeLoop.enabled = true;
        }
        catch { }
    }
    #region BTN_YONLENDIRME ENABLE/DISABLE
    /// <summary>
    /// Each single-target method below touches one cached reference with the same null tolerance as
    /// the bulk methods, so a caller can switch one item without disturbing the others, which stay
    /// as the last bulk call left them.
    /// </summary>
    public void enableBtnYonlendirme()
    {
        try
        {
            btnYonlendirme.interactable = true;
        }
        catch { }
    }

    public void disableBtnYonlendirme()
    {
        try
        {
            btnYonlendirme.interactable = false;
        }
        catch { }
    }
    #endregion
    #region BTN_HAREKET ENABLE/DISABLE
    public void enableBtnHareket()
    {
        try
        {
            btnHareket.interactable = true;
        }
        catch { }
    }

    public void disableBtnHareket()
    {
        try
        {
            btnHareket.interactable = false;
        }
        catch { }
    }
    #endregion
    #region BTN_SART ENABLE/DISABLE
    public void enableBtnSart()
    {
        try
        {
            btnSart.interactable = true;
        }
        catch { }
    }

    public void disableBtnSart()
    {
        try
        {
            btnSart.interactable = false;
        }
        catch { }
    }
    #endregion
    #region BTN_DONGU ENABLE/DISABLE
    public void enableBtnDongu()
    {
        try
        {
            btnDongu.interactable = true;
        }
        catch { }
    }

    public void disableBtnDongu()
    {
        try
        {
            btnDongu.interactable = false;
        }
        catch { }
    }
    #endregion
    #region BTN_START ENABLE/DISABLE
    public void enableBtnStart()
    {
        try
        {
            btnStart.interactable = true;
        }
        catch { }
    }

    public void disableBtnStart()
    {
        try
        {
            btnStart.interactable = false;
        }
        catch { }
    }
    #endregion
    #region BTN_MINIMIZE ENABLE/DISABLE
    public void enableBtnMinimize()
    {
        try
        {
            btnMinimize.interactable = true;
        }
        catch { }
    }

    public void disableBtnMinimize()
    {
        try
        {
            btnMinimize.interactable = false;
        }
        catch { }
    }
    #endregion
    #region CODEWALK ENABLE/DISABLE
    /// <summary>
    /// Only the dragHandler component is toggled; the block's GameObject stays active.
    /// </summary>
    public void enableCodeWalk()
    {
        try
        {
            codeWalk.enabled = true;
        }
        catch { }
    }

    public void disableCodeWalk()
    {
        try
        {
            codeWalk.enabled = false;
        }catch { }
    }
    #endregion
    #region CODERUN ENABLE/DISABLE
    public void enableCodeRun()
    {
        try
        {
            codeRun.enabled = true;
        }
        catch { }
    }

    public void disableCodeRun()
    {
        try
        {
            codeRun.enabled = false;
        }
        catch { }
    }
    #endregion
    #region CODETURNLEFT ENABLE/DISABLE
    public void enableCodeTurnLeft()
    {
        try
        {
            codeTurnLeft.enabled = true;
        }
        catch { }
    }

    public void disableCodeTurnLeft()
    {
        try
        {
            codeTurnLeft.enabled = false;
        }
        catch { }
    }
    #endregion
    #region CODETURNRIGHT ENABLE/DISABLE
    public void enableCodeTurnRight()
    {
        try
        {
            codeTurnRight.enabled = true;
        }
        catch { }
    }

    public void disableCodeTurnRight()
    {
        try
        {
            codeTurnRight.enabled = false;
        }
        catch { }
    }
    #endregion
    #region CODETURNBACK ENABLE/DISABLE
    public void enableCodeTurnBack()
    {
        try
        {
            codeTurnBack.enabled = true;
        }
        catch { }
    }

    public void disableCodeTurnBack()
    {
        try
        {
            codeTurnBack.enabled = false;
        }
        catch { }
    }
    #endregion
    #region CODEJUMP ENABLE/DISABLE
    public void enableCodeJump()
    {
        try
        {
            codeJump.enabled = true;
        }
        catch { }
    }

    public void disableCodeJump()
    {
        try
        {
            codeJump.enabled = false;
        }
        catch { }
    }
    #endregion
    #region CODEUSEMAGIC ENABLE/DISABLE
    public void enableCodeUseMagic()
    {
        try
        {
            codeUseMagic.enabled = true;
        }
        catch { }
    }

    public void disableCodeUseMagic()
    {
        try
        {
            codeUseMagic.enabled = false;
        }catch { }
    }
    #endregion
    #region CODEGETONBOAT ENABLE/DISABLE
    public void enableCodeGetOnBoat()
    {
        try
        {
            codeGetOnBoat.enabled = true;
        }catch { }
    }

    public void disableCodeGetOnBoat()
    {
        try
        {
            codeGetOnBoat.enabled = false;
        }catch { }
    }
    #endregion
    #region OBSTACLEIF ENABLE/DISABLE
    /// <summary>
    /// These act on whichever block Start matched to tagObstacleif; if no block matched,
    /// codeObstacleIf is null and both calls do nothing.
    /// </summary>
    public void enableObstacleIf()
    {
        try
        {
            codeObstacleIf.enabled = true;
        }
        catch { }
    }

    public void disableObstacleIf()
    {
        try
        {
            codeObstacleIf.enabled = false;
        }
        catch { }
    }
    #endregion
    #region ENEMYIF ENABLE/DISABLE
    public void enableEnemyIf()
    {
        try
        {
            codeEnemyIf.enabled = true;
        }
        catch { }
    }

    public void disableEnemyIf()
    {
        try
        {
            codeEnemyIf.enabled = false;
        }
        catch { }
    }
    #endregion
    #region BOATIF ENABLE/DISABLE
    public void enableBoatIf()
    {
        try
        {
            codeBoatIf.enabled = true;
        }catch { }
    }

    public void disableBoatIf()
    {
        try
        {
            codeBoatIf.enabled = false;
        }
        catch { }
    }
    #endregion
    #region ITEMIF ENABLE/DISABLE
    public void enableItemIf()
    {
        try
        {
            codeItemIf.enabled = true;
        }
        catch { }
    }

    public void disableItemIf()
    {
        try
        {
            codeItemIf.enabled = false;
        }
        catch { }
    }
    #endregion
    #region CODELOOP ENABLE/DISABLE
    /// <summary>
    /// codeLoop is assigned from its own tag lookup before the if-block loop in Start, so it does
    /// not depend on any block carrying constants.tagCodeif.
    /// </summary>
    public void enableCodeLoop()
    {
        try
        {
            codeLoop.enabled = true;
        }
        catch { }
    }

    public void disableCodeLoop()
    {
        try
        {
            codeLoop.enabled = false;
        }
        catch { }
    }
    #endregion
}
