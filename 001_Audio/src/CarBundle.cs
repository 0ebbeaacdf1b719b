using System;
using System.Linq;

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

	/// <summary>
	/// Owned when every car of the bundle is unlocked.
	/// </summary>
	public bool GetCarBundleOwned()
	{
		return this.cars.All((CarID car) => ManagerSaveGame.Instance.IsCarUnlocked(car));
	}
}
