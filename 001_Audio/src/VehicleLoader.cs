/*
 * Makes sure a player car exists after this scene starts, spawning one from Resources if none is
 * registered, and sets the controller's player mode for a normal or a challenge scene. It then
 * unloads the scene named by sceneName. The check runs 0.3 seconds after Start.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class VehicleLoader : MonoBehaviour
{
	private void Start()
	{
		base.StartCoroutine(this.CheckIfVehicleIsPresent());
	}

	private IEnumerator CheckIfVehicleIsPresent()
	{
		yield return new WaitForSeconds(0.3f);
		if (ReferencesGatherer.GetInstance().carController == null)
		{
			GameObject carPrefab = Resources.Load("Prefab/Common/CarPrefab/AIM_Car") as GameObject;
			GameObject carClone = UnityEngine.Object.Instantiate<GameObject>(carPrefab, this.vehicleSpawnPoint.position, this.vehicleSpawnPoint.rotation);
			yield return null;
			// After the one-frame wait, carController is read from ReferencesGatherer, so the
			// spawned car has to have registered itself there by then; the car stays inactive
			// while its mode is set.
			carClone.name = "AIM_Car";
			carClone.SetActive(false);
			if (this.challengeScene)
			{
				ReferencesGatherer.GetInstance().carController.PlayerOffroadChallenge();
			}
			else
			{
				ReferencesGatherer.GetInstance().carController.Player();
			}
			carClone.SetActive(true);
			yield return new WaitForEndOfFrame();
			// The Driving state is sent only after three end-of-frame waits following
			// reactivation.
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
			ReferencesGatherer.GetInstance().eventsCommunicator.ChangeCarStatus(AIM_Enums.CarState.Driving);
		}
		else
		{
			if (this.challengeScene)
			{
				ReferencesGatherer.GetInstance().carController.PlayerOffroadChallenge();
				// In a challenge scene with an existing car the coroutine ends here, so sceneName
				// is not unloaded on that path.
				yield break;
			}
			ReferencesGatherer.GetInstance().carController.Player();
		}
		SceneManager.UnloadSceneAsync(this.sceneName);
		yield break;
	}

	public string sceneName;

	public bool challengeScene;

	public Transform vehicleSpawnPoint;
}
