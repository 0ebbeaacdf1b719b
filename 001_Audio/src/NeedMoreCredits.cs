/*
 * A popup offering a credits pack. Opening it records the current panel and top bar and hides the
 * bar, and closing it restores both. The buy button does one of three things: it sends the player
 * to the store when the pack's price is high, buys the pack directly when purchases are allowed,
 * or opens the store. A purchase callback closes the popup once that pack is bought.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class NeedMoreCredits : Popup 
{
	IAPStoreItem storeItem;

	public Text lbTitle;
	public Text lbPrice;
	public Text lbCurrency;

	Panel lastOpenedPanel;
	Panel lastTopBar;

	/// <summary>
	/// Captures the active panel and top bar so Hide can bring them back; the top bar stays hidden
	/// while the popup shows.
	/// </summary>
	public void Show(int amount, bool doInputTransition = true)
	{
		gameObject.SetActive(true);

		lastOpenedPanel = ScreenHandler.instance.currentActivePanel;
		lastTopBar = ScreenHandler.instance.currentTopbarPanel;

		if(lastTopBar != null)
		{
			lastTopBar.Hide();
		}
		base.Show(doInputTransition);
	}

	public override void Hide()
	{
		if (lastTopBar != null)
		{
			// The bar's object is reactivated before its Hide and Show calls run on it.
			lastTopBar.gameObject.SetActive(true);
			lastTopBar.Hide();
			lastTopBar.Show();
		}

		// Unsubscribing here and in OnDisable stops a later purchase from reaching a closed popup.
		PurchaseManager.Instance.PurchaseSuccessfull -= OnPurchaseDone;

		if (lastOpenedPanel != null)
			lastOpenedPanel.Show();

		base.Hide();
	}

	void OnDisable()
	{
		PurchaseManager.Instance.PurchaseSuccessfull -= OnPurchaseDone;
	}

	public void GetCreditsButton()
	{
		storeItem = ManagerData.Instance.storeQuery.GetIAPStoreItem(StoreItems.lmt_Pack_500);
		// The store's price in its own currency; none is known while the store gives no data.
		ProductMetadata storeProductItemData = storeItem.internetData;

		// When in-app purchase is on in the back office, a known price above 99.99 in the store's
		// currency sends the player to the store instead; for example, 149.99 goes to the store
		// and 4.99 goes on to buy.
		if (BackOfficeManager.EnableInAppPurchase && storeProductItemData != null && storeProductItemData.localizedPrice > 99.99m)
        {
            _GoToStore();
            return;
        }
		
		ConfigurationData config = ConfigurationManager.instance.configurationData;
		bool enableButtons = config.EnableIAP && config.EnableSellCurrency && Game.EnableMicrotransaction;

		if(enableButtons)
		{
			// Removing before adding keeps one subscription however often the button is pressed;
			// removing an absent handler does nothing.
			PurchaseManager.Instance.PurchaseSuccessfull -= OnPurchaseDone;
			PurchaseManager.Instance.PurchaseSuccessfull += OnPurchaseDone;
            storeItem.DoPurchase(Placements_Purchase.recomended_purchase);
        }
        else if(config.EnableAds && !Game.IsPromotionalRelease)
        {
            ScreenHandler.instance.store.Show();
            ScreenHandler.instance.store.ShowBeQuickPanel();
        }
	}

	void OnPurchaseDone(StoreItems storeItem, bool currentPurchase)
	{
		// Purchases of other items leave the popup open.
		if(storeItem != StoreItems.lmt_Pack_500)
		{
			return;
		}

		Hide();
	}

	/// <summary>
	/// Goes to the store and closes this popup.
	/// </summary>
	public void StoreButton()
	{
		ScreenHandler.instance.store.Show();
        Hide();
	}

    private void _GoToStore()
	{
		ConfigurationData config = ConfigurationManager.instance.configurationData;

		// With ads on outside a promotional release, the store opens on its starter offer and this
		// popup stays open; otherwise the popup closes, which restores the earlier panels.
		if(config.EnableAds && !Game.IsPromotionalRelease)
		{
			//Activar el botón Back from Starter Pack
			BackOfficeManager.EnableInAppPurchase = true;
		}
		ScreenHandler.instance.store.Show();

		if(config.EnableAds && !Game.IsPromotionalRelease)
		{
			ScreenHandler.instance.store.ShowStarterOffer();
		}
		else
		{
			Hide();
            ScreenHandler.instance.store.lastOpenedPanel = lastTopBar;
            ScreenHandler.instance.store.lastOpenedPanel = lastOpenedPanel;
		}
	}

	public void BackFromStore()
	{
		ScreenHandler.instance.store.Show();
	}

	void BackFromStarterPack()
	{
		gameObject.SetActive(true);

		Canvas.ForceUpdateCanvases();

		if(lastTopBar != null)
		{
			lastTopBar.Hide();
		}
	}
}
