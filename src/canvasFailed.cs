/*
 * Failure screen that sets its title from the language table; its buttons either stop the run
 * through the clickButton object found by name or load the Categories scene.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class canvasFailed : MonoBehaviour
{

    clickButton clickButton;
    public Text title;
    public Text Aciklama;

    // Start is called before the first frame update
    void Start()
    {
        title.text = language.getWord(language._keepTrying);
        clickButton = GameObject.Find(constants.nameClickButton).GetComponent<clickButton>();
    }

    public void buttonRestart()
    {
        clickButton.stop();
    }
    public void buttonCategories()
    {
        SceneManager.LoadScene("Categories");
    }
}
