// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): the SDK starts, but every ad load
// fails as on a device without a network, so no ad is ever shown and no reward is ever granted.
using System;

namespace GoogleMobileAds.Api
{
    public class InitializationStatus { }

    public static class MobileAds
    {
        public static void Initialize(Action<InitializationStatus> initCompleteAction)
        {
            initCompleteAction?.Invoke(new InitializationStatus());
        }
    }

    public class AdRequest { }

    public class AdError
    {
        private readonly string message;

        internal AdError(string message) => this.message = message;

        public string GetMessage() => message;
    }

    public class LoadAdError : AdError
    {
        internal LoadAdError() : base("Network error: the device is offline.") { }
    }

    public class Reward
    {
        public string Type;
        public double Amount;
    }

    /// <summary>A loaded interstitial; Load never yields one here.</summary>
    public class InterstitialAd
    {
        private InterstitialAd() { }

        public event Action OnAdFullScreenContentClosed;
        public event Action<AdError> OnAdFullScreenContentFailed;

        public static void Load(string adUnitId, AdRequest request, Action<InterstitialAd, LoadAdError> adLoadCallback)
        {
            adLoadCallback(null, new LoadAdError());
        }

        public bool CanShowAd() => false;
        public void Show() { }
        public void Destroy() { }
    }

    /// <summary>A loaded rewarded ad; Load never yields one here.</summary>
    public class RewardedAd
    {
        private RewardedAd() { }

        public event Action OnAdFullScreenContentClosed;
        public event Action<AdError> OnAdFullScreenContentFailed;

        public static void Load(string adUnitId, AdRequest request, Action<RewardedAd, LoadAdError> adLoadCallback)
        {
            adLoadCallback(null, new LoadAdError());
        }

        public bool CanShowAd() => false;
        public void Show(Action<Reward> userRewardEarnedCallback) { }
        public void Destroy() { }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top = 0, Bottom = 1 }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public event Action OnBannerAdLoaded;
        public event Action<LoadAdError> OnBannerAdLoadFailed;

        public void LoadAd(AdRequest request)
        {
            OnBannerAdLoadFailed?.Invoke(new LoadAdError());
        }

        public void Show() { }
        public void Hide() { }
        public void Destroy() { }
    }
}

// Imported by the garage's no-video popup, which uses none of its types; a namespace of a referenced
// library exists only with a type in it.
namespace GoogleMobileAds.Common
{
    internal static class Namespace { }
}
