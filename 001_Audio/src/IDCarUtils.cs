using BrireVio.Utils;

/// <summary>
/// Labels of the player's units and credits for the top bars.
/// </summary>
public static class IDCarUtils
{
	public const string currency = "Credits";

	private static UnitSystem units => ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData.units;

	/// <summary>
	/// The distance unit of the player's system, for distances not shown in kilometres.
	/// </summary>
	public static string metric => Conversor.GetDistanceUnitBySystem(units);

	/// <summary>
	/// True when distances are shown in kilometres (the metric system), false for miles.
	/// </summary>
	public static bool FEET()
	{
		return units == UnitSystem.Metric;
	}
}
