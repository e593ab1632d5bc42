/*
 * Adds 250 gold when rewardedVideoCompleted is called, refreshes MainMenu's label through its
 * static instance, and shows the reward objects, hiding odul again after three seconds.
 */
using UnityEngine;
using System.Collections;


public class Reklam : MonoBehaviour
{
    public GameObject odul,languageButton,odulPanel;
    public void rewardedVideoCompleted(string UnityAds)
    {
        PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + 250);
        MainMenu.instance.Gold_Control();
        StartCoroutine(Odul_Text());
    }

    IEnumerator Odul_Text()
    {
        odul.SetActive(true);
        languageButton.SetActive(true);
        odulPanel.SetActive(true);
        yield return new WaitForSeconds(3);
        odul.SetActive(false);
    }
}
