/*
 * Builds the level selection screen from PlayerPrefs. It first totals the per-level scores into
 * "ToplamScore", then unlocks buttons up to "levelReached", marks the last unlocked level with a
 * buradaObj marker and shows each unlocked level's score. Button index i maps to the key
 * "LevelScore" + (i + 3). Select and Menuye_Don pass scene names to SceneFader.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelector : MonoBehaviour
{
    public Text goldText;

    public SceneFader sceneFader;

    Text puanText;
    GameObject puanobj,okobj,puaniconobj;

    /// <summary>
    /// Set at the first locked button, so only one marker is ever shown.
    /// </summary>
    bool first;

    int nerede;

    public int toplam_Skor;

    /// <summary>
    /// locks and levelGecildi are indexed in parallel with levelButtons and must be at least as
    /// long; buradaObj must reach index levelButtons.Length - 2.
    /// </summary>
    public Button[] levelButtons;
    public GameObject[] locks;
    public GameObject[] levelGecildi;

    public GameObject[] buradaObj;

    public string anaMenu = "MainMenu";
    void Start()
    {
        Toplam_Skoru_Bul();
        goldText.text = PlayerPrefs.GetInt("Gold").ToString();


        // Defaults to 1, so on a fresh install only the first button is unlocked.
        int levelReached = PlayerPrefs.GetInt("levelReached",1);

        for (int i = 0; i < levelButtons.Length; i++)
        {
            
            // Example: levelReached 3 unlocks indexes 0 to 2; index 3 is the first locked one and
            // activates buradaObj[2].
            if (i +1 > levelReached)
            {
                levelButtons[i].interactable = false;
                if (first == false)
                {
                    buradaObj[i-1].SetActive(true);
                    first = true;
                }
            }
            else
            {
                locks[i].SetActive(false);
                levelGecildi[i].SetActive(true);
                // Children are found by name, so each levelGecildi object needs puanText, okButton
                // and IconButton children.
                puanText = levelGecildi[i].transform.Find("puanText").GetComponent<Text>();
                puanobj = levelGecildi[i].transform.Find("puanText").gameObject;
                okobj = levelGecildi[i].transform.Find("okButton").gameObject;
                puaniconobj = levelGecildi[i].transform.Find("IconButton").gameObject;

                // Index 0 maps to LevelScore3, index 1 to LevelScore4, and so on.
                var levelindex = i+3;
                if (PlayerPrefs.HasKey("LevelScore"+levelindex))
                {
                    // A score of 0 hides the score text, ok and icon objects instead of showing 0.
                    if (PlayerPrefs.GetInt("LevelScore" + levelindex) >0)
                    {
                        puanText.text = PlayerPrefs.GetInt("LevelScore"+levelindex).ToString();
                    }
                    else
                    {
                        puanobj.SetActive(false);
                        okobj.SetActive(false);
                        puaniconobj.SetActive(false);
                    }
                    
                }
                else
                {
                    PlayerPrefs.SetInt("LevelScore"+levelindex,0);
                    okobj.SetActive(false);
                    puanobj.SetActive(false);
                    puaniconobj.SetActive(false);
                    puanText.text = PlayerPrefs.GetInt("LevelScore" + levelindex).ToString();
                }

            }
        }
    }

    public void Select(string levelName)
    {
        sceneFader.FadeTo(levelName);
    }

    public void Menuye_Don()
    {
        sceneFader.FadeTo(anaMenu);
    }

    /// <summary>
    /// Creates any missing LevelScore key as 0 and stores the sum under ToplamScore, which the
    /// leaderboard scripts read.
    /// </summary>
    void Toplam_Skoru_Bul()
    {
        for (int i = 0; i < levelButtons.Length; i++)
        {
            // Same offset 3 as displaying: button 0 -> "LevelScore3".
            var levelindex = i+3;
            if (PlayerPrefs.HasKey("LevelScore" + levelindex))
            {
                PlayerPrefs.GetInt("LevelScore" + levelindex);
            }
            else
            {
                PlayerPrefs.SetInt("LevelScore" + levelindex, 0);
            }
            toplam_Skor = toplam_Skor + PlayerPrefs.GetInt("LevelScore" + levelindex);
        }
        PlayerPrefs.SetInt("ToplamScore", toplam_Skor);
        Debug.Log("toplamskor :"+PlayerPrefs.GetInt("ToplamScore"));
    }
}
