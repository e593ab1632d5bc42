/*
 * Calls LeaderboardManager.AuthenticateToSocialPlatform at Start, then after five seconds passes
 * the saved "ToplamScore" and LeaderboardView.leaderBoardID to LeaderboardManager.ReportScore.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LbGooglePlay : MonoBehaviour
{
    int ToplamScore;
    // Start is called before the first frame update
    void Start()
    {
        LeaderboardManager.AuthenticateToSocialPlatform();

        StartCoroutine(ReportScore());
    }

    IEnumerator ReportScore()
    {
        

        yield return new WaitForSeconds(5);
        // Read after the wait, so the value current at that moment is reported.
        ToplamScore = PlayerPrefs.GetInt("ToplamScore");
        LeaderboardManager.ReportScore(ToplamScore, LeaderboardView.leaderBoardID);
    }


}
