/*
 * Drives the main menu: panel buttons switch GameObjects on and off, Play fades to the level menu,
 * and the gold label is refreshed from the "Gold" key at Start and by Gold_Control. The first
 * instance to wake is kept in a static field so Reklam can refresh the gold text after a reward.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AppAdvisory.VSRATE;
public class MainMenu : MonoBehaviour
{
    public static MainMenu instance;

    public SceneFader sceneFader;

    public Text goldText;

    public string levelToLoad = "LevelMenu";

    public GameObject languagePanel,anaPanel,settingsPanel,shopPanel,languageButton,tovText,odulPanel,howPlay,hourlyReward;
    private void Awake()
    {
        // A later copy neither replaces the stored instance nor is destroyed.
        if (instance == null)
        {
            instance = this;
        }
    }
    private void Start()
    {
        goldText.text = PlayerPrefs.GetInt("Gold").ToString();
     
    }

    public void Play()
    {
        sceneFader.FadeTo(levelToLoad);
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void Language()
    {
        anaPanel.SetActive(false);
        odulPanel.SetActive(false);
        languagePanel.SetActive(true);
    }

    /// <summary>
    /// Restores exactly what Language hid.
    /// </summary>
    public void Back()
    {
        anaPanel.SetActive(true);
        odulPanel.SetActive(true);
        languagePanel.SetActive(false);
    }

    public void Settings()
    {
        // Settings.Back turns tovText and odulPanel back on.
        settingsPanel.SetActive(true);
        tovText.SetActive(false);
        odulPanel.SetActive(false);
    }

    public void Shop()
    {
        odulPanel.SetActive(false);
        shopPanel.SetActive(true);
    }

    /// <summary>
    /// Undoes Shop and also reactivates anaPanel.
    /// </summary>
    public void Shop_Close()
    {
        anaPanel.SetActive(true);
        shopPanel.SetActive(false);
        odulPanel.SetActive(true);
    }

    public void Gold_Control()
    {
        goldText.text = PlayerPrefs.GetInt("Gold").ToString();
    }

    public void Rewarded_Video_Tiklandi()
    {
        EasyAds.Instance._isUnityAdsAvailable();
        EasyAds.Instance._showUnityAdsRewardedVideo();
        // The language button and reward panel hidden here are turned back on by Reklam's
        // Odul_Text.
        languageButton.SetActive(false);
        odulPanel.SetActive(false);
    }

    public void RateUs_Tiklandi()
    {
        RateUsManager.ShowRateUsWindows();
    }

    public void Facebook_Tiklandi()
    {
        Application.OpenURL("https://wwww.facebook.com/examplegamepage/");
    }

    public void HowPlay_Tiklandi()
    {
        hourlyReward.SetActive(false);
        howPlay.SetActive(true);
    }

    public void HowPlay_Close()
    {
        hourlyReward.SetActive(true);
        howPlay.SetActive(false);
    }

}
