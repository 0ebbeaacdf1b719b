using System;

/// <summary>
/// Serializable so Unity can edit bundles in the inspector.
/// </summary>
[Serializable]
public class CarBundle
{
	public BundleID bundleID;

	public CarID[] cars;

	/// <summary>
	/// Price for the whole bundle, not per car.
	/// </summary>
	public int unlockPrice;

	public bool GetCarBundleOwned()
	{
		return false;
	}
}
