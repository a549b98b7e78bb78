/*
 * Fills the labels of the main menu, exit popup and settings popup from language.getWord. It then
 * sets the language dropdown from the saved preference, falling back to the device language when
 * nothing, or an unrecognized value, is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainMenu : MonoBehaviour
{
    public Text title;
    public Text textBtn1, textBtn2, textBtn3;
    public Text textYes, textNo, textSure;
    public Text textSettings, textSoundVolume, textMusicVolume, textLanguage;
    public Dropdown langDropDown;
    void Start()
    {

        title.text = language.getWord(language._gamename);
        textBtn1.text = language.getWord(language._letscode);
        textBtn2.text = language.getWord(language._letsdance);
        // Only the exit label is upper-cased.
        textBtn3.text = language.getWord(language._exit).ToUpper();

        textYes.text = language.getWord(language._yes);
        textNo.text = language.getWord(language._no);
        textSure.text = language.getWord(language._areyousure);

        textSettings.text = language.getWord(language._settings);
        textSoundVolume.text = language.getWord(language._soundVolume);
        textMusicVolume.text = language.getWord(language._musicVolume);
        textLanguage.text = language.getWord(language._language);

        if (PlayerPrefs.HasKey(constants.prefLanguage))
        {
            if (PlayerPrefs.GetString(constants.prefLanguage) == constants.langTurkish)
            {
                // Indices 0 and 1 mirror the mapping clicks.langDropdownChange uses when saving,
                // so a saved choice shows as the same entry.
                langDropDown.value = 0;
            }
            else if (PlayerPrefs.GetString(constants.prefLanguage) == constants.langEnglish)
            {
                langDropDown.value = 1;
            }
            else
            {
                systemLang();
            }
            Debug.Log(langDropDown.value);
        }
        else
        {
            systemLang();
        }
    }

    /// <summary>
    /// A Turkish device language selects index 0; every other system language falls back to English
    /// at index 1.
    /// </summary>
    void systemLang(){

        if (Application.systemLanguage == SystemLanguage.Turkish)
        {
            langDropDown.value = 0;
        }
        else
        {
            langDropDown.value = 1;
        }
    }
}
