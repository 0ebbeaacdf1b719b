using System;
using System.Text;
using BrireVio.Events;
using BrireVio.Utils;
using Stores;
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

	public override void Show(bool doInputTransition = true)
	{
		// Subscribing on every Show while unsubscribing only in OnDisable can register a handler
		// more than once if Show repeats.
		Subscriptions.LanguageChanged.Subscribe(new Action(this.OnLocalized));
		Subscriptions.UnitSystemUpdated.Subscribe(new Action<BrireVio.Utils.UnitSystem>(this.OnUnitsSystemChanged));
		Subscriptions.CurrencyUpdated.Subscribe(new Action<int>(this.OnCurrencyUpdated));

		// Distance and currency are hidden on show; the handlers below still write their text.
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
		// The champion name is stored in PlayerPrefs under "Champion_" plus the challenge name; an
		// empty value shows "None".
		string @string = PlayerPrefs.GetString("Champion_" + DataBase.GetChallengeInfo(challengeID).name);
		this.lbTopInfo_challenge.text = "Challenge champion: " + ((@string != "") ? @string : "None");
		this.lbBottomInfo_challenge.text = "POINTS NEEDED: " + DataBase.GetChallenge(challengeID).baseScore.ToString();
	}

	public override void Hide()
	{
		Subscriptions.Custom<bool>.Unsubscribe("Champion info", new Action<bool>(TopbarHelper.GetChampionInfo));
		base.Hide();
	}

	private void OnDisable()
	{
		Subscriptions.LanguageChanged.Unsubscribe(new Action(this.OnLocalized));
		Subscriptions.UnitSystemUpdated.Unsubscribe(new Action<BrireVio.Utils.UnitSystem>(this.OnUnitsSystemChanged));
		Subscriptions.CurrencyUpdated.Unsubscribe(new Action<int>(this.OnCurrencyUpdated));
	}

	private void OnUnitsSystemChanged(BrireVio.Utils.UnitSystem unitSystem)
	{
		// Longest flight for the selected car and gym, scaled by that gym's distance factor.
		double machineUnitsMeters = PlayerPersistentData.GetLongestFlight(Stores.DataBase.GetSelectedCarID(), Stores.DataBase.GetSelectedGymID()) * (double)DataBase.GetGym(Stores.DataBase.GetSelectedGymID()).scaleDistance;
		this.UpdateMetersText(machineUnitsMeters);
	}

	private void OnCurrencyUpdated(int currency)
	{
		this.lbCurrency.text = currency.ToString();
	}

	public void GoToStore()
	{
		Actions.Store();
		AnalyticsManager.FireEvent(AnalyticsIDs.TOPBAR_COIN_CLICK.GetName(), new EventParam("SOURCE_SCREEN", Panel.actualPanel.ToString()));
	}

	public void FireGiftClickedAP()
	{
		AnalyticsManager.FireEvent(AnalyticsIDs.TOPBAR_GIFT_CLICK.GetName(), new EventParam("SOURCE_SCREEN", Panel.actualPanel.ToString()));
	}
}
