/*
 * Counts a Text up from 0 to the total stars saved for levels 1 to 10 of categories 1 to 4. The
 * steps are spaced evenly, so the whole count takes about one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class countAnim : MonoBehaviour
{
    int startingNumber;
    int endingNumber;
    float animationTime;
    Text animatedText;
    void Start()
    {
        animatedText = GetComponent<Text>();
        startingNumber = 0;
        endingNumber = 0;
        animationTime = 1f;

        for (int a = 1; a <= 4; a++)
        {
            for (int i = 1; i <= 10; i++)
            {
                // Missing keys read as 0, so levels that were never played add nothing.
                int yildiz = PlayerPrefs.GetInt(constants.getSceneName(a.ToString(),i.ToString()));
                endingNumber += yildiz;
            }
        }
        StartCoroutine(countText(animatedText, startingNumber, endingNumber, animationTime));
    }
    IEnumerator countText(Text textForAnimation, int start, int end, float duration)
    {
        int animationRate = end - start;
        // Spreads the duration evenly. For example, 20 stars over 1 s gives a wait of 0.05 s
        // between increments.
        float waitSeconds = duration / animationRate;

        textForAnimation.text = start.ToString();

        for (int i = start; i < end; i++)
        {
            yield return new WaitForSeconds(waitSeconds);
            textForAnimation.text = (i + 1).ToString();
        }
    }
}
