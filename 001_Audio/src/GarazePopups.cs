using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The garage popups: while the mission choice is open, the back key presses the back button of
/// the car panel's buy bar.
/// </summary>
public class GarazePopups : Singleton<GarazePopups>
{
	public enum GarazeState
	{
		None,
		ChooseMission
	}

	[Serializable]
	public class BuyProgressBar
	{
		public Button backButton;
	}

	[Serializable]
	public class PanelCarInfor
	{
		public BuyProgressBar buyProgressBar;
	}

	public GarazeState currentPopup;

	public PanelCarInfor panelCarInfor;

	/// <summary>
	/// The back action that opens the car list; set while the car list can be reached.
	/// </summary>
	public Action GoToCars;

	public bool isfirstGoToCars;
}
