/*
 * Runs the action-phase topbar. Show hooks language, unit-system and currency events on the
 * default player's profile and hides the distance and currency displays; OnDisable unhooks those
 * events. The handlers rewrite the distance label in the profile's units and the currency label.
 * ShowPanelChallenge swaps the counters for a challenge panel filled with the stored champion name
 * and the target points of one fixed challenge.
 */
using System;
using System.Text;
using BrireVio.Events;
using BrireVio.Utils;
using UnityEngine;
using UnityEngine.UI;

public class UITopbarAP : Topbar
{
	public Text lbScreenTitle;

	public Text lbDistance;

	public Text lbCurrency;

	private StringBuilder strDistance = new StringBuilder();

	public Text lbTopInfo_challenge;

	public Text lbBottomInfo_challenge;

	public GameObject panelChallenge;

	public GameObject panelCounters;

	private PlayerInfo_DAO playerPersistentData;

	/// <summary>
	/// Read anew on each use, so hooks, unhooks and handlers all go through whatever record the
	/// manager returns at that moment.
	/// </summary>
	private PlayerInfo_DAO Profile => ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData;

	public override void Show(bool doInputTransition = true)
	{
		LocalizationManager.OnLocalized += this.OnLocalized;
		Profile.UnitSystemChanged += this.OnUnitsSystemChanged;
		Profile.TotalCurrencyChanged += this.OnCurrencyUpdated;

		// Both displays are hidden on every show; the handlers keep writing their text while they
		// are off.
		lbDistance.gameObject.SetActive(false);
		lbCurrency.transform.parent.gameObject.SetActive(false);
		lbCurrency.enabled = false;

		base.Show(doInputTransition);
	}

	public void ShowPanelChallenge()
	{
		this.panelChallenge.SetActive(true);
		this.panelCounters.SetActive(false);
		this.FillInfo(ChallengeID.BrandNew);
	}

	private void FillInfo(ChallengeID challengeID)
	{
		// Champion names are kept in PlayerPrefs under the challenge's name key; a missing key
		// gives an empty string, which is shown as None.
		string champion = PlayerPrefs.GetString("Champion_" + ManagerChallengeData.Instance.GetChallengeByID(challengeID).challengeNameKey);
		this.lbTopInfo_challenge.text = "Challenge champion: " + ((champion != "") ? champion : "None");
		this.lbBottomInfo_challenge.text = "POINTS NEEDED: " + ManagerData.instance.challengeQuery.GetChallenge(challengeID).target.ToString();
	}

	public override void Hide()
	{
		Subscriptions.Custom<bool>.Unsubscribe("Champion info", new Action<bool>(TopbarHelper.GetChampionInfo));
		base.Hide();
	}

	private void OnDisable()
	{
		LocalizationManager.OnLocalized -= this.OnLocalized;
		Profile.UnitSystemChanged -= this.OnUnitsSystemChanged;
		Profile.TotalCurrencyChanged -= this.OnCurrencyUpdated;
	}

	private void OnUnitsSystemChanged(BrireVio.Utils.UnitSystem unitSystem)
	{
		// The distance this game records: the metres the player has driven.
		this.UpdateMetersText(Profile.totalMetersDriven);
	}

	/// <summary>
	/// Distance in the player's units, kilometres or miles, three decimals.
	/// </summary>
	private void UpdateMetersText(double meters)
	{
		// The metres are cast to float before conversion and formatted with F3, so a converted 1.5
		// is shown as 1.500 followed by the unit text.
		UnitSystem units = Profile.units;
		this.strDistance.Clear();
		this.strDistance.Append(Conversor.FromMettersTotUnit(units, (float)meters).ToString("F3"));
		this.strDistance.Append(" ");
		this.strDistance.Append(Conversor.GetDistanceUnitBySystem(units));
		this.lbDistance.text = this.strDistance.ToString();
	}

	/// <summary>
	/// A new language writes the bar's texts again.
	/// </summary>
	private void OnLocalized()
	{
		// The current units are passed only to fit the handler's signature; the distance is read
		// again from the profile.
		this.OnUnitsSystemChanged(Profile.units);
		this.OnCurrencyUpdated(Profile.totalCurrency);
	}

	private void OnCurrencyUpdated(int currency)
	{
		this.lbCurrency.text = currency.ToString();
	}

	public void GoToStore()
	{
		ScreenHandler.instance.GoToStore();
		ManagerAnalytics.Instance.FireIAPClicked("TOPBAR_COIN_CLICK", Panel.actualPanel.ToString());
	}

	public void FireGiftClickedAP()
	{
		ManagerAnalytics.Instance.FireGiftClicked(Gift_Placement.top_bar_action_phase);
	}
}
