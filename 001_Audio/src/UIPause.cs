using System.Linq;
using BrireVio.Menu.UI;
using BrireVio.Utils;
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

	/// <summary>
	/// The scene's screen handler, with the HUD, the store and the bundle screen.
	/// </summary>
	private GameScreenHandler Screens => (GameScreenHandler)ScreenHandler.instance;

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
		ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData.UnitSystemChanged -= this.OnUnitSystemChanged;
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
			Hide();
			Screens.hud.Show();
			ActionPhaseLogic.Instance.ResumePause();
		#endif
	}

	public void GoToStore()
	{
		#if ELRALIO
		#elif UNITY_ANDROID
			//Go to store screen
			GetComponent<AudioSource>().Play();
			Hide();
			Screens.GoToStore();
		#endif
	}

	public void GoToPhotoMode()
	{
		//Go to photo mode screen, back to pause on the back key
		GetComponent<AudioSource>().Play();
		Hide();
		Screens.photoMode.Show();
		BackButton.Instance.AddActionAndCheck(BackFromPhotoMode);
	}


	public void GoToMainmenu()
	{
		//Go to main menu screen
		GetComponent<AudioSource>().Play();
		ManagerScenes.Instance.LoadSingleScene(Scenes.LV_01Main);
	}

	public void GoToBundle(BundleID bundleID)
	{
		#if ELRALIO
		#elif UNITY_ANDROID
			//Go to bundle screen, on the bundle's first car
			GetComponent<AudioSource>().Play();
			Hide();
			Screens.bundleScreen.Show();
			Screens.bundleScreen.SetCurrentCar(ManagerBundlesData.Instance.GetBundleInfo(bundleID).carBundle.cars[0]);
		#endif
	}

	void BackFromBundle()
	{
		#if ELRALIO
		#elif UNITY_ANDROID
			//Go back to pause screen
			GetComponent<AudioSource>().Play();
			Screens.bundleScreen.Hide();
			Show();
		#endif
	}

	void BackFromPhotoMode()
	{
		//Go back to pause screen
		GetComponent<AudioSource>().Play();
		Screens.photoMode.Hide();
		Show();
	}

	void BackFromStore()
	{
		#if ELRALIO
		#elif UNITY_ANDROID
			//Go back to pause screen
			GetComponent<AudioSource>().Play();
			Screens.store.Hide();
			Show();
		#endif
	}

	public void GoToActionPhase()
	{
		#if ELRALIO
		#elif UNITY_ANDROID
		ActionPhaseLogic.Instance.SetChallengeMode(ChallengeType.none);
		ManagerScenes.Instance.LoadActionPhase();
		#endif
	}



	public void ResetChallenge()
	{
		//Clear the track
		ChallengeType challengeType = ActionPhaseLogic.Instance.GetChallengeType();
		ActionPhaseLogic.Instance.SetChallengeMode(ChallengeType.none);
		ActionPhaseLogic.Instance.SetChallengeMode(challengeType);
	}

	public void CheckRemoveAdsOffer()
	{
		#if ELRALIO
		#elif UNITY_ANDROID
		if (roamMode.activeSelf && !ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData.hasRemoveAds)
		{
			UIOfferRemoveAds offer = Screens.removeAdsOffer;
			offer.hud.SetActive(true);
			offer.gotoImmediately = false;
			offer.isPoster = false;
		}
		#endif
	}
}
