/*
 * Plays or stops the background music based on the PlayerPrefs "Music" setting. The first instance
 * to wake becomes the static instance.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    public static MusicPlayer instance;

    public AudioSource audioSource;
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            audioSource.Play();
        }
        else
        {
            audioSource.Stop();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Music_Control()
    {
        // Call this after changing "Music" to apply the new setting. Only a value of 1 plays; a
        // missing key reads as 0, so music stays off until the setting is stored.
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            audioSource.Play();
        }
        else
        {
            audioSource.Stop();
        }   
    }

}
