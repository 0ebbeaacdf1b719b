/*
 * Holds the bundle list and fills each entry's CarBundle at Awake. It sells a bundle by taking its
 * price and then unlocking its cars.
 */
using System;
using System.Collections.Generic;

public class ManagerBundlesData : Singleton<ManagerBundlesData>
{
	public List<BundlesInfo> bunldesInfoList;

	public override void Awake()
	{
		base.Awake();
		for (int i = 0; i < this.bunldesInfoList.Count; i++)
		{
			this.bunldesInfoList[i].GetCarBundle();
		}
	}

	public BundlesInfo GetBundleInfo(BundleID bundleID)
	{
		return this.bunldesInfoList.Find((BundlesInfo x) => x.bundleID == bundleID);
	}

	public bool PurchaseBundle(BundleID bunldeToPurchase)
	{
		BundlesInfo bundleInfo = this.GetBundleInfo(bunldeToPurchase);
		// An owned bundle is refused, as ManagerCarInfo.PurchaseCar refuses an unlocked car.
		if (bundleInfo == null || bundleInfo.carBundle == null || bundleInfo.GetCarBundleOwned())
		{
			return false;
		}
		PlayerInfo playerInfo = ManagerPlayerData.Instance.GetDefaultPlayerInfo();
		// A failed payment returns before any car is unlocked.
		if (!playerInfo.RemoveCurrency(bundleInfo.carBundle.unlockPrice))
		{
			return false;
		}
		for (int i = 0; i < bundleInfo.carBundle.cars.Length; i++)
		{
			// Cars that are already unlocked are skipped, while the full price has still been
			// taken.
			if (!ManagerSaveGame.Instance.IsCarUnlocked(bundleInfo.carBundle.cars[i]))
			{
				ManagerSaveGame.Instance.UnlockCar(bundleInfo.carBundle.cars[i]);
			}
		}
		// Listeners get the new currency quantity only after the cars are unlocked.
		Action<int> action = playerInfo.playerPersistentData.TotalCurrencyChanged;
		if (action != null)
		{
			action(playerInfo.playerPersistentData.data.currencyQuantity);
		}
		return true;
	}

	public int GetNumOfBundlesOwned()
	{
		// A bundle with no carBundle counts as not owned; a bundle whose cars were all unlocked
		// singly counts as owned.
		return this.bunldesInfoList.FindAll((BundlesInfo x) => x.GetCarBundleOwned()).Count;
	}
}
