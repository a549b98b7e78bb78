// Main menu, settings, exit, moving between screens, categories, level choice.
using System.Globalization;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class MenuTests : Play
    {
        /// <summary>
        /// The Turkish label has a space, a newline and a space between its two parts, and it is
        /// compared exactly.
        /// </summary>
        const string turkishLetsCode = "Hadi! \n Kodlama Yapalım";

        static Slider slider(string name) => Find(name).GetComponent<Slider>();
        static Dropdown languageDropdown => Find("langDropdown").GetComponent<Dropdown>();
        /// <summary>
        /// Popups are hidden by disabling their Canvas, so shown reads enabled instead of looking
        /// for the object.
        /// </summary>
        static bool shown(string canvas) => Find(canvas).GetComponent<Canvas>().enabled;

        [Fact]
        public void MainMenuShowsTheSavedLanguage()
        {
            PlayerPrefs.SetString(constants.prefLanguage, constants.langTurkish);
            // Dropdown value 0 stands for Turkish and 1 for English, matching the cases of the
            // theory below.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Load("mainMenu");
            Assert.Equal(turkishLetsCode, Text("btnLetsCode"));
            Assert.Equal("Hadi! \n Dans Edelim", Text("btnLetsDance"));
            Assert.Equal("ÇIKIŞ", Text("btnExit"));
            Assert.Equal("Çıkmak istediğinden emin misin?", Text("textSure"));
            Assert.Equal("AYARLAR", Text("textSettings"));
            Assert.Equal(0, languageDropdown.value);
            NoErrors();
        }

        /// <summary>
        /// With nothing saved, the system language decides. A saved "en" wins over a Turkish
        /// system. A saved "de" is not one of the choices, so the system language decides again.
        /// </summary>
        [Theory]
        [InlineData(null, SystemLanguage.Turkish, 0)]
        [InlineData(null, SystemLanguage.English, 1)]
        [InlineData("en", SystemLanguage.Turkish, 1)]
        [InlineData("de", SystemLanguage.Turkish, 0)]
        [InlineData("de", SystemLanguage.English, 1)]
        public void LanguageComesFromTheSavedChoiceElseTheSystem(string saved, SystemLanguage system, int shownLanguage)
        {
            if (saved != null) PlayerPrefs.SetString(constants.prefLanguage, saved);
            Engine.SystemLanguage = system;
            CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
            Load("mainMenu");
            Assert.Equal(shownLanguage == 0 ? turkishLetsCode : "Let's Code", Text("btnLetsCode"));
            Assert.Equal(shownLanguage == 0 ? "ÇIKIŞ" : "EXIT", Text("btnExit"));
            Assert.Equal(shownLanguage, languageDropdown.value);
        }

        [Fact]
        public void SettingsSaveTheLanguageAndVolumes()
        {
            Load("mainMenu");
            Click("btnSettings");
            Assert.True(shown(constants.nameCanvasSettingsPopup));
            // Both volume sliders default to 1.
            Assert.Equal(1f, slider("musicSlider").value);
            Assert.Equal(1f, slider("soundSlider").value);

            // The music slider saves its value and sets the background music volume as soon as it
            // moves.
            slider("musicSlider").value = 0.4f;
            Assert.Equal(0.4f, PlayerPrefs.GetFloat(constants.prefMusicVolume));
            Assert.Equal(0.4f, Find(constants.nameMenuBgMusic).GetComponent<AudioSource>().volume);
            slider("soundSlider").value = 0.3f;
            // Releasing the sound slider plays the jump sound at the new volume, which is checked
            // on the newest sounds object.
            Engine.Release(Find("soundSlider"));
            var jump = GameObject.FindGameObjectsWithTag("sounds").Select(s => s.GetComponent<AudioSource>()).Last();
            Assert.Equal(sounds._jump, jump.clip.name);
            Assert.Equal(0.3f, jump.volume);

            languageDropdown.value = 0;
            Click("btnClose");
            // Half a second after the popup closes, the language is saved and the main menu labels
            // are in Turkish.
            Engine.Seconds(0.5f);
            Assert.Equal(constants.langTurkish, PlayerPrefs.GetString(constants.prefLanguage));
            Assert.Equal(turkishLetsCode, Text("btnLetsCode"));
            Click("btnSettings");
            // Reopening settings shows the saved slider values.
            Assert.Equal(0.4f, slider("musicSlider").value);
            Assert.Equal(0.3f, slider("soundSlider").value);
            Assert.Equal(0.4f, Find(constants.nameMenuBgMusic).GetComponent<AudioSource>().volume);
            NoErrors();
        }

        [Fact]
        public void OneMusicObjectSurvivesSceneLoadsAndALevelRemovesIt()
        {
            Load("mainMenu");
            var music = Find(constants.nameMenuBgMusic);
            Assert.True(music.GetComponent<AudioSource>().isPlaying);
            Click("btnLetsCode");
            Engine.Seconds(0.5f);
            Assert.Equal("Categories", Engine.activeScene);
            // The same background music object, also held in bgMusic.instance, survives the move
            // to Categories and into a category. Loading a level removes it.
            Assert.Same(music, Find(constants.nameMenuBgMusic));
            Assert.Same(music, bgMusic.instance);
            Click("btnCat1");
            Engine.Seconds(0.5f);
            Assert.Same(music, Find(constants.nameMenuBgMusic));
            Load("1_2");
            Assert.Null(GameObject.Find(constants.nameMenuBgMusic));
        }

        [Fact]
        public void ExitAsksAndYesQuitsAfterTheClickSound()
        {
            Load("mainMenu");
            Click("btnExit");
            Assert.True(shown(constants.nameCanvasExitPopup));
            Click("btnNo");
            Assert.False(shown(constants.nameCanvasExitPopup));
            Click("btnExit");
            Click("btnYes");
            // Yes does not quit at once. The click sound plays first, and the quit is requested
            // after 0.3 seconds.
            Assert.False(Engine.QuitRequested);
            Assert.Contains(GameObject.FindGameObjectsWithTag("sounds"), s => s.GetComponent<AudioSource>().clip.name == sounds._buttonClick);
            Engine.Seconds(0.3f);
            Assert.True(Engine.QuitRequested);
        }

        [Fact]
        public void ButtonsLoadTheirScenesAfterTheClickSound()
        {
            Load("mainMenu");
            Click("btnLetsCode");
            // The scene is still mainMenu right after the click. It changes only after 0.3
            // seconds.
            Assert.Equal("mainMenu", Engine.activeScene);
            Engine.Seconds(0.3f);
            Assert.Equal("Categories", Engine.activeScene);
            Click("btnCat1");
            Engine.Seconds(0.3f);
            Assert.Equal(constants.levelCatName1, Engine.activeScene);
            Click("btnCategories");
            Engine.Seconds(0.3f);
            Click("btnDance");
            Engine.Seconds(0.3f);
            Assert.Equal("Dance1", Engine.activeScene);
            Click("btnHome");
            Engine.Seconds(0.3f);
            Assert.Equal("mainMenu", Engine.activeScene);
            // The home button also works from a level loaded directly.
            Load("1_2");
            Click("btnHome");
            Engine.Seconds(0.3f);
            Assert.Equal("mainMenu", Engine.activeScene);
            NoErrors();
        }

        [Fact]
        public void CategoriesOpenByTheStarsOfTheLastLevelBeforeAndTheTotalCountsUp()
        {
            // Stars are saved for levels 1_10 (2), 1_4 (3) and 3_10 (1).
            PlayerPrefs.SetInt(constants.getSceneName("1", "10"), 2);
            PlayerPrefs.SetInt(constants.getSceneName("1", "4"), 3);
            PlayerPrefs.SetInt(constants.getSceneName("3", "10"), 1);
            Load("Categories");
            Assert.Equal("Categories", Text("title"));
            Assert.Equal("Conditions", Text("btnCat2"));
            Assert.Equal(Word(language._yourProgress), Text("progressTitle"));
            // Category 2 opens because 1_10 has stars, and category 4 opens because 3_10 has
            // stars. Category 3 stays closed because nothing is saved for 2_10.
            Assert.True(Find("btnCat1").GetComponent<Button>().interactable);
            Assert.True(Find("btnCat2").GetComponent<Button>().interactable);
            Assert.False(Find("btnCat3").GetComponent<Button>().interactable);
            Assert.True(Find("btnCat4").GetComponent<Button>().interactable);
            Assert.True(Find("btnDance").GetComponent<Button>().interactable);
            Assert.Equal("dance", Find(constants.nameDanceBtnImage).GetComponent<Image>().overrideSprite.name);
            // The star total counts up: it is not yet 2 + 3 + 1 = 6 right after loading, but it is
            // 6 after 1.2 seconds.
            Assert.NotEqual("6", Text("starTotal"));
            Engine.Seconds(1.2f);
            Assert.Equal("6", Text("starTotal"));
            NoErrors();
        }

        [Fact]
        public void CategoriesStayClosedWithoutStars()
        {
            // Only 1_9 has stars, so categories 2 and 4 stay closed while the total still reaches
            // 3.
            PlayerPrefs.SetInt(constants.getSceneName("1", "9"), 3);
            Load("Categories", 1.2f);
            Assert.False(Find("btnCat2").GetComponent<Button>().interactable);
            Assert.False(Find("btnCat4").GetComponent<Button>().interactable);
            Assert.Equal("3", Text("starTotal"));
        }

        /// <summary>
        /// The buttons are the content's child transforms, in child order.
        /// </summary>
        static Transform[] levelButtons => Find("content").transform.Cast<Transform>().ToArray();
        /// <summary>
        /// Counts how many of star1 to star3 exist and are active, so the result is 0 to 3.
        /// </summary>
        static int stars(Transform button) => Enumerable.Range(1, 3).Count(i => button.Find("star" + i) is Transform s && s.gameObject.activeSelf);

        [Fact]
        public void LevelListShowsStarsOpensTheFirstUnplayedLevelAndLoadsIt()
        {
            PlayerPrefs.SetInt("2_1", 3);
            // Saving 5 for 2_2 shows three stars, the most the helper can count.
            PlayerPrefs.SetInt("2_2", 5);
            PlayerPrefs.SetInt("2_3", 1);
            Load(constants.levelCatName2);
            Assert.Equal("Your Progress (Conditions)", Text("title"));
            var buttons = levelButtons;
            Assert.Equal(10, buttons.Length);
            Assert.Equal(Enumerable.Range(1, 10).Select(i => i.ToString()), buttons.Select(b => b.Find("text").GetComponent<Text>().text));
            Assert.Equal(new[] { 3, 3, 1, 0 }, buttons.Take(4).Select(stars));
            // Levels 1 to 4 are open, including 2_4, the first one not played. Levels 5 to 10 are
            // closed.
            Assert.All(buttons.Take(4), b => Assert.True(b.GetComponent<Button>().interactable));
            Assert.All(buttons.Skip(4), b => Assert.False(b.GetComponent<Button>().interactable));
            // Buttons 0 and 1 share an x and buttons 0 and 2 share a y, so the list fills columns
            // of two from top to bottom.
            Assert.Equal(buttons[0].localPosition.x, buttons[1].localPosition.x);
            Assert.NotEqual(buttons[0].localPosition.y, buttons[1].localPosition.y);
            Assert.Equal(buttons[0].localPosition.y, buttons[2].localPosition.y);
            // The list starts scrolled to 200 / 1120, about 0.179, compared to three decimal
            // places.
            Assert.Equal(200f / 1120f, Find("levelScroll").GetComponent<ScrollRect>().horizontalNormalizedPosition, 3);

            Click(buttons[3].gameObject);
            Engine.Frame();
            Assert.Equal("2_4", Engine.activeScene);
            // Engine.Click returns false for the closed fifth level.
            Assert.False(Engine.Click(buttons[4].gameObject));
            NoErrors();
        }

        [Fact]
        public void LevelListWithEveryLevelPlayedScrollsToTheLast()
        {
            for (int i = 1; i <= 10; i++) PlayerPrefs.SetInt(constants.getSceneName("4", i.ToString()), 2);
            Load(constants.levelCatName4);
            Assert.All(levelButtons, b => Assert.True(b.GetComponent<Button>().interactable));
            Assert.All(levelButtons, b => Assert.Equal(2, stars(b)));
            // With every level played, the list starts fully scrolled to the end (1).
            Assert.Equal(1f, Find("levelScroll").GetComponent<ScrollRect>().horizontalNormalizedPosition);
        }

        [Fact]
        public void ScrollArrowsMoveTheListAndStopAtTheEnds()
        {
            Load(constants.levelCatName1);
            var scroll = Find("levelScroll").GetComponent<ScrollRect>();
            // Holding an arrow moves the list about 0.3 per second. Four more seconds clamp it at
            // 1 on the right, and later at 0 on the left.
            Engine.Press(Find("btnRight"));
            Engine.Seconds(1);
            Assert.InRange(scroll.horizontalNormalizedPosition, 0.25f, 0.35f);
            Engine.Seconds(4);
            Assert.Equal(1f, scroll.horizontalNormalizedPosition);
            Engine.Release(Find("btnRight"));
            // Pressing right again at the end leaves the list at 1, so the left arrow then starts
            // from 1 and reaches 0.65 to 0.75 after a second.
            Engine.Press(Find("btnRight"));
            Engine.Seconds(1);
            Engine.Release(Find("btnRight"));
            Engine.Press(Find("btnLeft"));
            Engine.Seconds(1);
            Assert.InRange(scroll.horizontalNormalizedPosition, 0.65f, 0.75f);
            Engine.Seconds(4);
            Assert.Equal(0f, scroll.horizontalNormalizedPosition);
            Engine.Release(Find("btnLeft"));
            Engine.Press(Find("btnRight"));
            Engine.Seconds(1);
            Assert.InRange(scroll.horizontalNormalizedPosition, 0.25f, 0.35f);
        }
    }
}
