/*
 * Sends the player's car into a paint garage scene and records where the car should come back out.
 * The trigger path and LoadPaintGarage do the same work: they store this garage's id and the
 * return spawn pose in the car's status. They also fill a CarSpawnPoint from the scene entry whose
 * Associated_scene equals mapSector and hand it to the spawn point database. Finally they ask the
 * dynamic map holder to load mapSector. The trigger path skips the first player entry and acts
 * only when an autopilot is found that is not set to play automatically.
 */
using UnityEngine;

public class AIM_ExteriorPaintGarage_SceneTrigger : MonoBehaviour
{
	private void Start()
	{
		// LoadPaintGarage and the trigger handler write into this object, so both rely on Start
		// having created it.
		this.carSpawnPointData = new CarSpawnPoint();
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			AIM_CarAutopilot looked = Looker.CharacterMovement.LookAutopilot;
			// A null autopilot, or one set to play automatically, skips entry handling entirely.
			if (looked != null && !looked.playAutomatically)
			{
				// numEnter goes from 0 to 1 on the first entry, which then returns; every later
				// entry proceeds, so only the first pass into the trigger is ignored.
				if (this.numEnter == 0)
				{
					this.numEnter++;
					return;
				}
				// The entering object must carry a ReferencesGatherer; its car status receives the
				// garage id and the return spawn pose as its previous location.
				this._carStatusObject = other.gameObject.GetComponent<ReferencesGatherer>().carControllerCarStatus.CarStatus;
				this._carStatusObject.ChangeIDPaintGarageGatred((int)this.id);
				this._carStatusObject.ChangePreviousLocation(this.mapSector, this.returnSpawnPoint.position, this.returnSpawnPoint.rotation);
				DynamicMapReferenceHolder dynamicMapReference = ReferencesGatherer.GetInstance().singletonHolder.dynamicMapReference;
				if (dynamicMapReference != null)
				{
					// Here the scene load is requested before the spawn point is stored, while
					// LoadPaintGarage stores the spawn point first.
					dynamicMapReference.StaticLoadScene((int)this.mapSector);
				}
				else
				{
					Debug.LogError("DynamicMapReferenceHolder not found , could not load scene " + this.mapSector.ToString());
				}
				int i = 0;
				int count = ReferencesGatherer.GetInstance().listedScenesDatabase.sceneDatabase.Count;
				// Every entry is scanned without a break, so if several entries share mapSector
				// the last one's Path and Id win. If none match, carSpawnPointData keeps whatever
				// it held before.
				while (i < count)
				{
					if (ReferencesGatherer.GetInstance().listedScenesDatabase.sceneDatabase[i].Associated_scene == this.mapSector)
					{
						this.carSpawnPointData.scenePath = ReferencesGatherer.GetInstance().listedScenesDatabase.sceneDatabase[i].Path;
						this.carSpawnPointData.scene_id = ReferencesGatherer.GetInstance().listedScenesDatabase.sceneDatabase[i].Id;
						this.carSpawnPointData.sceneName = this.mapSector.ToString();
						this.carSpawnPointData.globalPosition = this.returnSpawnPoint.position;
						this.carSpawnPointData.globalRotation = this.returnSpawnPoint.rotation;
					}
					i++;
				}
				if (this.carSpawnPointData != null)
				{
					CarSpawnPoint_DataBase carSpawnPoint_DataBase = ReferencesGatherer.GetInstance().carSpawnPoint_DataBase;
					if (carSpawnPoint_DataBase != null)
					{
						carSpawnPoint_DataBase.ChangeCarSpawnPoint(this.carSpawnPointData);
					}
				}
			}
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			AIM_CarAutopilot looked = Looker.CharacterMovement.LookAutopilot;
			// Exit handles the opposite case, an autopilot set to play automatically, and only
			// writes the garage id without loading a scene or changing the spawn point.
			if (looked != null && looked.playAutomatically)
			{
				this._carStatusObject = other.gameObject.GetComponent<ReferencesGatherer>().carControllerCarStatus.CarStatus;
				this._carStatusObject.ChangeIDPaintGarageGatred((int)this.id);
			}
		}
	}

	/// <summary>
	/// Can be called without the trigger and without the first-entry skip. It takes the car from
	/// ReferencesGatherer's carController instead of from a colliding object.
	/// </summary>
	public void LoadPaintGarage()
	{
		int i = 0;
		int count = ReferencesGatherer.GetInstance().listedScenesDatabase.sceneDatabase.Count;
		while (i < count)
		{
			if (ReferencesGatherer.GetInstance().listedScenesDatabase.sceneDatabase[i].Associated_scene == this.mapSector)
			{
				this.carSpawnPointData.scenePath = ReferencesGatherer.GetInstance().listedScenesDatabase.sceneDatabase[i].Path;
				this.carSpawnPointData.scene_id = ReferencesGatherer.GetInstance().listedScenesDatabase.sceneDatabase[i].Id;
				this.carSpawnPointData.sceneName = this.mapSector.ToString();
				this.carSpawnPointData.globalPosition = this.returnSpawnPoint.position;
				this.carSpawnPointData.globalRotation = this.returnSpawnPoint.rotation;
			}
			i++;
		}
		if (this.carSpawnPointData != null)
		{
			CarSpawnPoint_DataBase carSpawnPoint_DataBase = ReferencesGatherer.GetInstance().carSpawnPoint_DataBase;
			if (carSpawnPoint_DataBase != null)
			{
				carSpawnPoint_DataBase.ChangeCarSpawnPoint(this.carSpawnPointData);
			}
		}
		this._carStatusObject = ReferencesGatherer.GetInstance().carController.gameObject.GetComponent<ReferencesGatherer>().carControllerCarStatus.CarStatus;
		this._carStatusObject.ChangeIDPaintGarageGatred((int)this.id);
		DynamicMapReferenceHolder dynamicMapReference = ReferencesGatherer.GetInstance().singletonHolder.dynamicMapReference;
		if (dynamicMapReference != null)
		{
			dynamicMapReference.StaticLoadScene((int)this.mapSector);
		}
		else
		{
			Debug.LogError("DynamicMapReferenceHolder not found , could not load scene " + this.mapSector.ToString());
		}
	}

	/// <summary>
	/// Stored as an int in the car status; no_assigned is 0, the value the garage door code treats
	/// as no garage stored.
	/// </summary>
	public AIM_ExteriorPaintGarage_SceneTrigger.Garage_ID id;

	public Transform returnSpawnPoint;

	public Scenes mapSector;

	private CarSpawnPoint carSpawnPointData;

	private CarStatus _carStatusObject;

	private int numEnter;

	public enum Garage_ID
	{
		no_assigned,
		city_0,
		city_1,
		airport_0,
		airport_1,
		offroad_0
	}
}
