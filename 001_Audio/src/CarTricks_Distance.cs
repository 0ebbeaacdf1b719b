/// <summary>
/// Tracks distance driven as a trick; its fields set save and speed thresholds.
/// </summary>
public class CarTricks_Distance : CarTricks
{
	public override void UpdateTrick(float deltaTime)
	{
	}

	public override void ForceUpdateTrick()
	{
	}

	public float distanceSaveThreshold;

	public float velocityThreshold;

	/// <summary>
	/// Increment and its limit are private and set by no shown code, so they stay 0.
	/// </summary>
	private float distanceIncrement;

	private float distanceIncrementLimit;

	private float currentSpeed;
}
