using System;
using UnityEngine;

/// <summary>
/// Pairs a bundle with the sprite used to show it.
/// </summary>
[Serializable]
public class BundlesInfo
{
	public BundleID bundleID;

	/// <summary>
	/// The car a list item of the bundle screen shows.
	/// </summary>
	public CarID carID;

	public CarBundle carBundle;

	public Sprite sprite;

	public void GetCarBundle()
	{
		this.carBundle = ManagerData.Instance.bundleQuery.GetCarBundle(this.bundleID);
	}

	public bool GetCarBundleOwned()
	{
		return this.carBundle != null && this.carBundle.GetCarBundleOwned();
	}
}
