using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// Pause screen. Besides stopping time it sets each soldier's Move.paused flag, and it offers retry
/// and menu exits.
/// </summary>
public class Pause : MonoBehaviour
{
    public GameObject pausePanel;
    public SceneFader sceneFader;
    public GameObject hizlandirmaPanel;
    public GameObject askerHizlandirma;
    public GameObject bombapanel;


    // This is the scene that we want to load when we press the menu button.
    public string menuSceneName = "MainMenu";

    protected bool paused = false;
    // Update is called once per frame
    void Update()
    {

    }
    
    //Called on button press
    public void Pause_Butonu_Tiklandi()
    {
        Toggle();
    }
    // This method will be public and it will be used to activate the Pause UI/Panel/
    public void Toggle()
    {
        pausePanel.SetActive(!pausePanel.activeSelf);

        // Found by tag, so only active objects tagged "Asker" at this moment are flagged. Soldiers
        // spawned later are not.
        GameObject[] askerlerPaused = GameObject.FindGameObjectsWithTag("Asker");

        // We're checking if the Pause panel is activated.
        if (pausePanel.activeSelf)
        {
            // Boost and bomb panels are hidden while paused and shown again on resume.
            hizlandirmaPanel.SetActive(false);
            askerHizlandirma.SetActive(false);
            bombapanel.SetActive(false);
            // ... This line instructs the timescale to be 0 and as soon as thats is 0
            // the game will stop.
            Time.timeScale = 0f;

            foreach(GameObject asker in askerlerPaused)
            {
                asker.GetComponent<Move>().paused = true;
            }
        }
        // If the condition is not true, then it means that the game is not paused.
        else
        {
            hizlandirmaPanel.SetActive(true);
            askerHizlandirma.SetActive(true);
            bombapanel.SetActive(true);
            Time.timeScale = 1f;
            
            // Unpausing the soldiers is deferred. The coroutine searches for them again, so
            // soldiers present at resume are all cleared.
            StartCoroutine(OyunBasladi());
        }
    }
    IEnumerator OyunBasladi()
    {
        // WaitForSeconds uses scaled time, so it can only finish after timeScale is back at 1. In
        // practice this means at least a frame later.
        yield return new WaitForSeconds(0.00001f);
        GameObject[] objects = GameObject.FindGameObjectsWithTag("Asker");
        foreach (GameObject asker in objects)
        {
            asker.GetComponent<Move>().paused = false;
        }
    }

    public void Retry()
    {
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
    /// Same shared ReklamSay counter and limit as the win and lose screens.
    /// </summary>
    void Reklamlar()
    {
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
