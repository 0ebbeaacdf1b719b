/// <summary>
/// Base trick tracker; subclasses override UpdateTrick to accumulate per-step progress.
/// </summary>
public class CarTricks
{
	/// <summary>
	/// A trick of this car; what it holds joins the profile before each save.
	/// </summary>
	public CarTricks(CarStatus_ActionPhase carStatus)
	{
		_carStatus = carStatus;
		managerSaveGame = ManagerSaveGame.Instance;
		managerSaveGame.PreSaveStage += OnPreSaveStage;
	}

	private void OnPreSaveStage()
	{
		ForceUpdateTrick();
	}

	public virtual void UpdateTrick(float deltaTime)
	{
	}

	public virtual void ForceUpdateTrick()
	{
	}

	protected CarStatus_ActionPhase _carStatus;

	private ManagerSaveGame managerSaveGame;
}
