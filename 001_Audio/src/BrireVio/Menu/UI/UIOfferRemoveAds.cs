using UnityEngine;

namespace BrireVio.Menu.UI
{
	/// <summary>
	/// The remove-ads offer: its button on the HUD, shown at once or as a poster.
	/// </summary>
	public class UIOfferRemoveAds : MonoBehaviour
	{
		public GameObject hud;
		public bool gotoImmediately;
		public bool isPoster;
	}
}
