// Stand-in for the Google Mobile Ads plugin. A request fills at once, or never with the environment
// variable ADS_FILL=0 (a phone with no network); showing an ad prints it and uses it up, and the
// rewarded video is always watched to the end.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public class AdRequest
    {
        internal static bool Fills => Environment.GetEnvironmentVariable("ADS_FILL") != "0";

        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request) => loaded = AdRequest.Fills;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Engine.Print("ad: interstitial shown");
            }
        }
    }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;
        bool loaded;

        public static RewardBasedVideoAd Instance => instance ??= new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request, string adUnitId) => loaded = AdRequest.Fills;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Engine.Print("ad: rewarded video shown");
                OnAdOpening?.Invoke(this, EventArgs.Empty);
                OnAdRewarded?.Invoke(this, new Reward { Type = "continue", Amount = 1 });
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Only named by the plugin's client interfaces; no job shows one.
    /// </summary>
    public class CustomNativeTemplateAd
    {
    }
}
