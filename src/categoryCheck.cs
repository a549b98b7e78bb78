/*
 * Unlocks category buttons in order on the category screen. Categories 2 to 4 start disabled, and
 * each becomes usable only when the previous category has a positive star count saved under the
 * scene name built from its number and constants.cat1LevelCount.
 */
using UnityEngine;
using UnityEngine.UI;

public class categoryCheck : MonoBehaviour
{
    public GameObject cat1Btn;
    public GameObject cat2Btn;
    public GameObject cat3Btn;
    public GameObject cat4Btn;
    public Sprite lockImg;
    // Start is called before the first frame update
    void Start()
    {
        constants.normalMenuSpeed();
        cat2Btn.GetComponent<Button>().interactable = false;
        cat3Btn.GetComponent<Button>().interactable = false;
        cat4Btn.GetComponent<Button>().interactable = false;

        // Every category is checked at the same level number, constants.cat1LevelCount. So
        // category N+1 opens as soon as that one level of category N has stars.
        int cat1Yildiz = yildizSayisi(constants.getSceneName("1", constants.cat1LevelCount.ToString()));
        int cat2Yildiz = yildizSayisi(constants.getSceneName("2", constants.cat1LevelCount.ToString()));
        int cat3Yildiz = yildizSayisi(constants.getSceneName("3", constants.cat1LevelCount.ToString()));
        if (cat1Yildiz > 0)
        {
            cat2Btn.GetComponent<Button>().interactable = true;
        }
        if (cat2Yildiz > 0)
        {
            cat3Btn.GetComponent<Button>().interactable = true;
        }
        if (cat3Yildiz > 0)
        {
            cat4Btn.GetComponent<Button>().interactable = true;
        }
    }

    /// <summary>
    /// Returns the star count saved under the given scene name. Negative values become 0, and a
    /// read error also gives 0; a missing key already reads as 0 from PlayerPrefs.GetInt.
    /// </summary>
    int yildizSayisi(string sahneAdi)
    {
        try
        {
            int k = PlayerPrefs.GetInt(sahneAdi);
            return k > 0 ? k : 0;
        }
        catch
        {
            return 0;
        }
    }
}
