// Stands in for the Google Play leaderboard view, which names the leaderboard id.
public static class LeaderboardView
{
    public static string leaderBoardID = "ToplamScore";
}
