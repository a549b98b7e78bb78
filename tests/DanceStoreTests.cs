// Dance mode, buying the full version, notifications, video.
using System.Linq;
using System.Threading;
using Example;
using Firebase.Messaging;
using StandIn;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The helper properties are expression-bodied, so each access searches the scene again. After
    /// a Load they refer to the new scene's objects, not stale ones.
    /// </summary>
    public class DanceTests : LevelPlay
    {
        static Animator dancer => GameObject.FindWithTag(constants.tagCharacter).GetComponent<Animator>();
        static Dropdown music => Find("danceMusic").GetComponent<Dropdown>();
        static Slider speed => Find("speedSlider").GetComponent<Slider>();

        [Fact]
        public void DanceScreenShowsItsLabelsInThePlayersLanguage()
        {
            // The language is saved before Load, so the Turkish labels below are expected from the
            // saved choice when the scene starts.
            PlayerPrefs.SetString(constants.prefLanguage, constants.langTurkish);
            Load("Dance1");
            // This label is compared with a literal Turkish string. The others are compared with
            // language.getWord, so they follow whatever the word table returns.
            Assert.Equal("Arkaya Çapraz Adımlar", Inventory("fs10").GetComponentInChildren<Text>().text);
            Assert.Equal(language.getWord(language._BD1), Inventory("bd1").GetComponentInChildren<Text>().text);
            Assert.Equal(language.getWord(language._hipHop), Text("btnHipHop"));
            Assert.Equal(language.getWord(language._repeat), Inventory(constants.tagCodeLoop).transform.Find("topObject/label").GetComponent<Text>().text);
            Click("btnHipHop");
            // After the hip-hop tab is clicked, the inventory scroll must sit at exactly 0.632.
            // The float is compared exactly.
            Assert.Equal(0.632f, Find(constants.nameScrollInventory).GetComponent<ScrollRect>().verticalNormalizedPosition);
            NoErrors();
        }

        [Fact]
        public void StartPlaysTheFiguresInOrderToTheChosenMusic()
        {
            Load("mainMenu");
            Click("btnLetsDance");
            // The screen changes only after the button's click sound has played, so 0.3 seconds
            // pass before the dance controls are looked up.
            Engine.Seconds(0.3f);
            // Dropdown index 2 is expected to play the clip named "3" (checked at 254), one above
            // the index.
            music.value = 2;
            var first = DropAtEnd(Inventory("bd1"));
            var loop = DropAtEnd(Inventory(constants.tagCodeLoop));
            // One click on the loop's count button raises the count from 1 to 2, so hh2 appears
            // twice in the run list.
            Click(loop.transform.Find("topObject/btnAdet").gameObject);
            Drop(Inventory("hh2"), Inside(loop));
            DropAtEnd(Inventory("fs3"));
            StartRun();
            Assert.Equal(new[] { "bd1", "hh2", "hh2", "fs3" }, clickButton1.siraliListe.Select(s => s.obj.tag));
            Engine.Seconds(0.3f);
            // Single requires exactly one looping sound source and throws if there are none or
            // several. The non-looping sources are one-shot effects.
            var song = GameObject.FindGameObjectsWithTag("sounds").Select(s => s.GetComponent<AudioSource>()).Single(s => s.loop);
            Assert.Equal("3", song.clip.name);
            Assert.True(song.isPlaying);
            Assert.Null(GameObject.Find(constants.nameMenuBgMusic));

            // Each sample records the figure name with the loop's pass counter appended. An entry
            // is added only when it differs from the last one, so many frames spent in one state
            // count once. Example: hh2 with pass "1" gives "hh21", the next pass gives "hh22", and
            // fs3 after the loop still shows pass "2", giving "fs32".
            var played = new System.Collections.Generic.List<string>();
            var passes = loop.transform.Find("bottomObject/loopCurrentNumber").GetComponent<Text>();
            var mover = GameObject.FindWithTag(constants.tagCharacter).GetComponent<characterMovement1>();
            Engine.Until(() =>
            {
                var state = dancer.GetCurrentAnimatorStateInfo(0);
                string now = new[] { "bd1", "hh2", "fs3" }.FirstOrDefault(state.IsName);
                if (now != null && (played.Count == 0 || played.Last() != now + passes.text)) played.Add(now + passes.text);
                // Sampling ends when the character's mover reports it has stopped, or when the
                // limit of 20 is reached.
                return !mover.started;
            }, 20);
            Assert.Equal(new[] { "bd1", "hh21", "hh22", "fs32" }, played);
            // After the run, the last command the mover ran keeps the green highlight, while the
            // first figure has gone back to white.
            Assert.Equal(new Color(0, 255, 0, 100), mover.aktifKomut.GetComponent<Image>().color);
            Assert.Equal(new Color(255, 255, 255), first.GetComponent<Image>().color);
            NoErrors();
        }

        [Fact]
        public void MusicAndSpeedAreSavedAndRestored()
        {
            Load("Dance1");
            music.value = 1;
            speed.value = 1.5f;
            // Moving the speed slider changes Time.timeScale at once, before any reload.
            Assert.Equal(1.5f, Time.timeScale);
            Load("mainMenu");
            Load("Dance1");
            Assert.Equal(1, music.value);
            Assert.Equal(1.5f, speed.value);
            Assert.Equal(1.5f, Time.timeScale);
            // A saved speed of 0.05 does not come back as the time scale. The scene starts at 1
            // instead.
            PlayerPrefs.SetFloat(constants.prefDanceSpeed, 0.05f);
            Load("Dance1");
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void StopReloadsTheDanceWithTheProgramKept()
        {
            Load("Dance1");
            var figure = DropAtEnd(Inventory("bd7"));
            StartRun();
            Engine.Seconds(1);
            // The music dropdown is locked while the dance runs, and it is usable again after Stop
            // has reloaded the scene.
            Assert.False(Find("danceMusic").GetComponent<Dropdown>().interactable);
            Click("btnStop");
            Engine.Seconds(0.5f);
            Assert.Equal("Dance1", Engine.activeScene);
            // Assert.Same checks that the very same block object, not a copy, is still the first
            // child under the start block after the reload.
            Assert.Same(figure, CodeStart.transform.Find(constants.subD).GetChild(0).gameObject);
            Assert.True(Find("danceMusic").GetComponent<Dropdown>().interactable);
            NoErrors();
        }

        [Fact]
        public void TappingAFigurePlaysItOnce()
        {
            Load("Dance1");
            // Pressing and releasing without a drag is a tap. One frame later the dancer is in the
            // hh5 state, and by 1.1 seconds it is back in the resting state.
            Engine.Press(Inventory("hh5"));
            Engine.Release(Inventory("hh5"));
            Engine.Frame();
            Assert.True(dancer.GetCurrentAnimatorStateInfo(0).IsName("hh5"));
            Engine.Seconds(1.1f);
            Assert.True(dancer.GetCurrentAnimatorStateInfo(0).IsName(Animator.restingState));
        }
    }

    public class StoreTests : Play
    {
        /// <summary>
        /// The market is hidden by disabling its Canvas, not by destroying it, so Find still works
        /// while it is closed.
        /// </summary>
        static bool shown => Find("canvasMarket").GetComponent<Canvas>().enabled;

        [Fact]
        public void MarketShowsTheProductAndBuyIsDeclined()
        {
            Load("mainMenu");
            Click("btnMarket");
            Assert.True(shown);
            Assert.Equal(Menus.StoreTitle, Text("marketTitle"));
            Assert.Equal(Menus.StoreDescription, Text("marketDescription"));
            // The expected price text is the price and the currency code separated by one space.
            Assert.Equal("29.99 TRY", Text("marketPrice"));
            Assert.Equal(Word(language._buy), Text("btnBuy"));
            Click("btnBuy");
            Assert.False(shown);
            Engine.Seconds(0.5f);
            Assert.Equal("mainMenu", Engine.activeScene);
            Assert.False(PlayerPrefs.HasKey(constants.prefGet));
            Assert.False(Purchaser.Instance.satinAlindi());
            NoErrors();
        }

        [Fact]
        public void AnApprovedPurchaseIsRememberedAcrossANewStart()
        {
            Load("mainMenu");
            Click("btnMarket");
            // Approval happens after the market opens but before Buy. The stub checks hasReceipt
            // when the purchase starts, so Buy reaches ProcessPurchase.
            StandInStore.Approve(Purchaser.buyFullVersionProductId);
            Click("btnBuy");
            Assert.Equal(constants.prefGetVal, PlayerPrefs.GetInt(constants.prefGet));

            Engine.Reset();
            StandInStore.Reset();
            Scenes.Register();
            Load("mainMenu");
            Click("btnMarket");
            Assert.Equal(Word(language._boughtDesc), Text("marketDescription"));
            Assert.Equal("", Text("marketPrice"));
            Assert.Null(GameObject.Find("btnBuy"));
            NoErrors();
        }

        [Fact]
        public void RestoreRunsOnApplePlatformsOnly()
        {
            Load("mainMenu");
            Click("btnMarket");
            StandInStore.Approve(Purchaser.buyFullVersionProductId);
            var menu = Find("canvasMain");
            Click("btnRestore");
            // On the default platform, restore only logs that it is not supported, and the main
            // menu canvas stays the same object.
            Assert.Contains(Engine.Logged(), l => l.StartsWith("RestorePurchases FAIL. Not supported"));
            Engine.Frame();
            Assert.Same(menu, Find("canvasMain"));
            // On iPhone the stub replays ProcessPurchase for each approved id it can find, then
            // calls back with true. That gives the "continuing: True" log and the saved prefGet
            // value.
            Engine.Platform = RuntimePlatform.IPhonePlayer;
            Click("btnRestore");
            Assert.Contains(Engine.Logged(), l => l.StartsWith("RestorePurchases continuing: True"));
            Assert.Equal(constants.prefGetVal, PlayerPrefs.GetInt(constants.prefGet));
            Engine.Frame();
            // A frame later there is a different canvasMain object than before the restore.
            Assert.NotSame(menu, Find("canvasMain"));
        }

        [Fact]
        public void ALevelChecksTheConnectionOnlyForAPlayerWhoHasNotBought()
        {
            // With no network, both a level and the dance screen open the connection panel for a
            // player who has not bought. Once a purchase is approved and made, neither screen
            // shows it.
            Engine.Reachability = NetworkReachability.NotReachable;
            Load("4_8");
            Assert.NotNull(GameObject.Find("connectionProblemPanel"));
            Click(Find("connectionProblemPanel").transform.Find("btnOk").gameObject);
            Assert.Null(GameObject.Find("connectionProblemPanel"));
            Load("Dance1");
            Assert.NotNull(GameObject.Find("connectionProblemPanel"));

            Load("mainMenu");
            Click("btnMarket");
            StandInStore.Approve(Purchaser.buyFullVersionProductId);
            Click("btnBuy");
            Load("4_8");
            Assert.Null(GameObject.Find("connectionProblemPanel"));
            Load("Dance1");
            Assert.Null(GameObject.Find("connectionProblemPanel"));
        }
    }

    public class ServiceTests : Play
    {
        /// <summary>
        /// SpinWait.SpinUntil polls the log for up to 5000 ms of real time without stepping the
        /// engine, and returns false if the line never appears.
        /// </summary>
        static bool logged(string line) => SpinWait.SpinUntil(() => Engine.Logged().Contains(line), 5000);

        [Fact]
        public void NotificationsLogTheCheckTheTokenAndAMessage()
        {
            Load("mainMenu");
            Assert.True(logged("Firebase Ready"));
            // The stub's token is a GUID in "N" format, 32 hex characters. Together with the
            // 30-character prefix the line is 62 characters long, which passes the length check of
            // more than 40.
            Assert.Contains(Engine.Logged(), l => l.StartsWith("Received Registration Token : ") && l.Length > 40);
            // In the stub, Deliver invokes the subscribed MessageReceived handlers synchronously.
            FirebaseMessaging.Deliver("teacher");
            Assert.True(logged("Received a new message from : teacher"));
        }

        [Fact]
        public void TheVideoIsPreparedShownAndPlayed()
        {
            Load("mainMenu");
            var player = Find("video").GetComponent<VideoPlayer>();
            var image = Find("videoImage").GetComponent<RawImage>();
            // Right after loading, the video is neither playing nor shown. After 1.2 seconds it
            // plays, and the raw image shows the player's own texture.
            Assert.False(player.isPlaying);
            Assert.Null(image.texture);
            Engine.Seconds(1.2f);
            Assert.True(player.isPlaying);
            Assert.Same(player.texture, image.texture);
            Assert.NotNull(image.texture);
        }
    }
}
