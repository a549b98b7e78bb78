/*
 * Grades a finished level by how many objects the player's program used, saves that star count,
 * then reveals the stars one at a time with sound and localized text. Start reads the count from
 * the clickButton component found by name. It picks the title and star count and writes the count
 * to PlayerPrefs under the active scene's name, then starts the reveal coroutine. The button
 * handlers restart through clickButton, load the next scene in the same category when the build
 * contains it, or return to the category menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;

public class canvasFinish : MonoBehaviour
{
    /// <summary>
    /// Seconds waited before the first star and between later stars, so in a three-star reveal the
    /// description appears after about 1.8 s.
    /// </summary>
    private float waitingTimeBetweenStars = 0.6f;
    private string oneStarTitle;
    private string oneStarDesc;
    private string twoStarTitle;
    private string twoStarDesc;
    private string threeStarTitle;
    private string threeStarDesc;
    /// <summary>
    /// Inclusive upper limit on the object count for three stars, checked before
    /// twoStarMinCodeCount. With 5 and 8, a count of 4 earns three stars, 7 earns two and 9 earns
    /// one.
    /// </summary>
    public int treeStarMinCodeCount;
    public int twoStarMinCodeCount;

    public Text titleObject;
    public Text DescriptionObject;

    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    private clickButton clickButton;
    void Start()
    {
        clickButton = GameObject.Find(constants.nameClickButton).GetComponent<clickButton>();
        Debug.Log("Sahne :" + constants.getSceneName(constants.getActiveSceneCatNumber(), constants.getActiveSceneNumber()));
        Debug.Log("Nesne Sayısı : " + clickButton.nesneSayisi);
        int nesneAdet = clickButton.nesneSayisi;

        // Hidden first so the coroutine can switch them on one by one.
        star1.SetActive(false);
        star2.SetActive(false);
        star3.SetActive(false);

        int starCount;
        if (nesneAdet <= treeStarMinCodeCount)
        {
            titleObject.text = language.getWord(language._threeStarTitle);
            starCount = 3;
        }
        else if (nesneAdet <= twoStarMinCodeCount)
        {
            titleObject.text = language.getWord(language._twoStarTitle);
            starCount = 2;
        }
        else
        {
            titleObject.text = language.getWord(language._oneStarTitle);
            starCount = 1;
        }

        string catNumber = constants.getActiveSceneCatNumber();
        string scNumber = constants.getActiveSceneNumber();
        // Written unconditionally under the scene name, replacing any value an earlier run of this
        // level stored.
        PlayerPrefs.SetInt(constants.getSceneName(catNumber, scNumber), starCount);

        // Passes the raw count, not starCount; the coroutine repeats the same comparisons, so the
        // stars shown match the stars saved.
        StartCoroutine(showStarsAnimation(nesneAdet));
    }

    /// <summary>
    /// Each branch turns stars on in order with one star sound each, and sets the description only
    /// after the last star; the one-star branch ends without a trailing wait.
    /// </summary>
    private IEnumerator showStarsAnimation(int nesneAdet)
    {
        yield return new WaitForSeconds(waitingTimeBetweenStars);
        if (nesneAdet <= treeStarMinCodeCount)
        {
            star1.SetActive(true);
            sounds.playSound(sounds._star);
            yield return new WaitForSeconds(waitingTimeBetweenStars);
            star2.SetActive(true);
            sounds.playSound(sounds._star);
            yield return new WaitForSeconds(waitingTimeBetweenStars);
            star3.SetActive(true);
            sounds.playSound(sounds._star);
            DescriptionObject.text = language.getWord(language._threeStarDescription);
            yield return new WaitForSeconds(waitingTimeBetweenStars);
        }
        else if (nesneAdet <= twoStarMinCodeCount)
        {
            star1.SetActive(true);
            sounds.playSound(sounds._star);
            yield return new WaitForSeconds(waitingTimeBetweenStars);
            star2.SetActive(true);
            sounds.playSound(sounds._star);
            DescriptionObject.text = language.getWord(language._twoStarDescription);
            yield return new WaitForSeconds(waitingTimeBetweenStars);
        }
        else
        {
            star1.SetActive(true);
            sounds.playSound(sounds._star);
            DescriptionObject.text = language.getWord(language._oneStarDescription);
        }
    }

    public void buttonRestart()
    {
        this.clickButton.stop();
    }

    public void buttonNext()
    {
        string nextSceneCatNumber = constants.getActiveSceneCatNumber();
        // Example: category "2" and scene "3" give 4, and the name is "2", the splitter character
        // and "4" joined.
        int nextSceneNumber = int.Parse(constants.getActiveSceneNumber()) + 1;
        string nextSceneName = nextSceneCatNumber + constants.sceneSplitter.ToString() + nextSceneNumber;
        // Matches against the file name of every scene in build settings, so when no next level
        // exists, such as after a category's last level, control falls through to the category
        // menu.
        for (int i = 0; i < SceneManager.sceneCountInBuildSettings; i++)
        {
            string scenePath = SceneUtility.GetScenePathByBuildIndex(i);
            string sceneName = Path.GetFileNameWithoutExtension(scenePath);

            if(nextSceneName == sceneName){
                SceneManager.LoadScene(nextSceneName);
                return;
            }
        }
        SceneManager.LoadScene("Categories");
    }

    public void buttonCategories()
    {
        SceneManager.LoadScene("Categories");
    }

}
