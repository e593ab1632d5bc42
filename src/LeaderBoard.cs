/*
 * Every frame shows either the login or the logout object depending on FB.IsLoggedIn, and a button
 * toggles the leaderboard panel. Five seconds after Start, the score read at Start is posted
 * through FBManager, but only if logged in by then.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using Facebook.Unity;
using UnityEngine.UI;
using SelneTo;
public class LeaderBoard : MonoBehaviour
{
    int toplamscore;

    public GameObject lbPanel, logIn, logout;

    void Start()
    {
        // Read once here, so later changes to the key are not posted.
        toplamscore = PlayerPrefs.GetInt("ToplamScore");

        StartCoroutine(ReportScore());
    }
    void Update()
    {
        if (FB.IsLoggedIn == true)
        {
            logIn.SetActive(false);
            logout.SetActive(true);
        }
        else
        {
            logIn.SetActive(true);
            logout.SetActive(false);
        }
    }


    IEnumerator ReportScore()
    {
       

        yield return new WaitForSeconds(5);

        // Check if we are logged in to facebook
        if (FB.IsLoggedIn == true)
        {
            // Report to facebook
            FBManager.instance.PostScore(toplamscore, (success) =>
            {
                Debug.Log("Score posted successfully : " + success);
            });
        }
    }
    public void LbButonunaBasildi()
    {
        lbPanel.SetActive(!lbPanel.activeSelf);
    }
}
