/*
 * Sells a soldier speed boost for Gold through a yes/no panel. A successful purchase deducts
 * hizBedeli from PlayerPrefs "Gold" and sets the PlayerPrefs flag "AskerHizi" to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class HizliHareket : MonoBehaviour
{
    [Header("Diger")]
    public GameObject bilgiTexti;
    public GameObject okpanel;
    public GameObject textCloseButton;
    public GameObject hizlandirButton;
    public Button yesButton;
    [Header("Her Levelde Degisebilir")]
    public float yeniHiz = 37.5f;
    public int hizBedeli = 1000;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("Gold") < hizBedeli)
        {
            yesButton.interactable = false;
        }
    }
    public void Hizlandira_Basildi()
    {
        okpanel.SetActive(!okpanel.activeSelf);

    }
    public void No_Butonuna_Basildi()
    {
        okpanel.SetActive(!okpanel.activeSelf);
    }
    /// <summary>
    /// Gold is checked again here because the check in Start runs only once. If Gold is short, the
    /// speed button is hidden and nothing is charged.
    /// </summary>
    public void Yes_Butonuna_Basildi()
    {
        okpanel.SetActive(!okpanel.activeSelf);
        if (PlayerPrefs.GetInt("Gold") < hizBedeli)
        {
            hizlandirButton.SetActive(false);
        }
        else
        {
            int xGold = PlayerPrefs.GetInt("Gold");
            int y = xGold - hizBedeli;
            PlayerPrefs.SetInt("Gold", y);
            hizlandirButton.GetComponent<Animator>().enabled = true;
            hizlandirButton.GetComponent<Button>().interactable = false;
            Player_Asker_Hizlarini_Yukselt();
        }
    }
    void Player_Asker_Hizlarini_Yukselt()
    {
        // The flag persists in PlayerPrefs across scenes. The Retry, Menu and Continue handlers in
        // Pause, GameOver and GameWon set it back to 0.
        PlayerPrefs.SetInt("AskerHizi", 1);
    }
    public void Texti_Kapat()
    {
        bilgiTexti.SetActive(false);
        textCloseButton.SetActive(false);
    }
}
