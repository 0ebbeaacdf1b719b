using System;
using Galdara.Ads;
using UnityEngine;

/// <summary>
/// Shows interstitials, rewarded videos and the banner through the ads service on the scene's
/// object; the service must be set before this singleton wakes.
/// </summary>
public class ManagerAds : Singleton<ManagerAds>
{
	/// <summary>
	/// A flag switched on before an interstitial with countdown is shown.
	/// </summary>
	public class FixToggle
	{
		public bool Value;
	}

	public AdsServiceAbstract adsService;

	public bool debugAds;

	public FixToggle newFixToggle = new FixToggle();

	public override void Awake()
	{
		base.Awake();
		if (instance != this)
		{
			return;
		}
		adsService.OnAdShowFailed += OnAdShowFailed;
		adsService.Init(debugAds);
	}

	private void OnDestroy()
	{
		if (adsService != null)
		{
			adsService.OnAdShowFailed -= OnAdShowFailed;
		}
	}

	public void ShowInterstitial(Network_Placement placement, Network_Analytic_Placement analyticPlacement, Action onClosed)
	{
		adsService.ShowInterstitial(placement, analyticPlacement, () =>
		{
			if (ManagerAnalytics.instance != null)
			{
				ManagerAnalytics.instance.FireInterstitial(analyticPlacement, "admob");
			}
			onClosed?.Invoke();
		});
	}

	public void ShowVideoReward(Network_Placement placement, Action onCompleted, Action onNotCompleted)
	{
		adsService.ShowVideoReward(placement, () => onCompleted?.Invoke(), () => onNotCompleted?.Invoke());
	}

	public void ShowBanner(Network_Placement placement)
	{
		adsService.ShowBanner(placement);
	}

	public void HideBanner()
	{
		adsService.HideBanner();
	}

	/// <summary>
	/// The in-game countdown interstitial, when the remote config has it switched on.
	/// </summary>
	public void ShowNewInterstitialAdWithCountdown()
	{
		if (RemoteConfig.instance.GetRemoteConfigAdsData().ecds_i_in_game_countdown)
		{
			ShowInterstitial(Network_Placement.internal_i_in_game_countdown, Network_Analytic_Placement.i_in_game_countdown, null);
		}
	}

	private void OnAdShowFailed(AdType adType)
	{
		Debug.Log("ManagerAds: " + adType + " not shown, none is loaded.");
	}
}
