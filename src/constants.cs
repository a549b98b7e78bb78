/*
 * Gathers the shared strings that scripts and scene builders use to match objects: block commands,
 * animator states, block piece and object names, tags, scene names and PlayerPrefs keys, plus a
 * few ints. getSceneName joins a level scene name as category, '_', number, and the two readers
 * split it back on '_', so they only work in a scene whose name has that form. The speed helpers
 * and pauseGame write the global Time.timeScale, which every scaled timer and FixedUpdate depend
 * on. Every field is static and writable, so a change made anywhere is seen everywhere.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Names, tags, scene names and preference keys shared by the scripts, with the small helpers that
/// read them.
/// </summary>
public static class constants
{
    //bloklar: her blok komutu ayni anda blogun tag'i, animator trigger'i ve state adidir
    public static string walk = "walk";
    public static string run = "run";
    public static string jump = "jump";
    public static string turnLeft = "turnLeft";
    public static string turnRight = "turnRight";
    public static string turnBack = "turnBack";
    public static string magicAttack = "magicAttack";
    public static string getOnBoat = "getOnBoat";

    //animator
    public static string idle = "idle";
    public static string flipJump = "flipJump";
    public static string noMagicBall = "noMagicBall";
    public static string sitting = "sitting";
    public static string thinking = "thinking";
    public static string defeated = "defeated";
    public static string victory = "victory";
    /// <summary>
    /// Here the field names differ from their values: animationAttack is the state "attack", and
    /// the next three follow the same pattern.
    /// </summary>
    public static string animationAttack = "attack";
    public static string animationDead = "dead";
    public static string animationOpenChest = "openChest";
    public static string animationOpenGate = "openGate";

    //blok parcalari
    public static string subD = "subD";
    public static string insideD = "insideD";
    public static string nameTopObject = "topObject";
    public static string nameBottomObject = "bottomObject";
    public static string nameTopLeft = "topLeft";
    public static string nameBottomLeft = "bottomLeft";
    public static string nameMostBottomLeft = "mostBottomLeft";
    public static string nameCentik = "centik";
    public static string nameCentik2 = "centik2";
    public static string nameBtnAdet = "btnAdet";
    public static string nameLoopCurrentNumber = "loopCurrentNumber";
    /// <summary>
    /// Ui.Button and Ui.Slider each add a child with this name just above the control.
    /// </summary>
    public static string nameArrowPoint = "arrowPoint";

    //tagler
    public static string tagCodeStart = "codeStart";
    public static string tagCodeLoop = "codeLoop";
    public static string tagCodeif = "codeif";
    /// <summary>
    /// Copied from nameBottomObject when the class initializes, so assigning a new value to
    /// nameBottomObject later does not change this tag.
    /// </summary>
    public static string tagBottomObject = nameBottomObject;
    public static string tagObstacleif = "obstacleif";
    public static string tagEnemyif = "enemyif";
    public static string tagTurningif = "turningif";
    public static string tagItemif = "itemif";
    public static string tagBoatif = "boatif";
    public static string tagCharacter = "character";
    public static string tagChest = "chest";
    public static string tagFence = "fence";
    public static string tagEnemy = "enemy";
    public static string tagObstacle = "obstacle";
    public static string tagFireArea = "fireArea";
    public static string tagJumpingArea = "jumpingArea";
    public static string tagTurningArea = "turningArea";
    public static string tagGateArea = "gateArea";
    public static string tagPortGateArea = "portGateArea";
    public static string tagBoatArea = "boatArea";
    public static string tagMagicBall = "magicBall";
    public static string tagMagicBallGo = "magicBallGo";
    public static string tagKeyGold = "keyGold";
    /// <summary>
    /// Unity's built-in main camera tag, which Camera.main looks for.
    /// </summary>
    public static string tagMainCam = "MainCamera";
    public static string tagFollowerCam = "followerCam";
    public static string tagLeftUpCam = "leftUpCam";
    public static string tagCanvas = "canvas";
    public static string tagCanvas2 = "canvas2";
    public static string tagCanvasTutorial = "canvasTutorial";
    /// <summary>
    /// Same string as nameTargetPanel; the tag and the object name are kept in separate fields, and
    /// the same holds for inventoryPanel, btnStart and btnYon.
    /// </summary>
    public static string tagTargetPanel = "targetPanel";
    public static string tagInventoryPanel = "inventoryPanel";
    public static string tagMenuPanel = "menuPanel";
    public static string tagCodeButtons = "codeButtons";
    public static string tagSlider = "slider";
    public static string tagMinimize = "minimize";
    public static string tagBtnStart = "btnStart";
    public static string tagBtnStop = "btnStop";
    public static string tagBtnYon = "btnYon";
    public static string tagArrow = "arrow";
    public static string tagHand = "hand";

    //nesne isimleri
    public static string nameMudCanvas = "mudCanvas";
    public static string nameDontDestroyCanvas = "dontDestroyCanvas";
    public static string namePanels = "Panels";
    public static string nameTargetPanel = "targetPanel";
    public static string nameInventoryPanel = "inventoryPanel";
    public static string nameTrashPanel = "trashPanel";
    public static string nameUntoucherPanel = "untoucherPanel";
    public static string nameTemporary = "temporary";
    public static string nameScrollTarget = "scrollTarget";
    public static string nameScrollInventory = "scrollInventory";
    public static string nameBtnStart = "btnStart";
    public static string nameBtnHareket = "btnHareket";
    public static string nameBtnYon = "btnYon";
    public static string nameBtnSart = "btnSart";
    public static string nameBtnDongu = "btnDongu";
    public static string nameBtnBos = "btnBos";
    public static string nameClickButton = "clickButton";
    public static string nameTutorialPanel = "tutorialPanel";
    public static string nameDescription = "description";
    public static string nameMagicBallUI = "magicBallUI";
    public static string nameKeyGoldUI = "keyGoldUI";
    public static string nameMagicBallPoint = "magicBallPoint";
    public static string nameSitPoint = "sitPoint";
    public static string namePortDoor = "portDoor";
    /// <summary>
    /// Ui.Music gives the menu music object this name, and characterMovement1 destroys the object
    /// of this name in its Start.
    /// </summary>
    public static string nameMenuBgMusic = "menuBgMusic";
    public static string nameCanvasSettingsPopup = "canvasSettingsPopup";
    public static string nameCanvasExitPopup = "canvasExitPopup";
    public static string nameDanceBtnImage = "danceBtnImage";

    //sahneler
    public static string levelCatName1 = "LevelCat1";
    public static string levelCatName2 = "LevelCat2";
    public static string levelCatName3 = "LevelCat3";
    public static string levelCatName4 = "LevelCat4";
    /// <summary>
    /// Neither a category string nor a level string may contain this character, or the split
    /// readers return the wrong pieces.
    /// </summary>
    public static char sceneSplitter = '_';
    /// <summary>
    /// Scenes.Register uses this count for all four categories, not just the first.
    /// </summary>
    public static int cat1LevelCount = 10;

    //tercihler
    public static string prefLanguage = "language";
    public static string langTurkish = "tr";
    public static string langEnglish = "en";
    public static string prefMusicVolume = "musicVolume";
    public static string prefSoundVolume = "soundVolume";
    public static string prefDanceMusicName = "danceMusic";
    public static string prefDanceSpeed = "danceSpeed";
    public static string prefGet = "fullVersion";
    /// <summary>
    /// Stored under prefGet only when the full version is bought; a missing key reads 0, so this
    /// must not be 0.
    /// </summary>
    public static int prefGetVal = 7;

    /// <summary>
    /// Counter for the unique names of block copies; the start block is "0".
    /// </summary>
    public static int name = 0;

    /// <summary>
    /// getSceneName("2", "7") gives "2_7".
    /// </summary>
    public static string getSceneName(string cat, string level)
    {
        return cat + sceneSplitter + level;
    }

    public static string getActiveSceneCatNumber()
    {
        // Returns the text before the first '_': "2_7" gives "2"; a name with no '_' comes back
        // whole.
        return SceneManager.GetActiveScene().name.Split(sceneSplitter)[0];
    }

    public static string getActiveSceneNumber()
    {
        // Returns the second piece after the split: "2_7" gives "7". A name with no '_' has no
        // second piece, so indexing throws IndexOutOfRangeException; with two '_' only the middle
        // piece is returned.
        return SceneManager.GetActiveScene().name.Split(sceneSplitter)[1];
    }

    public static void loadMainMenuScene()
    {
        SceneManager.LoadScene("mainMenu");
    }

    /// <summary>
    /// normalSpeed, normalMenuSpeed and danceNormalSpeed all set the same value, 1, so game time
    /// runs at real speed.
    /// </summary>
    public static void normalSpeed()
    {
        Time.timeScale = 1f;
    }

    public static void normalMenuSpeed()
    {
        Time.timeScale = 1f;
    }

    public static void danceNormalSpeed()
    {
        Time.timeScale = 1f;
    }

    public static void pauseGame()
    {
        // At 0, scaled time stops and FixedUpdate is no longer called, which halts the boat and
        // the dance player, since both move there.
        Time.timeScale = 0f;
    }

    /// <summary>
    /// The direct child with that name, inactive ones included, or null when there is none.
    /// </summary>
    public static GameObject getChildWithName(GameObject obj, string childName)
    {
        // Transform.Find treats a name containing '/' as a path through descendants.
        Transform child = obj.transform.Find(childName);
        if (child == null)
        {
            return null;
        }
        return child.gameObject;
    }

    public static bool isConnectedtointernet()
    {
        // True for carrier data as well as local area network reachability; it reports what the
        // device could reach, not that any request succeeded.
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
}
