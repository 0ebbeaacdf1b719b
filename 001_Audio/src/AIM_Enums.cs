/// <summary>
/// Enums of the car loader's design.
/// </summary>
public static class AIM_Enums
{
	/// <summary>
	/// The state a car is put in once it is loaded.
	/// </summary>
	public enum CarState
	{
		Driving
	}
}
