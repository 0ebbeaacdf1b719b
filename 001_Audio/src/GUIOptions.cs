/*
 * Shows a two-row on-screen panel with the spawner's current and desired vehicle counts. The
 * current count is sampled once per second, while the desired count is read on every GUI pass.
 */
using UnityEngine;

public class GUIOptions : MonoBehaviour
{
	public TSTrafficSpawner spawner;
	private float totalCars;

	void Start () {
		// The method is resolved by name string, so renaming UpdateCarCount stops the sampling.
		// The panel shows 0 until the first sample after one second.
		InvokeRepeating ("UpdateCarCount", 1f, 1f);
	}

	void UpdateCarCount () {
		totalCars = spawner.currentVehicleCount;
	}

	void OnGUI()
	{
		GUILayout.BeginArea (new Rect (10, 80, 150, 50));
		GUILayout.BeginVertical ();
		GUILayout.BeginHorizontal ();
		GUILayout.Label("Current Cars:");
		GUILayout.FlexibleSpace ();
		GUILayout.Label("Target Cars:");
		GUILayout.FlexibleSpace ();
		GUILayout.EndHorizontal ();
		GUILayout.BeginHorizontal ();
		GUILayout.Label(totalCars.ToString());
		GUILayout.FlexibleSpace ();
		GUILayout.Label(spawner.desiredVehicleCount.ToString());
		GUILayout.FlexibleSpace ();
		GUILayout.EndHorizontal ();
		GUILayout.EndVertical ();
		GUILayout.EndArea ();
	}
}
