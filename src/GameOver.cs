using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Shows the lose screen once GameManager.isGameOver is set, pays the game-over reward into the
/// "Gold" pref, and counts exits toward the video ad.
/// </summary>
public class GameOver : MonoBehaviour
{
    public GameObject cameraPanel;
    public GameObject pausePanel;
    public GameObject goldPanel;
    public GameObject panelTimer;
    public GameObject hizlandirPanel;
    public GameObject hizlandirAskerPanel;
    public GameObject timeReqPanel;
    public GameObject bombaPanel;


    public GameObject gameoverObject;
    public Text timeText;
    public Text odulText;
    public Text needTimeText;

    Oduller oduller;
    TimerScript ts;

    public SceneFader sceneFader;

    // This is the scene that we want to load when we press the menu button.
    public string menuSceneName = "MainMenu";
    // Variable to stop us from calling Game_Over() more than once.
    bool oyunBitti = false;
    void Start()
    {
        oduller = Oduller.instance;
        ts = TimerScript.instance;
    }

    // Update is called once per frame
    void Update()
    {
        // Update polls the static flag every frame. The oyunBitti guard inside Game_Over keeps the
        // panel toggle and the reward from repeating.
        if (!GameManager.isGameOver)
        {
            return;
        }
        Game_Over();
    }

    // This method will be public and it'll be used to activate the Game Over UI/panel/

    public void Game_Over()
    {
        // We're checking if the Game Over method has been called.
        if (!oyunBitti)
        {
            // Activating the panel since the condition is set to TRUE
            // and we're telling it to activate.
            Toggle();

            pausePanel.SetActive(false);
            goldPanel.SetActive(false);
            hizlandirPanel.SetActive(false);
            bombaPanel.SetActive(false);
            cameraPanel.SetActive(false);
            hizlandirAskerPanel.SetActive(false);
            timeReqPanel.SetActive(false);
            panelTimer.SetActive(false);

            timeText.text = string.Format("{0}:{1}:{2}", ts.minutesS, ts.secondsS, ts.milisecondsS);
            needTimeText.text = string.Format("{0}:{1}", oduller.minutes, oduller.seconds);

            // The stored total is read fresh here, so gold spent on boosts during the round is
            // already deducted before the reward is added.
            int xgold = PlayerPrefs.GetInt("Gold");
            int odul = Oduller.instance.gameoverOdul;
            int y = xgold + odul;
            PlayerPrefs.SetInt("Gold", y);
            odulText.text = Oduller.instance.gameoverOdul.ToString();
            // we are making sure that the Game Over method is called only one time.

            oyunBitti = true;
        }
    }


    public void Retry()
    {   
        // Clears the soldier speed boost bought in HizliHareket so it does not carry into the next
        // round.
        PlayerPrefs.SetInt("AskerHizi", 0);

        Reklamlar();

        // This is making sure that the game resumes before reloading the scene.
        Toggle();
        sceneFader.FadeTo(SceneManager.GetActiveScene().name);
    }

    public void Menu()
    {
        PlayerPrefs.SetInt("AskerHizi", 0);

        Reklamlar();

        // This is making sure that the game resumes before loading the scene.
        Toggle();
        sceneFader.FadeTo(menuSceneName);
    }

    /// <summary>
    /// Flips the panel. timeScale follows the new state: 0 while shown and 1 when hidden, so a
    /// second call resumes the game.
    /// </summary>
    public void Toggle()
    {
        gameoverObject.SetActive(!gameoverObject.activeSelf);

        if (gameoverObject.activeSelf)
        {
            Time.timeScale = 0f;
        }
        else
        {
            Time.timeScale = 1f;
        }
    }
    void Reklamlar()
    {
        // Ads run only when "ReklamAktif" is 1. ReklamSay counts exits, and once it exceeds
        // ReklamLimit an ad is shown, when one is ready, and the count restarts at 0. For example,
        // limit 2 gives counts 1, 2, 3, then an ad on the fourth exit.
        if (PlayerPrefs.GetInt("ReklamAktif") == 1)
        {
            if (PlayerPrefs.GetInt("ReklamSay") > PlayerPrefs.GetInt("ReklamLimit") && EasyAds.Instance._isUnityAdsAvailable())
            {
                EasyAds.Instance._showUnityAdsVideoAd();
                PlayerPrefs.SetInt("ReklamSay", 0);

            }
            else
            {
                PlayerPrefs.SetInt("ReklamSay", PlayerPrefs.GetInt("ReklamSay") + 1);
            }
        }
    }
}
