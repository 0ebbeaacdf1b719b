/// <summary>
/// Tracks distance driven as a trick; its fields set save and speed thresholds.
/// </summary>
public class CarTricks_Distance : CarTricks
{
	public CarTricks_Distance(CarStatus_ActionPhase carStatus) : base(carStatus)
	{
	}

	public override void UpdateTrick(float deltaTime)
	{
		currentSpeed = _carStatus.CarRigidbody.velocity.magnitude;
		if (currentSpeed > velocityThreshold)
		{
			distanceIncrement += currentSpeed * deltaTime;
			if (distanceIncrement >= distanceSaveThreshold)
			{
				ForceUpdateTrick();
			}
		}
	}

	/// <summary>
	/// The distance driven since the last time joins the profile's total.
	/// </summary>
	public override void ForceUpdateTrick()
	{
		if (distanceIncrement > 0f)
		{
			ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData.totalMetersDriven += distanceIncrement;
			distanceIncrement = 0f;
		}
	}

	public float distanceSaveThreshold;

	public float velocityThreshold;

	/// <summary>
	/// distanceIncrement holds the metres not yet in the profile; the limit is set by no shown
	/// code, so it stays 0.
	/// </summary>
	private float distanceIncrement;

	private float distanceIncrementLimit;

	private float currentSpeed;
}
