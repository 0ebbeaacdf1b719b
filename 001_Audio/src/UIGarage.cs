using System;
using UnityEngine;

/// <summary>
/// The garage menu: its car panel and the order the cars are shown in.
/// </summary>
public class UIGarage : MonoBehaviour
{
	/// <summary>
	/// Raised with each of the garage's panels when it is shown (true) or hidden (false).
	/// </summary>
	public Action<Panel, bool> OnPanelTransitionFinished;

	public UIGarageCarsPanel panelCars;

	public static int sortMode;

	public static CarID sortCarID;

	/// <summary>
	/// Sets the order of the car list (mode) and the car it is sorted on.
	/// </summary>
	public static void CustomSort(int mode, CarID carID)
	{
		sortMode = mode;
		sortCarID = carID;
	}

	private void OnEnable()
	{
		Panel.PanelShowed += this.PanelTransition;
	}

	private void OnDisable()
	{
		Panel.PanelShowed -= this.PanelTransition;
	}

	private void PanelTransition(Panel panel, bool showed)
	{
		if (panel == this.panelCars && this.OnPanelTransitionFinished != null)
		{
			this.OnPanelTransitionFinished(panel, showed);
		}
	}
}
