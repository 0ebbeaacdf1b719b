/// <summary>
/// Holds where the car reappears when it comes back from the paint garage: ManagerScenes' spawn
/// point, which then overrides the default one.
/// </summary>
public class CarSpawnPoint_DataBase
{
	private readonly ManagerScenes managerScenes;

	public CarSpawnPoint_DataBase(ManagerScenes managerScenes)
	{
		this.managerScenes = managerScenes;
	}

	public void ChangeCarSpawnPoint(CarSpawnPoint spawnPoint)
	{
		this.managerScenes.spawnPoint = spawnPoint;
		this.managerScenes.overrideSpawnPoint = true;
	}
}
