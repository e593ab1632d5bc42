/*
 * Mirrors the "Music" key in a Toggle: Start turns it on only for value 1, and MusicChange writes
 * 1 or 0 from the toggle and asks MusicPlayer to apply it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
    public GameObject toggleButton;

    Toggle toggle;

    public GameObject tovText,odulPanel;
    // Start is called before the first frame update
    void Start()
    {
        // Must run before MusicChange, which uses this cached toggle.
        toggle = toggleButton.GetComponent<Toggle>();
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            toggle.isOn = true;
        }
        else
        {
            toggle.isOn = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Undoes what MainMenu.Settings hid and closes this panel.
    /// </summary>
    public void Back()
    {
        gameObject.SetActive(false);
        odulPanel.SetActive(true);
        tovText.SetActive(true);
    }

    public void MusicChange()
    {
        if (toggle.isOn)
        {
            PlayerPrefs.SetInt("Music", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Music", 0);

        }
        MusicPlayer.instance.Music_Control();
    }
}
