using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Shows the win screen once GameManager.isLevelWon is set. It stores the level high score, pays
/// the reward and raises "levelReached".
/// </summary>
public class GameWon : MonoBehaviour
{

    public GameObject cameraPanel;
    public GameObject pausePanel;
    public GameObject panelTimer;
    public GameObject goldPanel;
    public GameObject hizlandirPanel;
    public GameObject hizlandirAskerPanel;
    public GameObject timeReqPanel;
    public GameObject bombaPanel;

    public GameObject gameWonObject;
    public GameObject newhighScoreText;
    public Text timeText;
    public Text odulText;
    public Text highScoreText;
    public Text puanText;
    TimerScript ts;
    GameManager gm;

    public SceneFader sceneFader;

    // This is the scene that we want to load when we press the menu button.
    public string menuSceneName = "MainMenu";
    public string levelSceneName = "LevelMenu";
    // Variable to stop us from calling Game_Won() more than once.
    bool oyunBitti = false;
    int xGold;
    int odul;
    string levelAdi;
    void Start()
    {
        ts = TimerScript.instance;
        gm = GameManager.instance;
    }

    // Update is called once per frame
    void Update()
    {
        if (!GameManager.isLevelWon)
        {
            return;
        }
        Game_Won();
    }

    // This method will be public and it'll be used to activate the Game Won UI/panel

    public void Game_Won()
    {
        // We're checking if the Game Won method has been called.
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

            int roundpuan = gm.roundPuan;
            // Scores are keyed by build index, e.g. "LevelScore3" for index 3, so reordering
            // scenes in the build settings moves scores between levels.
            int levelindex = SceneManager.GetActiveScene().buildIndex;
            // "L" plus the index, e.g. "L3", records that this level's bonus reward has already
            // been paid.
            levelAdi = "L" + levelindex;

            // A missing key always counts as a new high score. An equal score neither replaces the
            // stored one nor shows newhighScoreText.
            if (PlayerPrefs.HasKey("LevelScore" + levelindex))
            {
                if (roundpuan <= PlayerPrefs.GetInt("LevelScore" + levelindex))
                {

                }
                else
                {
                    PlayerPrefs.SetInt("LevelScore" + levelindex,roundpuan);
                    newhighScoreText.SetActive(true);
                }
            }
            else
            {
                PlayerPrefs.SetInt("LevelScore" + levelindex,roundpuan);
                newhighScoreText.SetActive(true);
            }
            xGold = PlayerPrefs.GetInt("Gold");

            // The bonus reward is paid only the first time a bonus level is won. After that the
            // L-key holds 1 and the normal levelwonOdul applies.
            if (!Oduller.instance.IsBonus)
            {
                odul = Oduller.instance.levelwonOdul;
                odulText.text = Oduller.instance.levelwonOdul.ToString();
            }

            else if (PlayerPrefs.GetInt(levelAdi) == 0)
            {
                odul = Oduller.instance.bonusLevelodul;
                odulText.text = Oduller.instance.bonusLevelodul.ToString();
                
                PlayerPrefs.SetInt(levelAdi, 1);
                Oduller.instance.IsBonus = false;
            }

            else
            {
                odul = Oduller.instance.levelwonOdul;
                odulText.text = Oduller.instance.levelwonOdul.ToString();
            }

            int y = xGold + odul;
            PlayerPrefs.SetInt("Gold", y);
            // levelReached only grows, so replaying an earlier level never locks later ones.
            if (gm.levelToUnlock > PlayerPrefs.GetInt("levelReached"))
            {
                PlayerPrefs.SetInt("levelReached", gm.levelToUnlock);
            }

            timeText.text = string.Format("{0}:{1}:{2}",ts.minutesS,ts.secondsS,ts.milisecondsS);
            puanText.text = roundpuan.ToString();
            // Read back after the possible write, so it shows the new score when one was just set.
            highScoreText.text = PlayerPrefs.GetInt("LevelScore" + levelindex).ToString();
            // we are making sure that the Game Won method is called only one time.

            oyunBitti = true;
            
        }
    }


    public void Continue()
    {
        // Clears the soldier speed boost so it does not carry into the next level.
        PlayerPrefs.SetInt("AskerHizi", 0);

        ReklamlarWon();

        // This is making sure that the game resumes before loading the scene.
        Toggle();
        sceneFader.FadeTo(levelSceneName);
    }
    public void Menu()
    {
        PlayerPrefs.SetInt("AskerHizi", 0);

        ReklamlarWon();

        // This is making sure that the game resumes before loading the scene.
        Toggle();
        sceneFader.FadeTo(menuSceneName);
    }

    public void Toggle()
    {
        gameWonObject.SetActive(!gameWonObject.activeSelf);

        if (gameWonObject.activeSelf)
        {
            Time.timeScale = 0f;
        }
        else
        {
            Time.timeScale = 1f;
        }
    }
    void ReklamlarWon()
    {
        // Same ad rule as the lose and pause screens. All three share ReklamSay, so exits from any
        // of them count toward one limit.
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
