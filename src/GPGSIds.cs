/// <summary>
/// Holds the leaderboard id that UIManager.GameOver submits the reached level to.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_shield_breaking_highscore = "YOUR_LEADERBOARD_ID";
}
