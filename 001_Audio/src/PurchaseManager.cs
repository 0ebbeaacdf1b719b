using System;
using BrireVio.Billing;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells the catalogue's in-app items through the store: registers them, keeps the store's data on
/// each, buys, grants, restores, and raises the purchase events the screens listen to.
/// </summary>
public class PurchaseManager : Singleton<PurchaseManager>, IStoreListener
{
	/// <summary>
	/// An item was bought and granted; the flag is false when a restore gave it back.
	/// </summary>
	public Action<StoreItems, bool> PurchaseSuccessfull;

	public Action<PurchaseFailureReason> PurchaseFailed;

	/// <summary>
	/// Raised with the restore's answer (false when nothing was restored).
	/// </summary>
	public Action<bool> RestorePurchaseFailed;

	private IStoreController controller;
	private IExtensionProvider extensions;
	private IAPStoreItem purchasingItem;
	private Placements_Purchase purchasePlacement;
	private bool restoring;

	public override void Awake()
	{
		base.Awake();
		if (instance != this)
		{
			return;
		}
		ConfigurationBuilder builder = ConfigurationBuilder.Instance();
		foreach (IAPStoreItem item in ManagerData.Instance.storeQuery.GetIAPStoreItem())
		{
			builder.AddProduct(item.GetProductId(), item.productType);
		}
		UnityPurchasing.Initialize(this, builder);
	}

	/// <summary>
	/// Each item keeps the store's data on its product (none while the store gives none).
	/// </summary>
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		this.controller = controller;
		this.extensions = extensions;
		foreach (IAPStoreItem item in ManagerData.Instance.storeQuery.GetIAPStoreItem())
		{
			item.internetData = controller.products.WithID(item.GetProductId()).metadata;
		}
	}

	public void BuyProduct(IAPStoreItem item, Placements_Purchase placement)
	{
		purchasingItem = item;
		purchasePlacement = placement;
		ManagerAnalytics.Instance.FireIAPClicked(item.item.ToString(), placement.ToString());
		if (controller == null)
		{
			OnPurchaseFailed(null, PurchaseFailureReason.PurchasingUnavailable);
			return;
		}
		controller.InitiatePurchase(item.GetProductId());
	}

	/// <summary>
	/// Grants the paid item, reports the revenue with the receipt's payload and announces it.
	/// </summary>
	public void ProcessPurchase(Product product)
	{
		IAPStoreItem item = Array.Find(ManagerData.Instance.storeQuery.GetIAPStoreItem(), x => x.GetProductId() == product.id);
		item.PurchaseSuccessfullCallback();
		CustomParserReceipt receipt = new CustomParserReceipt { payloadParsed = new CustomParserReceipt.PayloadReceipt() };
		receipt.ParseReceipt(product.receipt);
		ProductMetadata metadata = item.internetData;
		ManagerAnalytics.Instance.FireRevenue(metadata != null ? metadata.isoCurrencyCode : null, item.GetProductId(), metadata != null ? (double)metadata.localizedPrice : 0.0,
			receipt.payloadParsed.json, receipt.payloadParsed.signature);
		PurchaseSuccessfull?.Invoke(item.item, !restoring);
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		ManagerAnalytics.Instance.FirePurchaseError(failureReason, purchasePlacement, purchasingItem.item, true);
		PurchaseFailed?.Invoke(failureReason);
	}

	/// <summary>
	/// Asks the store for the paid non-consumables again.
	/// </summary>
	public void RestorePurchases()
	{
		if (extensions == null)
		{
			RestorePurchaseFailed?.Invoke(false);
			return;
		}
		restoring = true;
		extensions.RestoreTransactions(result =>
		{
			restoring = false;
			RestorePurchaseFailed?.Invoke(result);
		});
	}
}
