/// <summary>
/// Driving settings kept for the car controller across scenes.
/// </summary>
public static class CarController_Persistent
{
	public static ControlType CONTROL_TYPE;
}
