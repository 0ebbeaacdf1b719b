using UnityEngine;

public class PaintTrafficCar : MonoBehaviour
{
	public Renderer[] carRenderer;
	public Material selectedMaterial;

	private AIMInputGetTrafficAILow vehicle;
	private TrafficCarPaintsPool paintsPool;

	void Start()
	{
		if (carRenderer == null || carRenderer.Length == 0)
		{
			carRenderer = this.GetComponentsInChildren<Renderer>();
		}

		vehicle = GetComponent<AIMInputGetTrafficAILow>();
		paintsPool = TrafficCarPaintsPool.Instance;
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{
	}

	/* 
		Applies materials to the traffic vehicle. It checks every material, depending on the Renderer
		*/
	void Initialice()
	{
		foreach (Renderer rend in carRenderer)
		{
			// Only materials named traffic_paint are repainted, with Unity's instance suffix
			// removed before comparing.
			if (rend.material.name.Replace(" (Instance)", "") == "traffic_paint")
			{
				// Select one random paint
				selectedMaterial = paintsPool.poolOfMaterialsForTrafficVehicles[Random.Range(0, paintsPool.poolOfMaterialsForTrafficVehicles.Length)];

				// Apply the new paint to the material
				rend.material = selectedMaterial;
			}
		}
	}

	/* 
	This method can be called directly from this component
	*/
	public void ApplyPaintToTrafficCar()
	{
		if (carRenderer != null)
		{
			Initialice();
		}
	}
}
