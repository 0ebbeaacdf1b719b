/*
 * Hands out a random paint material for a traffic car type through a static instance that Awake
 * registers.
 */
using System;
using UnityEngine;

public class TrafficCarPaintsPool : MonoBehaviour
{
	private void Awake()
	{
		TrafficCarPaintsPool.Instance = this;
	}

	public Material GetRandomTrafficCarPaint(TrafficCarType car)
	{
		// Starts empty, so types other than berlina and ban, and empty palettes, return null.
		Material[] palette = new Material[0];
		if (car == TrafficCarType.berlina)
		{
			palette = this.berlinaCarMaterials;
		}
		else if (car == TrafficCarType.ban)
		{
			palette = this.banCarMaterials;
		}
		if (palette.Length == 0)
		{
			return null;
		}
		return palette[UnityEngine.Random.Range(0, palette.Length)];
	}

	public Material[] berlinaCarMaterials;

	public Material[] banCarMaterials;

	public Material[] suvCarMaterials;

	public Material[] pickupCarMaterials;

	public Material[] truckCarMaterials;

	public Material[] busCarMaterials;

	public Material[] poolOfMaterialsForTrafficVehicles;

	/// <summary>
	/// Holds whichever pool ran Awake last.
	/// </summary>
	public static TrafficCarPaintsPool Instance;
}
