/*
 * Scrolls a horizontal ScrollRect continuously while active. The start methods set the direction
 * and enable movement, Update advances the normalized position by scrollSpeed per second, and
 * movement stops at either end or when stopScroll is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrolling : MonoBehaviour
{
    ScrollRect scroll;
    public float scrollSpeed = 0.3f;
    int yon = 1;
    bool kaydir = false;
    // Start is called before the first frame update
    void Start()
    {
        scroll = GetComponent<ScrollRect>();
    }

    // Update is called once per frame
    void Update()
    {
        if (kaydir)
        {
            // With scrollSpeed 0.3, the full range from 0 to 1 takes about 3.3 s.
            scroll.horizontalNormalizedPosition += yon * Time.deltaTime * scrollSpeed;
            // Movement switches off once the position passes 0 or 1, so another start call is
            // needed to move again.
            if (scroll.horizontalNormalizedPosition < 0f)
            {
                kaydir = false;
            }
            else if (scroll.horizontalNormalizedPosition > 1)
            {
                kaydir = false;
            }
        }
    }
    public void startScrollRight()
    {
        kaydir = true;
        yon = 1;
    }
    public void startScrollLeft()
    {
        kaydir = true;
        yon = -1;
    }
    public void stopScroll()
    {
        kaydir = false;
    }
}
