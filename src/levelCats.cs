/*
 * Sets a Text title to the localized "your progress" string on Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelCats : MonoBehaviour {

    public Text title;

	// Use this for initialization
	void Start () {

        title.text = language.getWord(language._yourProgress);

    }
	
}
