/*
 * Sets the screen title and four button labels when the object starts, each from language.getWord
 * with its own word key.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class categories : MonoBehaviour {

    /// <summary>
    /// All five Text fields must be assigned in the Inspector, because Start writes to every one of
    /// them.
    /// </summary>
    public Text title;
    public Text textBtn1;
    public Text textBtn2;
    public Text textBtn3;
    public Text textBtn4;

    // Use this for initialization
    void Start () {
        title.text = language.getWord(language._categories);
        textBtn1.text = language.getWord(language._fundamentals);
        textBtn2.text = language.getWord(language._conditions);
        textBtn3.text = language.getWord(language._loops);
        textBtn4.text = language.getWord(language._testyourself);
    }
}
