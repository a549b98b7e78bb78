// The host's part: the menu scenes (mainMenu, Categories, LevelCat1 to LevelCat4) with the objects,
// names, tags, components and links that the engine's editor would hold.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

namespace Example
{
    public static class Menus
    {
        /// <summary>
        /// These are the store texts. The price is a decimal paired with the currency code TRY.
        /// </summary>
        public const string StoreTitle = "Full Version", StoreDescription = "Every level of every category", StoreCurrency = "TRY";
        public const decimal StorePrice = 29.99m;

        public static void MainMenu()
        {
            // Each menu scene starts by calling Ui.Music.
            Ui.Music();
            var clicks = Ui.Obj("clicks").AddComponent<clicks>();
            var canvas = Ui.Canvas("canvasMain");
            var menu = canvas.AddComponent<mainMenu>();
            menu.title = Ui.Label("title", canvas.transform, 640, 650);
            // The three main buttons sit in a column at x 640, at y 450, 380 and 310. mainMenu
            // keeps only their Texts.
            menu.textBtn1 = Ui.Button("btnLetsCode", canvas.transform, 640, 450, clicks.loadCategoryScene).GetComponentInChildren<Text>();
            menu.textBtn2 = Ui.Button("btnLetsDance", canvas.transform, 640, 380, clicks.loadDanceScene).GetComponentInChildren<Text>();
            menu.textBtn3 = Ui.Button("btnExit", canvas.transform, 640, 310, clicks.showExitPopup).GetComponentInChildren<Text>();
            Ui.Button("btnSettings", canvas.transform, 1200, 660, clicks.showSettingsPopup);

            // The exit and settings popups are separate canvases, built with false as the third
            // argument.
            var exit = Ui.Canvas(constants.nameCanvasExitPopup, null, false);
            menu.textSure = Ui.Label("textSure", exit.transform, 640, 400);
            menu.textYes = Ui.Button("btnYes", exit.transform, 560, 300, clicks.exitAppllication).GetComponentInChildren<Text>();
            menu.textNo = Ui.Button("btnNo", exit.transform, 720, 300, clicks.closeExitPopup).GetComponentInChildren<Text>();

            var settings = Ui.Canvas(constants.nameCanvasSettingsPopup, null, false);
            menu.textSettings = Ui.Label("textSettings", settings.transform, 640, 600);
            menu.textSoundVolume = Ui.Label("textSoundVolume", settings.transform, 500, 500);
            menu.textMusicVolume = Ui.Label("textMusicVolume", settings.transform, 500, 420);
            menu.textLanguage = Ui.Label("textLanguage", settings.transform, 500, 340);
            // Both volume sliders run from 0 to 1 and start at 1. Each handler ignores the value
            // and reads it from its slider.
            var soundSlider = Ui.Slider("soundSlider", settings.transform, 760, 500, 0, 1, 1);
            var musicSlider = Ui.Slider("musicSlider", settings.transform, 760, 420, 0, 1, 1);
            soundSlider.onValueChanged.AddListener(v => clicks.soundSliderSlide(soundSlider));
            musicSlider.onValueChanged.AddListener(v => clicks.musicSliderSlide(musicSlider));
            // The sound slider's press does nothing. Only its release calls soundSliderUp.
            Ui.Presses(soundSlider.gameObject, () => { }, clicks.soundSliderUp);
            var dropdown = Ui.Rect("langDropdown", settings.transform, 760, 340, 200, 30).AddComponent<Dropdown>();
            // Option index 0 is Türkçe and index 1 is English.
            dropdown.options = new List<string> { "Türkçe", "English" };
            dropdown.onValueChanged.AddListener(v => clicks.langDropdownChange());
            Ui.Button("btnClose", settings.transform, 640, 240, clicks.closeSettingsPopup);
            clicks.musicSlider = musicSlider;
            clicks.soundSlider = soundSlider;
            // clicks and mainMenu share the one dropdown.
            clicks.langDropDown = menu.langDropDown = dropdown;

            Ui.Obj("purchaser").AddComponent<Purchaser>();
            var market = Ui.Canvas("canvasMarket", null, false);
            var events = market.AddComponent<PurchaseEvents>();
            events.title = Ui.Label("marketTitle", market.transform, 640, 600);
            events.description = Ui.Label("marketDescription", market.transform, 640, 500);
            events.price = Ui.Label("marketPrice", market.transform, 640, 420);
            events.buyBtn = Ui.Button("btnBuy", market.transform, 560, 300, events.buyFullVersion).gameObject;
            // Purchaser.Instance is read only when the button is clicked, not while the scene is
            // built.
            Ui.Button("btnRestore", market.transform, 720, 300, () => Purchaser.Instance.RestorePurchases());
            Ui.Button("btnCloseMarket", market.transform, 640, 220, events.closeMarketPopup);
            // The button that opens the market sits on the main canvas, so it stays reachable
            // while the market canvas is hidden.
            Ui.Button("btnMarket", canvas.transform, 1200, 600, events.showMarketPopup);

            var notifications = Ui.Obj("notifications");
            notifications.AddComponent<checkFirebase>();
            notifications.AddComponent<FirebaseNotificationController>();

            var video = Ui.Obj("video");
            // A VideoClip named "intro" is created in code. The video is shown through a 320×180
            // RawImage on the main canvas.
            video.AddComponent<VideoPlayer>().clip = new VideoClip { name = "intro" };
            video.AddComponent<videoStream>().rawImage = Ui.Rect("videoImage", canvas.transform, 200, 200, 320, 180).AddComponent<RawImage>();
        }

        public static void Categories()
        {
            Ui.Music();
            var clicks = Ui.Obj("clicks").AddComponent<clicks>();
            var canvas = Ui.Canvas("canvasCategories");
            // A single lock sprite is shared by categoryCheck and danceBtnCheck.
            var lockSprite = new Sprite { name = "lock" };
            var cats = canvas.AddComponent<categories>();
            cats.title = Ui.Label("title", canvas.transform, 640, 650);
            var buttons = new List<Button>();
            UnityEngine.Events.UnityAction[] loads = { clicks.loadLevelCat1Scene, clicks.loadLevelCat2Scene, clicks.loadLevelCat3Scene, clicks.loadLevelCat4Scene };
            // Button i+1 sits at x 250 + 260i (250, 510, 770, 1030), y 400, and loads[i] opens
            // category i+1.
            for (int i = 0; i < 4; i++) buttons.Add(Ui.Button("btnCat" + (i + 1), canvas.transform, 250 + 260 * i, 400, loads[i]));
            cats.textBtn1 = buttons[0].GetComponentInChildren<Text>();
            cats.textBtn2 = buttons[1].GetComponentInChildren<Text>();
            cats.textBtn3 = buttons[2].GetComponentInChildren<Text>();
            cats.textBtn4 = buttons[3].GetComponentInChildren<Text>();
            // categoryCheck gets the same four buttons as GameObjects, plus the lock sprite.
            var check = canvas.AddComponent<categoryCheck>();
            check.cat1Btn = buttons[0].gameObject;
            check.cat2Btn = buttons[1].gameObject;
            check.cat3Btn = buttons[2].gameObject;
            check.cat4Btn = buttons[3].gameObject;
            check.lockImg = lockSprite;
            var progress = Ui.Label("progressTitle", canvas.transform, 560, 200);
            // levelCats is put on the progress label and is given that same label as its title.
            progress.gameObject.AddComponent<levelCats>().title = progress;
            Ui.Label("starTotal", canvas.transform, 760, 200).gameObject.AddComponent<countAnim>();
            var dance = Ui.Button("btnDance", canvas.transform, 1150, 100, clicks.loadDanceScene);
            Ui.Image(constants.nameDanceBtnImage, dance.transform);
            // The dance button gets a child image and danceBtnCheck, which holds both the lock and
            // dance sprites.
            var danceCheck = dance.gameObject.AddComponent<danceBtnCheck>();
            danceCheck.lockImg = lockSprite;
            danceCheck.danceImg = new Sprite { name = "dance" };
            Ui.Button("btnHome", canvas.transform, 80, 660, clicks.loadMainMenuScene);
        }

        /// <summary>The level list of a category: levelCreater makes the buttons from the two prefabs.</summary>
        public static void LevelCat()
        {
            // Every category uses this same build. levelCount is always cat1LevelCount.
            Ui.Music();
            var clicks = Ui.Obj("clicks").AddComponent<clicks>();
            var canvas = Ui.Canvas("canvasLevels");
            var scrollObject = Ui.Rect("levelScroll", canvas.transform, 640, 360, 1000, 500);
            var scroll = scrollObject.AddComponent<ScrollRect>();
            var arrows = scrollObject.AddComponent<scrolling>();
            var creater = Ui.Rect("content", scrollObject.transform, 0, 0, 1000, 500).AddComponent<levelCreater>();
            // levelCreater copies the two prefabs from Scenes. The position numbers below are
            // passed to it as they are.
            creater.levelButtonPrefab = Scenes.LevelButton;
            creater.lockButtonPrefab = Scenes.LockButton;
            creater.panelScroll = scroll;
            creater.levelCount = constants.cat1LevelCount;
            creater.startx = -400;
            creater.farkx = 200;
            creater.y1 = 100;
            creater.y2 = -100;
            creater.title = Ui.Label("title", canvas.transform, 640, 660);
            // The left and right arrows sit at the screen's edges (x 60 and 1220) and pass start
            // and stop handlers to Ui.Presses.
            Ui.Presses(Ui.Button("btnLeft", canvas.transform, 60, 360).gameObject, arrows.startScrollLeft, arrows.stopScroll);
            Ui.Presses(Ui.Button("btnRight", canvas.transform, 1220, 360).gameObject, arrows.startScrollRight, arrows.stopScroll);
            Ui.Button("btnCategories", canvas.transform, 80, 660, clicks.loadCategoryScene);
        }

        /// <summary>The prefabs levelCreater copies: a level button that opens its level, and a locked one.</summary>
        public static GameObject LevelButtonPrefab(GameObject root, bool locked)
        {
            // The given root becomes a 150×150 UI button with a child text.
            var rt = root.AddComponent<RectTransform>();
            rt.sizeDelta = new Vector2(150, 150);
            root.AddComponent<Image>();
            var button = root.AddComponent<Button>();
            Ui.Label("text", root.transform);
            // A locked button cannot be pressed. It returns with no click handler and no stars.
            if (locked)
            {
                button.interactable = false;
                return root;
            }
            // Each open button carries its own clicks component, and its openScene runs on click.
            button.onClick.AddListener(root.AddComponent<clicks>().openScene);
            // Three stars at x -50, 0 and 50, y -50, are added and start hidden.
            for (int i = 1; i <= 3; i++) Ui.Image("star" + i, root.transform, -50 + 50 * (i - 1), -50).gameObject.SetActive(false);
            return root;
        }
    }
}
