using UnityEngine;
using EVP;

/// <summary>
/// UI button component; ChangeCarClick is public so it can be wired to a button click event.
/// </summary>
[Il2CppDummyDll.TokenAttribute(Token = "0x200011B")]
public class ChangeCarButton : MonoBehaviour
{
	[Il2CppDummyDll.TokenAttribute(Token = "0x6000706")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x8A2B20", Offset = "0x8A2B20", VA = "0x8A2B20")]
	private void Start()
	{

	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000707")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x8A2B24", Offset = "0x8A2B24", VA = "0x8A2B24")]
	private void Update()
	{

	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000708")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x8A2B28", Offset = "0x8A2B28", VA = "0x8A2B28")]
	public void ChangeCarClick()
	{
		// The car comes back as a change of car: the selected car is spawned again in its place.
		ManagerScenes.Instance.spawnPoint.cameFrom = CarSpawnPointType.ChangeCar;
		ActionPhaseLogic.Instance.SpawnPlayerSecureSelectedCar();
	}
}
