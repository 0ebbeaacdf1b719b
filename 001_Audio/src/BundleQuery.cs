/*
 * Parses economy bundle rows into CarBundle objects and finds bundles by id.
 */
using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class BundleQuery
{
	public CarBundle[] carBundles;

	public BundleQuery(CarBundlesIF[] carBundlesIF)
	{
		// Enum.Parse throws on unknown names, and null or empty item slots are skipped, so a
		// bundle holds zero to three cars.
		carBundles = carBundlesIF.Select((CarBundlesIF carBundleIF) => new CarBundle
		{
			bundleID = (BundleID)Enum.Parse(typeof(BundleID), carBundleIF.bundle_id),
			cars = (from item in new string[] { carBundleIF.item_1, carBundleIF.item_2, carBundleIF.item_3 }
				where !string.IsNullOrEmpty(item)
				select (CarID)Enum.Parse(typeof(CarID), item)).ToArray(),
			unlockPrice = carBundleIF.unlock_pack_price
		}).ToArray();
	}

	/// <summary>
	/// Returns the first bundle with that id, or null when none matches.
	/// </summary>
	public CarBundle GetCarBundle(BundleID _bundleID)
	{
		if (carBundles.Any((CarBundle x) => x.bundleID == _bundleID))
		{
			return carBundles.First((CarBundle x) => x.bundleID == _bundleID);
		}
		return null;
	}
}
