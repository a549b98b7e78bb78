/*
 * Builds the level-select grid for the active category. Start maps the scene name to a category
 * number stored in the static activeCategory, which clicks.openScene reads later. It then sizes
 * the scroll content and places levels in two rows: odd numbers on y1 and even numbers on y2, with
 * each pair sharing a column. Levels with stars get a star button, the first level without stars
 * gets an open button, and every later level gets a lock button. Finally the scroll moves to that
 * open level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class levelCreater : MonoBehaviour
{
    public GameObject levelButtonPrefab;
    public GameObject lockButtonPrefab;
    public ScrollRect panelScroll;
    int baslangicBoslugu = 120;
    public int levelCount;
    public int startx, farkx, y1, y2;
    public Text title;

    public static string activeCategory ="";

    // Start is called before the first frame update
    void Start()
    {

        // If the scene name matches no category, activeCategory keeps its previous value and the
        // title is left unchanged.
        if(SceneManager.GetActiveScene().name == constants.levelCatName1){
            activeCategory = "1";
            title.text = language.getWord(language._yourProgress) + " (" + language.getWord(language._fundamentals2)+ ")";
        }else if(SceneManager.GetActiveScene().name == constants.levelCatName2){
            activeCategory = "2";
            title.text = language.getWord(language._yourProgress) + " (" + language.getWord(language._conditions2)+ ")";
        }
        else if(SceneManager.GetActiveScene().name == constants.levelCatName3){
            activeCategory = "3";
            title.text = language.getWord(language._yourProgress) + " (" + language.getWord(language._loops2)+ ")";
        }else if(SceneManager.GetActiveScene().name == constants.levelCatName4){
            activeCategory = "4";
            title.text = language.getWord(language._yourProgress) + " (" + language.getWord(language._testyourself2)+ ")";
        }
        // The width is one column per pair of levels plus a leading gap. For example, levelCount
        // 10 with farkx 200 gives ceil(5) × 200 + 120 = 1120.
        float scroll_size = Mathf.Ceil(levelCount / 2f) * farkx + baslangicBoslugu;
        GetComponent<RectTransform>().sizeDelta = new Vector2(scroll_size, GetComponent<RectTransform>().sizeDelta.y);
        bool secilecekseviyebelli = false;
        // Stays at levelCount when every level has stars, so the scroll targets the end.
        int secilecekseviye = levelCount;
        for (int i = 1; i <= levelCount; i++)
        {
            int yildizsayisi = 0;
            try
            {
                // A failed read leaves 0, so the level is treated as not completed.
                yildizsayisi = PlayerPrefs.GetInt(constants.getSceneName(activeCategory,i.ToString()));
            }
            catch { }
            if (i % 2 == 1)
            {
                // An odd level i shares column i/2 with the even level after it. For example,
                // levels 5 and 6 both land at startx + 2 × farkx.
                int xPos = startx + (i / 2) * farkx;
                if (yildizsayisi > 0)
                {
                    createButton(xPos, y1, i.ToString(), yildizsayisi);
                }
                else if (!secilecekseviyebelli)
                {
                    createButton(xPos, y1, i.ToString(), 0);
                    secilecekseviyebelli = true;
                    secilecekseviye = i;
                }
                else
                {
                    createLockButton(xPos, y1, i.ToString());
                }
            }
            else
            {
                int xPos = startx + ((i - 1) / 2) * farkx;
                if (yildizsayisi > 0)
                {
                    createButton(xPos, y2, i.ToString(), yildizsayisi);
                }
                else if (!secilecekseviyebelli)
                {
                    createButton(xPos, y2, i.ToString(), 0);
                    secilecekseviyebelli = true;
                    secilecekseviye = i;
                }
                else
                {
                    createLockButton(xPos, y2, i.ToString());
                }
            }
        }
        // Uses the same column formula as the width. Levels in the first half are pulled back by
        // one column plus the gap. For example, level 3 of 10 with farkx 200 gives 2 × 200 + 120 =
        // 520, minus 320 = 200, and 200 / 1120 ≈ 0.18.
        float scroll_kacta = Mathf.Ceil(secilecekseviye / 2f) * farkx + baslangicBoslugu;
        if (secilecekseviye <= levelCount / 2)
        {
            scroll_kacta -= farkx + baslangicBoslugu;
        }
        float x_pos = scroll_kacta / scroll_size;
        panelScroll.horizontalNormalizedPosition = x_pos;
        Debug.Log(x_pos);
    }

    void createButton(int xPos, int yPos, string levelText, int starCount)
    {
        GameObject go = Instantiate(levelButtonPrefab, this.gameObject.transform);
        go.GetComponent<RectTransform>().anchoredPosition = new Vector2(xPos, yPos);
        constants.getChildWithName(go, "text").GetComponent<Text>().text = levelText;

        GameObject star1 = constants.getChildWithName(go, "star1");
        GameObject star2 = constants.getChildWithName(go, "star2");
        GameObject star3 = constants.getChildWithName(go, "star3");
        try
        {
            // Stars are turned on cumulatively, so any count above 3 shows three stars. For a
            // count of 0, the stars keep the state the prefab gives them.
            if (starCount >= 3)
            {
                star1.SetActive(true);
                star2.SetActive(true);
                star3.SetActive(true);
            }
            else if (starCount == 2)
            {
                star1.SetActive(true);
                star2.SetActive(true);
            }
            else if (starCount == 1)
            {
                star1.SetActive(true);
            }
        }
        catch { }
    }

    void createLockButton(int xPos, int yPos, string levelText)
    {
        GameObject go = Instantiate(lockButtonPrefab, this.gameObject.transform);
        go.GetComponent<RectTransform>().anchoredPosition = new Vector2(xPos, yPos);
        constants.getChildWithName(go, "text").GetComponent<Text>().text = levelText;
    }
}
