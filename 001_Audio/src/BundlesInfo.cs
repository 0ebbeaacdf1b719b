using System;
using UnityEngine;

/// <summary>
/// Pairs a bundle with the sprite used to show it.
/// </summary>
[Serializable]
public class BundlesInfo
{
	public BundleID bundleID;

	public CarBundle carBundle;

	public Sprite sprite;

	public void GetCarBundle()
	{
	}

	public bool GetCarBundleOwned()
	{
		return false;
	}
}
