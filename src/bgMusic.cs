/*
 * Keeps one music object alive across scene loads and applies the saved music volume to it. A
 * later copy destroys itself, but it still reapplies the volume to the object that was kept.
 */
using UnityEngine;

public class bgMusic : MonoBehaviour
{
    public static GameObject instance = null;
    void Start()
    {
        if (instance == null)
        {
            instance = this.gameObject;
            DontDestroyOnLoad(instance);
        }
        else
        {
            Destroy(this.gameObject);
        }
        // Defaults to full volume when no value is saved or when reading the value throws.
        float musicVolume = 1f;
        if (PlayerPrefs.HasKey(constants.prefMusicVolume))
        {
            try
            {
                musicVolume = PlayerPrefs.GetFloat(constants.prefMusicVolume);
            }
            catch { }
        }
        instance.GetComponent<AudioSource>().volume = musicVolume;
    }
}
