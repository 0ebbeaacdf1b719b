using UnityEngine;

/// <summary>
/// Holds where the car reappears when it comes back from the paint garage.
/// </summary>
public class CarSpawnPoint_DataBase : MonoBehaviour
{
	public void ChangeCarSpawnPoint(CarSpawnPoint spawnPoint)
	{
		this.carSpawnPoint = spawnPoint;
	}

	public CarSpawnPoint carSpawnPoint;
}
