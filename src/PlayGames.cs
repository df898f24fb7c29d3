/*
 * On start, activates Google Play Games as the Social platform with a default configuration and
 * signs in, ignoring the result. Static helpers show the leaderboard UI and report scores, the
 * latter only on Android and iPhone players.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class PlayGames : MonoBehaviour
{
    public static string leaderboardID = "com.welnerex.shieldbreaker.shield_breaking_highscore";
    // Start is called before the first frame update
    void Start()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
        SignIn();
    }

    public void SignIn()
    {
        Social.localUser.Authenticate((bool success) => {
        });
    }

    public static void ShowLeaderboards()
    {
        Social.ShowLeaderboardUI();
    }

    /// <summary>
    /// The success flag is ignored, so a failed report goes unnoticed.
    /// </summary>
    public static void AddScore(string leaderboardId, long score)
    {
        if ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer))
        {
            Social.ReportScore(score, leaderboardId, (bool success) => {
            });
        }
    }
}
