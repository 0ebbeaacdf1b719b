using System;
using System.Collections.Generic;

/// <summary>
/// Serializable so Unity can store unlock data on assets; the getters return 0 as written.
/// </summary>
[Serializable]
public class CarPrice
{
	public int GetCurrencyToUnlock()
	{
		int result = default(int);
		return result;
	}

	public int GetMetersToUnlock()
	{
		int result = default(int);
		return result;
	}

	public int GetDistanceToUnlock()
	{
		int result = default(int);
		return result;
	}

	public int GetBluePrintsToUnlock()
	{
		int result = default(int);
		return result;
	}

	/// <summary>
	/// Car this price applies to.
	/// </summary>
	public CarID car_id;

	public ChallengeID[] challenge_list;

	public bool insideBundle;

	public BundleID bundleID;

	public bool isActive;

	public bool showInGarage;

	public bool setToOwned;

	public int garageOrder;

	/// <summary>
	/// Each list entry is an array of requirements; the getters do not read it.
	/// </summary>
	public List<Requirement[]> requirements;
}
