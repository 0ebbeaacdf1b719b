/// <summary>
/// Features a device can have switched on in MachineDB.
/// </summary>
public enum DBFeatures
{
	first_tutorial_variation
}
