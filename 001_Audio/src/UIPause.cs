using System.Linq;
using BrireVio.Procedural;
using BrireVio.Settings;
using BrireVio.Side_Quest.Procedural;
using BrireVio.Side_Quest.Utils;
using BrireVio.Utils;
using SimpleJSON;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class UIPause : Panel
{
	public UIUnlockHut toUnlockHut;
	public UISnapScrollAutoPage scrollBundles;
	public UISnapScrollAutoPage scrollMoreGames;
	public GameObject roamMode;
	public GameObject challengeMode;
	
	private ManagerPlayerData managerPlayerData;

	/// <inheritdoc />
	public override void Show(bool doInputTransition = true)
	{
		base.Show(doInputTransition);
	}

	void ShowChallengePause()
	{

	}
	/// <inheritdoc />
	public override void Hide()
	{
		base.Hide();
	}

	void OnDisable()
	{

		//Remove the event from the units manager
		ManagerUnits.GetInstance().onUnitSystemChanged -= this.OnUnitSystemChanged;
	}
	/// <summary>
	/// Called when the player has changed the unit system, update the panel assets
	/// </summary>
	/// <param name="unitSystem"></param>
	void OnUnitSystemChanged(UnitSystem unitSystem)
	{

	}
	public void GoToGame()
	{
		#if ELRALIO
		#elif UNITY_ANDROID
			//Go to game screen
			SettingsManagerOLDSellerix.GetInstance().GoTo("AIM.ScreenChanger.PauseToGame");
		#endif
	}

	public void GoToStore()
	{
		#if ELRALIO
		#elif UNITY_ANDROID
			//Go to store screen
			GetComponent<AudioSource>().Play();
			SettingsManagerOLDSellerix.GetInstance().SetTimeScaleSource(TimeScaleSource.Store);
			SettingsManagerOLDSellerix.GetInstance().GoTo("AIM.ScreenChanger.PauseToStore");
		#endif
	}

	public void GoToPhotoMode()
	{
	}


	public void GoToMainmenu()
	{
		//Go to main menu screen
		SettingsManagerOLDSellerix.GetInstance().GoTo("AIM.ScreenChanger.PauseToMenu");
	}

	public void GoToBundle(BundleID bundleID)
	{
	}

	void BackFromBundle()
	{
		#if ELRALIO
		#elif UNITY_ANDROID
			//Go back to pause screen
			GetComponent<AudioSource>().Play();
			SettingsManagerOLDSellerix.GetInstance().SetTimeScaleSource(TimeScaleSource.Pause);
			SettingsManagerOLDSellerix.GetInstance().GoTo("AIM.ScreenChanger.BundleToPause");
		#endif
	}

	void BackFromPhotoMode()
	{
	}

	void BackFromStore()
	{
		#if ELRALIO
		#elif UNITY_ANDROID
			//Go back to pause screen
			GetComponent<AudioSource>().Play();
			SettingsManagerOLDSellerix.GetInstance().SetTimeScaleSource(TimeScaleSource.Pause);
			SettingsManagerOLDSellerix.GetInstance().GoTo("AIM.ScreenChanger.StoreToPause");
		#endif
	}

	public void GoToActionPhase()
	{
		#if ELRALIO
		#elif UNITY_ANDROID
		ManagerSideQuests.GetInstance().SetChallengeDestination(new JSONArray());
		SettingsManagerOLDSellerix.GetInstance().GoTo("AIM.ScreenChanger.PauseToActionPhase");
		#endif
	}



	public void ResetChallenge()
	{
		//Clear the track
		ManagerSideQuests.GetInstance().SetChallengeDestination(new JSONArray());
		ManagerSideQuests.GetInstance().Reset();
		ManagerSideQuests.GetInstance().InitSideQuests();
	}

	public void CheckRemoveAdsOffer()
	{
		#if ELRALIO
		#elif UNITY_ANDROID
		if (roamMode.activeSelf && !MonetizationConfiguration.GetInstance().AreAdsDisabled())
		{
			UIOfferRemoveAds offer = (UIOfferRemoveAds) UIManager.GetInstance().GetPanel(PanelType.OfferRemoveAds);
			offer.hud.SetActive(true);
			offer.gotoImmediately = false;
			offer.isPoster = false;
		}
		#endif
	}
}
