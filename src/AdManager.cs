/*
 * Wraps Google Mobile Ads interstitial and rewarded video ads for the game and exposes itself
 * through a static instance set in Awake. Awake copies the Android ID fields, subscribes to the
 * rewarded-video singleton's events, then initializes the SDK. RequestNewAds loads ads so the show
 * methods can succeed. While an ad is open, the GameManager music is muted and later restored.
 * Missing ads and ad outcomes go to the first UIManager found in the scene.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
public class AdManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other scripts reach whichever AdManager woke last.
    /// </summary>
    public static AdManager instance { get; set; }
    public bool rewardCompleted;
    private string interID;
    private string rewardID;
    private string appID;
    /// <summary>
    /// Replaced by a new InterstitialAd on each RequestInter call; static, so every AdManager
    /// shares it.
    /// </summary>
    private static InterstitialAd interInstance;
    private static RewardBasedVideoAd rewardInstance;
    /// <summary>
    /// Holds the volume from before an ad opened, so both the close and reward handlers can restore
    /// it.
    /// </summary>
    private float storedMusicVolume;

    /// <summary>
    /// Set in the Inspector; Awake copies only the Android values into interID, rewardID and appID.
    /// </summary>
    [Header("Android")]        [SerializeField] string android_appID = "YOUR_ANDROID_APP_ID";
    [SerializeField] string android_interID = "YOUR_ANDROID_INTERSTITIAL_ID";
    [SerializeField] string android_rewardID = "YOUR_ANDROID_REWARDED_ID";
    [Header("IOS")]        [SerializeField] string ios_appID = "YOUR_IOS_APP_ID";
    [SerializeField] string ios_interID = "YOUR_IOS_INTERSTITIAL_ID";
    [SerializeField] string ios_rewardID = "YOUR_IOS_REWARDED_ID";


    private bool isIOS;
    private bool isAndroid;



    private void Awake()
    {
        instance = this;
        isAndroid = true;
        interID = android_interID;
        rewardID = android_rewardID;
        appID = android_appID;







        rewardInstance = RewardBasedVideoAd.Instance;
        rewardInstance.OnAdClosed += HandleOnAdClosed;
        rewardInstance.OnAdOpening += HandleOnAdOpening;
        rewardInstance.OnAdRewarded += HandleOnAdRewarded;

        MobileAds.Initialize(appID);
    }


    public void RequestNewAds()
    {
        // The interstitial object is rebuilt, while the rewarded singleton is reused with a new
        // request.
        RequestInter();
        RequestReward();
    }
    private void RequestInter()
    {
        interInstance = new InterstitialAd(interID);
        AdRequest request = new AdRequest.Builder().Build();
        interInstance.LoadAd(request);
    }
    private void RequestReward()
    {
        rewardInstance.LoadAd(new AdRequest.Builder().Build(), rewardID);
    }
    public void ShowInterstitial()
    {
        // When the GameManager flag wep24 is set, nothing is shown and nothing is reported.
        if (GameManager.instance.wep24)
        {
            return;
        }
        if (interInstance.IsLoaded())
        {
            interInstance.Show();
        }
        else
        {
            NoAdLoaded();
        }
    }

    public bool CheckVideoAd()
    {
        return rewardInstance.IsLoaded();
    }

    public void ShowVideoAd()
    {
        if (rewardInstance.IsLoaded())
        {
            rewardInstance.Show();
        }
        else
        {
            NoAdLoaded();
        }
    }



    /// <summary>
    /// Example: music at 0.8 is stored and set to 0, then set back to 0.8 when the ad ends.
    /// </summary>
    public void HandleOnAdOpening(object sender, System.EventArgs args)
    {
        storedMusicVolume = GameManager.instance.musicSource.volume;
        GameManager.instance.musicSource.volume = 0;
    }
    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        GameManager.instance.musicSource.volume = storedMusicVolume;
        // Runs after every close, whether or not a reward was given.
        FindObjectOfType<UIManager>().TakeDamage(0);
    }
    public void HandleOnAdRewarded(object sender, Reward args)
    {
        // Both this handler and the close handler restore the volume, so it is set twice when both
        // events fire.
        FindObjectOfType<UIManager>().Heal(3);
        GameManager.instance.musicSource.volume = storedMusicVolume;
    }

    void NoAdLoaded()
    {
        FindObjectOfType<UIManager>().NoAdLoaded();
    }

}
