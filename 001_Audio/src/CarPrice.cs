using System;
using System.Collections.Generic;

/// <summary>
/// Serializable so Unity can store unlock data on assets; the getters answer from the economy
/// row's requirements, 0 where the row has none of that kind.
/// </summary>
[Serializable]
public class CarPrice
{
	public int GetCurrencyToUnlock()
	{
		return GetRequirementValue(RequirementType.currency);
	}

	public int GetMetersToUnlock()
	{
		return GetRequirementValue(RequirementType.distance);
	}

	public int GetDistanceToUnlock()
	{
		return GetRequirementValue(RequirementType.distance);
	}

	public int GetBluePrintsToUnlock()
	{
		return GetRequirementValue(RequirementType.blueprints);
	}

	private int GetRequirementValue(RequirementType requirementType)
	{
		foreach (Requirement[] requirementSet in requirements)
		{
			foreach (Requirement requirement in requirementSet)
			{
				if (requirement != null && requirement.requirementType == requirementType)
				{
					return requirement.valueToFinish;
				}
			}
		}
		return 0;
	}

	public CarPriceType type;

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
	/// Each list entry is an array of requirements, one way to unlock the car.
	/// </summary>
	public List<Requirement[]> requirements;
}
