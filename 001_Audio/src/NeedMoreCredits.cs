using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup offering a credit pack when the player cannot afford something; restores the previous
/// panel and top bar on close.
/// </summary>
public class NeedMoreCredits : Popup 
{
	IAPStoreItem storeItem;

	public Text lbTitle;
	public Text lbPrice;
	public Text lbCurrency;

	Panel lastOpenedPanel;
	Panel lastTopBar;

	/// <summary>
	/// The amount is not used by this method.
	/// </summary>
	public void Show(int amount, bool doInputTransition = true)
	{
		gameObject.SetActive(true);

		// Panel and top bar are captured before hiding the bar so Hide can bring both back.
		lastOpenedPanel = Game.instance.gameMenuManager.uiPanelController.LastOpenedPanel;
		lastTopBar = Game.instance.gameMenuManager.currentTopBar;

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
			// Activated before Hide then Show so the bar replays its show from a known state.
			lastTopBar.gameObject.SetActive(true);
			lastTopBar.Hide();
			lastTopBar.Show();
		}

		// Unsubscribed here and in OnDisable so a later purchase cannot close a popup that is
		// already gone.
		IAPController.StoreItemPurchaseComplete -= OnPurchaseDone;

		if (lastOpenedPanel != null)
			lastOpenedPanel.Show();

		base.Hide();
	}

	void OnDisable()
	{
		IAPController.StoreItemPurchaseComplete -= OnPurchaseDone;
	}

	public void GetCreditsButton()
	{
		storeItem = Catalogs.CurrencyCatalog.credit_Pack_500;
		IAPItemData storeProductItemData = IAPCatalog.productItemsList.Find(x => x.relatedStoreItem == storeItem.product.StoreItemToUse);

		// When in-app purchase is enabled, packs priced above 99.99 send the player to the store
		// offer instead of buying directly.
		if (BackOfficeManager.EnableInAppPurchase && storeProductItemData.Price > 99.99f)
        {
            _GoToStore();
            return;
        }
		
		ConfigurationData cData = ConfigurationManager.instance.configurationData;
		bool enableButtons = cData.EnableIAP && cData.EnableSellCurrency && Game.EnableMicrotransaction;

		if(enableButtons)
		{
			// Removing first keeps at most one subscription when the button is pressed repeatedly.
			IAPController.StoreItemPurchaseComplete -= OnPurchaseDone;
			IAPController.StoreItemPurchaseComplete += OnPurchaseDone;
            IAPController.Instance.BuyProduct(storeItem.product);           
        }
        else if(cData.EnableAds && !Game.IsPromotionalRelease)
        {
            UIPanelController.Instance.GoDirectlyToPanel<UIStoreQuametor>();
            ((UIStoreQuametor)UIPanelController.Instance.CurrentPanel).ShowBeQuickPanel();
        }
	}

	void OnPurchaseDone(StoreItems storeItem, bool currentPurchase)
	{
		// Only the matching pack closes the popup; other purchases leave it open.
		if(storeItem != StoreItems.lmt_Pack_500)
		{
			return;
		}

		Hide();
	}

	public void StoreButton()
	{
		UIPanelController.Instance.GoDirectlyToPanel<UIStorePanel>();
        UIPanelController.Instance.CurrentPanel.Hide();
	}

    private void _GoToStore()
	{
		ConfigurationData cConfig = ConfigurationManager.instance.configurationData;

		if(cConfig.EnableAds && !Game.IsPromotionalRelease)
		{
			//Activar el botón Back from Starter Pack
			BackOfficeManager.EnableInAppPurchase = true;
		}
		UIPanelController.Instance.GoDirectlyToPanel<UIStoreQuametor>();

		if(cConfig.EnableAds && !Game.IsPromotionalRelease)
		{
			((UIStoreQuametor)UIPanelController.Instance.CurrentPanel).ShowStarterOffer();
		}
		else
		{
			UIPanelController.Instance.CurrentPanel.Hide();
            // The second assignment overwrites the first, so lastOpenedPanel ends as the saved
            // panel.
            UIPanelController.Instance.CurrentPanel.lastOpenedPanel = lastTopBar;
            UIPanelController.Instance.CurrentPanel.lastOpenedPanel = lastOpenedPanel;
		}
	}

	public void BackFromStore()
	{
		UIPanelController.Instance.GoDirectlyToPanel<UIStoreQuametor>();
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
