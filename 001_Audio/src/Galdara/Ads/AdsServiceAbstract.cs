/*
 * Base MonoBehaviour for an ad network integration: subclasses implement initialization,
 * availability checks and showing interstitials, rewarded videos and banners, then report outcomes
 * through the protected helpers here. Each helper raises the matching public Action event for any
 * listener, and some then run a per-call VideoCallback held in a protected field. Subclasses must
 * store those callbacks and the current placement before calling a helper, because the helpers
 * read the fields rather than take them as arguments.
 */
using System;
using UnityEngine;

namespace Galdara.Ads
{
    public abstract class AdsServiceAbstract : MonoBehaviour
    {
        public Action OnInterstitialClosed;

        public Action OnAdStarted;

        public Action OnAdClosed;

        /// <summary>
        /// Raised by VideoRewardStateChanged with the placement and whether a rewarded video is now
        /// available there.
        /// </summary>
        public Action<Network_Placement, bool> OnIncentivizedChangedState;

        public Action<Network_Placement> OnIncentivizedCompleted;

        public Action<bool> OnBannerChanged;

        public Action OnNativeAppInstalledAdAvailable;

        public Action<AdType> OnAdShowFailed;

        public Action<AdType> OnAdFetchFailed;

        /// <summary>
        /// These per-call callbacks are expected to be assigned by the subclass; every helper skips
        /// a null one, so an unset callback is silently ignored.
        /// </summary>
        protected AdsServiceAbstract.VideoCallback onInterstitialClosedCallback;

        protected AdsServiceAbstract.VideoCallback onVideoRewardCompletedCallback;

        protected AdsServiceAbstract.VideoCallback onVideoRewardNotCompletedCallback;

        protected AdsServiceAbstract.VideoCallback onFetchReadyCallback;

        protected AdsServiceAbstract.VideoCallback onFetchFailedCallback;

        /// <summary>
        /// Passed to OnIncentivizedCompleted by VideoRewardCompleted, so it must hold the shown
        /// placement before that call.
        /// </summary>
        protected Network_Placement incentivizedPlacement;

        protected Network_Placement bannerPlacement;

        protected Network_Placement interstitialPlacement;

        /// <summary>
        /// BannerChanged reports this field's current value, so update it before calling
        /// BannerChanged.
        /// </summary>
        protected bool bannerActive;

        protected bool bannerLoaded;

        public bool initialized;

        public delegate void VideoCallback();

        public abstract bool IsVideoRewardAvailable(Network_Placement placement);

        public abstract bool IsInterstitialAvailable();

        public abstract void ShowInterstitial(Network_Placement placement, Network_Analytic_Placement internalPlacement,
            AdsServiceAbstract.VideoCallback callback);

        public abstract void ShowVideoReward(Network_Placement placement,
            AdsServiceAbstract.VideoCallback onVideoRewardCompletedCallback,
            AdsServiceAbstract.VideoCallback onVideoRewardNotCompletedCallback);

        public abstract void Init(bool debug);

        public abstract void ShowBanner(Network_Placement placement);

        public abstract void HideBanner();

        public abstract void DestroyBanner();

        protected void AdStarted()
        {
            OnAdStarted?.Invoke();
        }

        protected void AdClosed()
        {
            OnAdClosed?.Invoke();
        }

        protected void FetchReady()
        {
            onFetchReadyCallback?.Invoke();
        }

        protected void VideoRewardCompleted()
        {
            // The public event fires before the caller's completion callback, so global listeners
            // see completion first.
            OnIncentivizedCompleted?.Invoke(incentivizedPlacement);
            onVideoRewardCompletedCallback?.Invoke();
        }

        protected void VideoRewardNotCompleted()
        {
            onVideoRewardNotCompletedCallback?.Invoke();
        }

        /// <summary>
        /// The interstitial has been shown and closed.
        /// </summary>
        protected void InterstitialShowed()
        {
            OnInterstitialClosed?.Invoke();
            onInterstitialClosedCallback?.Invoke();
        }

        protected void BannerChanged()
        {
            OnBannerChanged?.Invoke(bannerActive);
        }

        public bool IsBannerActive()
        {
            return bannerActive;
        }

        public bool IsBannerLoaded()
        {
            return bannerLoaded;
        }

        protected void VideoRewardStateChanged(Network_Placement placement, bool available)
        {
            OnIncentivizedChangedState?.Invoke(placement, available);
        }

        protected void FetchFailed(AdType adType)
        {
            OnAdFetchFailed?.Invoke(adType);
            // Raises the typed event, then the untyped fetch-failed callback, which receives no
            // AdType.
            onFetchFailedCallback?.Invoke();
        }

        protected void ShowFailed(AdType adType)
        {
            // Unlike FetchFailed, no stored callback runs here, so a caller's not-completed
            // callback is not invoked by this helper.
            OnAdShowFailed?.Invoke(adType);
        }

        protected void NativeAppInstalledAdAvailable()
        {
            OnNativeAppInstalledAdAvailable?.Invoke();
        }
    }
}
