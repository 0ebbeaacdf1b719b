using BrireVio.Utils;

/// <summary>
/// The unlock-card rows' view of a requirement: its kind and the amount a car asks for.
/// </summary>
public static class RequirementTypeExtensions
{
	public static bool IsDistanceBased(this RequirementType requirement)
	{
		return requirement == RequirementType.distance || requirement == RequirementType.DistanceToAlt;
	}

	public static bool IsBlueprintsBased(this RequirementType requirement)
	{
		return requirement == RequirementType.blueprints || requirement == RequirementType.BlueprintsTournament;
	}

	/// <summary>
	/// The amount the car asks for: a distance in the player's units with three decimals and the
	/// unit ("20.000 KM"), or a number of blueprints.
	/// </summary>
	public static string ToLocalizedString3(this RequirementType requirement, CarInfo carInfo)
	{
		if (requirement.IsDistanceBased())
		{
			UnitSystem units = ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData.units;
			return Conversor.FromMettersTotUnit(units, carInfo.carPrice.GetDistanceToUnlock()).ToString("F3") + " " + Conversor.GetDistanceUnitBySystem(units);
		}
		if (requirement.IsBlueprintsBased())
		{
			return carInfo.carPrice.GetBluePrintsToUnlock().ToString();
		}
		return string.Empty;
	}
}
