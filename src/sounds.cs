/*
 * Plays one-shot, repeated, delayed and looping sounds. Each one instantiates a prefab from
 * Resources, loads a clip by name from the Sounds folder and tags the object "sounds". Volume
 * comes from a PlayerPrefs value and defaults to 1. Each play then sweeps every tagged object and
 * destroys the ones no longer playing, so finished sound objects are removed only when a later
 * sound starts.
 */
using System;
using UnityEngine;
using System.Collections;

public class sounds : MonoBehaviour
{
    //single sound
    public static string _inGameBack = "ingameback-1";
    public static string _startButton = "start-3";
    public static string _stopButton = "stop-4";
    public static string _buttonClick = "button-6";
    public static string _levelFail = "levelFail-7";
    public static string _levelWin = "levelWin-8";
    public static string _star = "star-9";
    public static string _snap = "snap-5";
    public static string _trash = "trash-18";
    public static string _starLast = "starLast-19";
    public static string _getItem = "getItem-15";
    public static string _fireball = "fireball-20";
    public static string _jump = "jump-21";
    public static string _river = "river-22";
    public static string _moveIn = "MoveIn";
    public static string _moveOut = "MoveOut";
    public static string _menuMusic = "menuMusic-2";
    public static string _doorOpen = "doorOpen";
    public static string _foot = "foot";
    public static string _dance1 = "dance1";
    public static string _dance2 = "dance2";
    public static string _dance3 = "dance3";



    //directory names
    private static string directoryName = "Sounds";
    private static string danceDirectoryName = "Sounds/Dance";
    private static string prefabName = "soundPrefab";
    private static string tagName = "sounds";

    //Single sound
    public static AudioSource playSound(string file, bool loop = false)
    {
        AudioSource source;
        try
        {
            // Any exception while creating or configuring the source returns null, so callers must
            // handle a null result.
            GameObject obj = Instantiate(Resources.Load(directoryName + "/" + prefabName)) as GameObject;
            obj.tag = tagName;
            source = obj.GetComponent<AudioSource>();
            source.clip = Resources.Load(directoryName + "/" + file) as AudioClip;
            source.loop = loop;

            source.volume = getSoundVolume();
            source.Play();

        } catch {
            return null;
        }
        // The sweep runs after Play, so the new source is already playing and survives it.
        garbageCollector();
        return source;
    }

    //Multiple times. Play music adet time with delays
    public static IEnumerator playSoundTimes(string file, int adet, float delay)
    {
        // This coroutine, run by a caller's StartCoroutine, reuses one source and waits delay
        // seconds before each of the adet plays.
        GameObject obj = Instantiate(Resources.Load(directoryName + "/" + prefabName)) as GameObject;
        AudioSource source = obj.GetComponent<AudioSource>();
        source.clip = Resources.Load(directoryName + "/" + file) as AudioClip;

        for (int i = 1; i <= adet; i++)
        {
            yield return new WaitForSeconds(delay);
            source.volume = getSoundVolume();
            source.Play();
        }

        // The tag is set only after the last play, so earlier sweeps leave this object alone; it
        // is removed in the first sweep after its clip ends.
        obj.tag = tagName;
        garbageCollector();
    }

    //With delay Play a sound
    public static IEnumerator playSoundWithDelay(string file, float delay)
    {
        yield return new WaitForSeconds(delay);

        GameObject obj = Instantiate(Resources.Load(directoryName + "/" + prefabName)) as GameObject;
        obj.tag = tagName;
        AudioSource source = obj.GetComponent<AudioSource>();
        source.clip = Resources.Load(directoryName + "/" + file) as AudioClip;
        source.volume = getSoundVolume();
        source.Play();

        garbageCollector();
    }

    //Completed Sound are destroyed
    public static void garbageCollector()
    {
        GameObject[] array = GameObject.FindGameObjectsWithTag(tagName);

        for (int i = 0; i < array.Length; i++)
        {
            // A looping source never stops on its own, so it is kept until something stops it.
            if (!array[i].GetComponent<AudioSource>().isPlaying)
                Destroy(array[i]);
        }
    }

    public static float getSoundVolume() {
        float deger = 1f;
        // Without a saved key the volume stays 1, and a caught exception also leaves it at 1.
        if (PlayerPrefs.HasKey(constants.prefSoundVolume))
        {
            try {
                deger = PlayerPrefs.GetFloat(constants.prefSoundVolume);
            } catch { }
        }

        return deger;
    }

    // Dance music
    public static AudioSource playDanceMusic(string file) {
        AudioSource source;
        try{
            GameObject obj = Instantiate(Resources.Load(directoryName + "/" + prefabName)) as GameObject;
            obj.tag = tagName;
            source = obj.GetComponent<AudioSource>();
            // Dance clips come from Sounds/Dance and always loop; unlike playSound, this does not
            // apply the saved volume.
            source.clip = Resources.Load(danceDirectoryName + "/" + file) as AudioClip;
            source.loop = true;
            source.Play();
        } catch {
             return null;
        }
        garbageCollector();
        return source;
    }
}
