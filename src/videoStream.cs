/*
 * Prepares the VideoPlayer on this object at start and checks once a second until it is ready. It
 * then shows the player's texture on rawImage and plays, so playback can start up to a second
 * after preparation finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class videoStream : MonoBehaviour
{
    public RawImage rawImage;
    private VideoPlayer videoPlayer;

    // Start is called before the first frame update
    void Start()
    {
        videoPlayer = GetComponent<VideoPlayer>();
        StartCoroutine(playVideo());
    }

    IEnumerator playVideo()
    {
        videoPlayer.Prepare();
        while (!videoPlayer.isPrepared)
        {
            yield return new WaitForSeconds(1f);
        }
        rawImage.texture = videoPlayer.texture;
        videoPlayer.Play();
    }
}
