/*
 * Handles menu buttons and sliders. Scene changes go through sahneYukle, which plays a click and
 * waits 0.25 s before loading. The settings popup reads and writes the music, sound and language
 * preferences that other scripts read back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class clicks : MonoBehaviour
{
    public Slider musicSlider, soundSlider;
    public Dropdown langDropDown;
    public void openScene()
    {
        // Reads the level number from the clicked button's child named "text" and pairs it with
        // the category that levelCreater stores statically. This means levelCreater.Start must
        // already have run in this scene.
        Text seciliText = constants.getChildWithName(EventSystem.current.currentSelectedGameObject, "text").GetComponent<Text>();
        SceneManager.LoadScene(constants.getSceneName(levelCreater.activeCategory,seciliText.text));
    }

    public void loadLevelCat1Scene(){
        StartCoroutine(sahneYukle(constants.levelCatName1));        
    }
    public void loadLevelCat2Scene(){
        StartCoroutine(sahneYukle(constants.levelCatName2));        
    }
    public void loadLevelCat3Scene(){
        StartCoroutine(sahneYukle(constants.levelCatName3));        
    }
    public void loadLevelCat4Scene(){
        StartCoroutine(sahneYukle(constants.levelCatName4));        
    }
    public void loadMainMenuScene()
    {
        StartCoroutine(sahneYukle("mainMenu"));
    }
    public void loadCategoryScene(){
        StartCoroutine(sahneYukle("Categories"));
    }
    public void loadDanceScene(){
        StartCoroutine(sahneYukle("Dance1"));
    }
    public void exitAppllication(){
        StartCoroutine(exitApp());
    }
    public void showSettingsPopup()
    {
        sounds.playSound(sounds._buttonClick);
        GameObject.Find(constants.nameCanvasSettingsPopup).GetComponent<Canvas>().enabled = true;
        // Both volumes default to 1 when no preference exists or reading it fails; the sliders
        // then show whichever values were found.
        float musicVolume = 1f;
        float soundVolume = 1f;
        if (PlayerPrefs.HasKey(constants.prefMusicVolume))
        {
            try
            {
                musicVolume = PlayerPrefs.GetFloat(constants.prefMusicVolume);
            }
            catch { }
        }
        musicSlider.value = musicVolume;

        if (PlayerPrefs.HasKey(constants.prefSoundVolume))
        {
            try
            {
                soundVolume = PlayerPrefs.GetFloat(constants.prefSoundVolume);
            }
            catch { }
        }
        soundSlider.value = soundVolume;
    }
    public void closeSettingsPopup()
    {
        sounds.playSound(sounds._buttonClick);
        GameObject.Find(constants.nameCanvasSettingsPopup).GetComponent<Canvas>().enabled = false;
        // After hiding the popup it reloads the active scene, so that scene's Start methods run
        // again with the newly saved settings.
        StartCoroutine(sahneYukle(SceneManager.GetActiveScene().name));
    }
    public void showExitPopup()
    {
        sounds.playSound(sounds._buttonClick);
        GameObject.Find(constants.nameCanvasExitPopup).GetComponent<Canvas>().enabled = true;
    }
    public void closeExitPopup()
    {
        sounds.playSound(sounds._buttonClick);
        GameObject.Find(constants.nameCanvasExitPopup).GetComponent<Canvas>().enabled = false;
    }
    public void musicSliderSlide(Slider slider)
    {
        // Saves the value and applies it at once to the object found by constants.nameMenuBgMusic.
        // If no object with that name is loaded, Find returns null and this line throws.
        PlayerPrefs.SetFloat(constants.prefMusicVolume, slider.value);
        GameObject.Find(constants.nameMenuBgMusic).GetComponent<AudioSource>().volume = slider.value;
    }
    public void soundSliderSlide(Slider slider)
    {
        // Only stores the value; nothing is applied to any audio here.
        PlayerPrefs.SetFloat(constants.prefSoundVolume, slider.value);
    }
    public void soundSliderUp()
    {
        Debug.Log("Bıraktı");
        // Plays the jump sound when the sound slider is released.
        sounds.playSound(sounds._jump);
    }

    public void langDropdownChange(){
        // Index 0 maps to Turkish and 1 to English, the same indices mainMenu sets from the stored
        // value. Any other index stores nothing.
        if (langDropDown.value == 0)
        {
            PlayerPrefs.SetString(constants.prefLanguage, constants.langTurkish);
        }
        else if (langDropDown.value == 1)
        {
            PlayerPrefs.SetString(constants.prefLanguage, constants.langEnglish);
        }
    }
    IEnumerator sahneYukle(string name)
    {
        sounds.playSound(sounds._buttonClick);
        // The click sound plays for 0.25 s before the scene is replaced.
        yield return new WaitForSeconds(0.25f);
        SceneManager.LoadScene(name);
    }
    IEnumerator exitApp()
    {
        // Uses the same 0.25 s click delay before quitting.
        sounds.playSound(sounds._buttonClick);
        yield return new WaitForSeconds(0.25f);
        Application.Quit();
    }
}
