/*
 * Drives AdMob through the base class's fields and notifications. Init starts the SDK, and once it
 * answers, loads a common interstitial and a common rewarded video. Each show stores its placement
 * and callbacks, then either shows the loaded ad or reports a failed show and starts a load. Load
 * callbacks keep the ad and hook its close and failure events. A close clears the ad, notifies the
 * base and loads again for the placement last shown. One interstitial and one rewarded ad are held
 * at a time, shared by every placement.
 */
using GoogleMobileAds.Api;
using UnityEngine;

namespace Galdara.Ads
{
    /// <summary>
    /// The ads service over Google Mobile Ads (AdMob): an interstitial, a rewarded video and the
    /// banner, each loaded with the ad unit of its placement. A show with nothing loaded fails and
    /// loads again.
    /// </summary>
    public class AdMobAdsService : AdsServiceAbstract
    {
        private InterstitialAd interstitialAd;
        private RewardedAd rewardedAd;
        private BannerView bannerView;
        /// <summary>
        /// Set by the reward callback during a show and read when the ad closes, to choose between
        /// completed and not completed.
        /// </summary>
        private bool rewardEarned;

        public override void Init(bool debug)
        {
            MobileAds.Initialize(status =>
            {
                initialized = true;
                LoadInterstitial(Network_Placement.internal_i_common);
                LoadVideoReward(Network_Placement.internal_r_common);
            });
        }

        public override bool IsInterstitialAvailable()
        {
            return interstitialAd != null && interstitialAd.CanShowAd();
        }

        public override bool IsVideoRewardAvailable(Network_Placement placement)
        {
            // The placement is not checked: any loaded rewarded ad counts, whatever unit it was
            // loaded for.
            return rewardedAd != null && rewardedAd.CanShowAd();
        }

        public override void ShowInterstitial(Network_Placement placement, Network_Analytic_Placement internalPlacement,
            AdsServiceAbstract.VideoCallback callback)
        {
            interstitialPlacement = placement;
            onInterstitialClosedCallback = callback;
            // With nothing ready the show fails at once and a load starts for this placement, so a
            // later call may succeed; the stored callback is not invoked.
            if (!IsInterstitialAvailable())
            {
                ShowFailed(AdType.Interstitial);
                LoadInterstitial(placement);
                return;
            }
            AdStarted();
            interstitialAd.Show();
        }

        public override void ShowVideoReward(Network_Placement placement,
            AdsServiceAbstract.VideoCallback onVideoRewardCompletedCallback,
            AdsServiceAbstract.VideoCallback onVideoRewardNotCompletedCallback)
        {
            incentivizedPlacement = placement;
            this.onVideoRewardCompletedCallback = onVideoRewardCompletedCallback;
            this.onVideoRewardNotCompletedCallback = onVideoRewardNotCompletedCallback;
            if (!IsVideoRewardAvailable(placement))
            {
                ShowFailed(AdType.Video);
                LoadVideoReward(placement);
                return;
            }
            // Cleared here so a reward from an earlier show cannot mark this one as completed.
            rewardEarned = false;
            AdStarted();
            rewardedAd.Show(reward => rewardEarned = true);
        }

        public override void ShowBanner(Network_Placement placement)
        {
            bannerPlacement = placement;
            bannerActive = true;
            // The first call builds and loads the view; later calls only show the existing one.
            // BannerChanged runs now and again when the load succeeds.
            if (bannerView == null)
            {
                bannerView = new BannerView(Constants.GetAdmobAdUnitIdByPlacement(placement), AdSize.Banner, AdPosition.Bottom);
                bannerView.OnBannerAdLoaded += () => { bannerLoaded = true; BannerChanged(); };
                bannerView.OnBannerAdLoadFailed += error => { bannerLoaded = false; FetchFailed(AdType.Banner); };
                bannerView.LoadAd(new AdRequest());
            }
            else
            {
                bannerView.Show();
            }
            BannerChanged();
        }

        public override void HideBanner()
        {
            bannerView?.Hide();
            bannerActive = false;
            BannerChanged();
        }

        public override void DestroyBanner()
        {
            bannerView?.Destroy();
            // Dropping the reference makes the next ShowBanner build and load a fresh view.
            bannerView = null;
            bannerActive = bannerLoaded = false;
            BannerChanged();
        }

        private void LoadInterstitial(Network_Placement placement)
        {
            InterstitialAd.Load(Constants.GetAdmobAdUnitIdByPlacement(placement), new AdRequest(), (ad, error) =>
            {
                if (error != null)
                {
                    Debug.Log("AdMob: interstitial not loaded: " + error.GetMessage());
                    FetchFailed(AdType.Interstitial);
                    return;
                }
                interstitialAd = ad;
                ad.OnAdFullScreenContentClosed += () =>
                {
                    interstitialAd = null;
                    AdClosed();
                    InterstitialShowed();
                    // The reload reads interstitialPlacement when the ad closes, so it uses the
                    // latest show's placement rather than the one this ad was loaded for. For
                    // example, an ad loaded for internal_i_common but shown for another placement
                    // reloads with that other placement's unit.
                    LoadInterstitial(interstitialPlacement);
                };
                // A failed show drops the ad without reloading; the next show call starts the
                // load.
                ad.OnAdFullScreenContentFailed += showError => { interstitialAd = null; ShowFailed(AdType.Interstitial); };
                FetchReady();
            });
        }

        private void LoadVideoReward(Network_Placement placement)
        {
            RewardedAd.Load(Constants.GetAdmobAdUnitIdByPlacement(placement), new AdRequest(), (ad, error) =>
            {
                if (error != null)
                {
                    Debug.Log("AdMob: rewarded video not loaded: " + error.GetMessage());
                    FetchFailed(AdType.Video);
                    // Tells listeners this placement has no video ready.
                    VideoRewardStateChanged(placement, false);
                    return;
                }
                rewardedAd = ad;
                ad.OnAdFullScreenContentClosed += () =>
                {
                    rewardedAd = null;
                    AdClosed();
                    // If the reward callback never ran, closing counts as not completed.
                    if (rewardEarned)
                    {
                        VideoRewardCompleted();
                    }
                    else
                    {
                        VideoRewardNotCompleted();
                    }
                    LoadVideoReward(incentivizedPlacement);
                };
                ad.OnAdFullScreenContentFailed += showError => { rewardedAd = null; ShowFailed(AdType.Video); };
                VideoRewardStateChanged(placement, true);
                FetchReady();
            });
        }
    }
}
