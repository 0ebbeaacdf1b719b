using System;
using UnityEngine;

public class TrafficCarPaintsPool : MonoBehaviour
{
	private void Awake()
	{
		TrafficCarPaintsPool.Instance = this;
	}

	/// <summary>
	/// Only BERLINA and BAN have palettes here. Other types, or an empty palette, return null,
	/// which callers must handle.
	/// </summary>
	public Material GetRandomTrafficCarPaint(TrafficCarType car)
	{
		Material[] array = new Material[0];
		if (car == TrafficCarType.berlina)
		{
			array = this.berlinaCarMaterials;
		}
		else if (car == TrafficCarType.ban)
		{
			array = this.banCarMaterials;
		}
		if (array.Length == 0)
		{
			return null;
		}
		return array[UnityEngine.Random.Range(0, array.Length)];
	}

	public Material[] berlinaCarMaterials;

	public Material[] banCarMaterials;

	public Material[] suvCarMaterials;

	public Material[] pickupCarMaterials;

	public Material[] truckCarMaterials;

	public Material[] busCarMaterials;

	public Material[] poolOfMaterialsForTrafficVehicles;

	public static TrafficCarPaintsPool Instance;
}
