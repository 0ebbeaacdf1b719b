using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class BundleQuery
{
	public CarBundle[] carBundles;

	public CarBundle GetCarBundle(BundleID _bundleID)
	{
		if (carBundles.Any((CarBundle x) => x.bundleID == _bundleID))
		{
			return carBundles.First((CarBundle x) => x.bundleID == _bundleID);
		}
		return null;
	}
}
