/*
 * Auto-scrolls a ScrollRect vertically: the start methods set the direction, and Update moves the
 * normalized position each frame until it passes 0 or 1 or stopScroll runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrollingVertical : MonoBehaviour
{
    private ScrollRect scroll;
    public float scrollSpeed = 0.3f;
    private int yon = 1;
    private bool kaydir = false;

    void Start()
    {
        scroll = this.GetComponent<ScrollRect>();
    }

    void Update()
    {
        if (kaydir)
        {
            // E.g. speed 0.3 at deltaTime 0.02 moves 0.006 per frame, so a full pass takes about
            // 3.3 s.
            scroll.verticalNormalizedPosition = scroll.verticalNormalizedPosition + yon * Time.deltaTime * scrollSpeed;

            if (scroll.verticalNormalizedPosition < 0)
            {
                kaydir = false;
            }
            if (scroll.verticalNormalizedPosition > 1)
            {
                kaydir = false;
            }
        }
    }

    public void startScrollBottom()
    {
        kaydir = true;
        yon = -1;
    }
    public void startScrollTop()
    {
        kaydir = true;
        yon = 1;
    }
    public void stopScroll()
    {
        kaydir = false;
    }
}
