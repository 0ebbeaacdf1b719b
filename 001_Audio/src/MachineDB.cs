using System.Collections.Generic;

/// <summary>
/// The features switched on for this device.
/// </summary>
public static class MachineDB
{
	public static readonly HashSet<DBFeatures> enabledFeatures = new HashSet<DBFeatures>();

	public static bool FeatureIsEnabled(DBFeatures feature)
	{
		return enabledFeatures.Contains(feature);
	}
}
