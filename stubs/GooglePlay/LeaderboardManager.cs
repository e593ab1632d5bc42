// Stands in for the Google Play leaderboard sign-in and score reporting.
using System.Collections.Generic;
using UnityEngine;

public static class LeaderboardManager
{
    static bool signedIn;

    // Stand-in only: the best score held per leaderboard id.
    public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

    public static void AuthenticateToSocialPlatform()
    {
        signedIn = true;
        Debug.Log("Leaderboard: signed in");
    }

    public static void ReportScore(long score, string leaderboardId)
    {
        if (!signedIn)
        {
            Debug.Log("Leaderboard: score " + score + " refused, not signed in");
            return;
        }
        if (!Scores.TryGetValue(leaderboardId, out long best) || score > best)
            Scores[leaderboardId] = score;
        Debug.Log("Leaderboard " + leaderboardId + ": best score " + Scores[leaderboardId]);
    }
}
