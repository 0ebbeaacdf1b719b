using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reference hub of the garage triggers. One sits on the player car, where carControllerCarStatus
/// reaches the car's state; the others it reaches are found in the loaded scenes.
/// </summary>
public class ReferencesGatherer : MonoBehaviour
{
	/// <summary>
	/// The first gatherer found, or a new one when no scene holds any.
	/// </summary>
	public static ReferencesGatherer GetInstance()
	{
		if (ReferencesGatherer.instance == null)
		{
			ReferencesGatherer.instance = UnityEngine.Object.FindObjectOfType<ReferencesGatherer>();
			if (ReferencesGatherer.instance == null)
			{
				ReferencesGatherer.instance = new GameObject("ReferencesGatherer").AddComponent<ReferencesGatherer>();
			}
		}
		return ReferencesGatherer.instance;
	}

	/// <summary>
	/// The CarStatus of the car tagged "Player"; null when there is no such car.
	/// </summary>
	public CarStatus carController
	{
		get
		{
			GameObject car = GameObject.FindWithTag("Player");
			return (car != null) ? car.GetComponent<CarStatus>() : null;
		}
	}

	public ReferencesGatherer.CarStatusReference carControllerCarStatus
	{
		get
		{
			return new ReferencesGatherer.CarStatusReference(base.GetComponent<CarStatus>());
		}
	}

	public ReferencesGatherer.SingletonHolder singletonHolder = new ReferencesGatherer.SingletonHolder();

	public ReferencesGatherer.ListedScenesDatabase listedScenesDatabase = new ReferencesGatherer.ListedScenesDatabase();

	/// <summary>
	/// The spawn-point store of the loaded scenes; null when none holds one.
	/// </summary>
	public CarSpawnPoint_DataBase carSpawnPoint_DataBase
	{
		get
		{
			return UnityEngine.Object.FindObjectOfType<CarSpawnPoint_DataBase>();
		}
	}

	private static ReferencesGatherer instance;

	public class CarStatusReference
	{
		public CarStatusReference(CarStatus carStatus)
		{
			this.CarStatus = carStatus;
		}

		public CarStatus CarStatus { get; private set; }
	}

	public class SingletonHolder
	{
		/// <summary>
		/// The scene loader of the loaded scenes; null when none holds one.
		/// </summary>
		public DynamicMapReferenceHolder dynamicMapReference
		{
			get
			{
				return UnityEngine.Object.FindObjectOfType<DynamicMapReferenceHolder>();
			}
		}
	}

	/// <summary>
	/// One entry per Scenes value: scenes are loaded by their name, and Id is the value's number.
	/// </summary>
	public class ListedScenesDatabase
	{
		public ListedScenesDatabase()
		{
			foreach (Scenes scene in Enum.GetValues(typeof(Scenes)))
			{
				this.sceneDatabase.Add(new ReferencesGatherer.SceneEntry
				{
					Associated_scene = scene,
					Path = scene.ToString(),
					Id = (int)scene
				});
			}
		}

		public List<ReferencesGatherer.SceneEntry> sceneDatabase = new List<ReferencesGatherer.SceneEntry>();
	}

	public class SceneEntry
	{
		public Scenes Associated_scene;

		public string Path;

		public int Id;
	}
}
