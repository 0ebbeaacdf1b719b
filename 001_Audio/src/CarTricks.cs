/// <summary>
/// Base trick tracker; subclasses override UpdateTrick to accumulate per-step progress.
/// </summary>
public class CarTricks
{
	private void OnPreSaveStage()
	{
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
