/*
 * Opens and closes a garage door when the player drives through it, showing or hiding the interior
 * and sending the car back to a stored location when the door opens. The car status is fetched
 * once in Start and read on each entry to decide whether to open. If a garage id is stored, it
 * must match the id of the scene trigger reached through this object's
 * AIM_HideGarageInteriorTrigger. If no id is stored, the map scene tag must be one of five listed
 * values. OpenDoor clears the stored id and, when a last location exists, loads that location's
 * scene.
 */
using ManagerAudio = Audio.ManagerAudio;
using UnityEngine;

public class AIM_ExteriorPaintPGarage_Door : MonoBehaviour
{
	private void Awake()
	{
	}

	private void Start()
	{
		// Relies on carController being set when this object starts, and keeps the same status
		// object for its whole lifetime.
		this._carStatusObject = ReferencesGatherer.GetInstance().carController.gameObject.GetComponent<ReferencesGatherer>().carControllerCarStatus.CarStatus;
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			AIM_CarAutopilot looked = Looker.CharacterMovement.LookAutopilot;
			if (looked != null && !looked.playAutomatically)
			{
				int idpaintGarageGatred = this._carStatusObject.IDPaintGarageGatred;
				// A nonzero id means a paint garage was entered.
				if (idpaintGarageGatred != 0)
				{
					// Opens only when sceneSelected is not 1 and the ids match; either way the
					// method returns, so the tag checks below are skipped.
					if (1 != this._carStatusObject.LastLocation.sceneSelected && idpaintGarageGatred == (int)base.GetComponent<AIM_HideGarageInteriorTrigger>().exteriorDoorBehaviour.GetComponent<AIM_ExteriorPaintGarage_SceneTrigger>().id)
					{
						this.OpenDoor();
					}
					return;
				}
				else if (this._carStatusObject.MapSceneTag != "offroad")
				{
					if (this._carStatusObject.MapSceneTag != "city")
					{
						if (this._carStatusObject.MapSceneTag != "airport")
						{
							if (this._carStatusObject.MapSceneTag != "Special_Airport_Hangar")
							{
								if (this._carStatusObject.MapSceneTag != "special")
								{
									return;
								}
							}
						}
					}
				}
				// A missing LastLocation still opens the door, and OpenDoor then stops before
				// reloading any scene.
				if (this._carStatusObject.LastLocation == null)
				{
					this.OpenDoor();
					return;
				}
				if (1 != this._carStatusObject.LastLocation.sceneSelected)
				{
					this.OpenDoor();
				}
			}
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			AIM_CarAutopilot looked = Looker.CharacterMovement.LookAutopilot;
			if (looked != null && !looked.playAutomatically)
			{
				this.CloseDoor();
			}
		}
	}

	public void OpenDoor()
	{
		this.doorAudioFX.ReproduceGameplayFXSoundEffect();
		this.ShowGarageInterior(true);
		if (this.garageDoorAnimation != null)
		{
			this.garageDoorAnimation.SetBool("open", true);
		}
		// The id is cleared before the reload, so the next entry takes the tag-based path.
		this._carStatusObject.ChangeIDPaintGarageGatred(0);
		if (this._carStatusObject.LastLocation == null)
		{
			return;
		}
		// Stores LastLocation again as the previous location, then loads its scene; the enum field
		// is cast to Scenes and to int for these calls.
		this._carStatusObject.ChangePreviousLocation((Scenes)this._carStatusObject.LastLocation.SceneSelectedEnum, this._carStatusObject.LastLocation.LocationPosition, this._carStatusObject.LastLocation.LocationRotation);
		DynamicMapReferenceHolder dynamicMapReference = ReferencesGatherer.GetInstance().singletonHolder.dynamicMapReference;
		if (dynamicMapReference != null)
		{
			dynamicMapReference.StaticLoadScene((int)this._carStatusObject.LastLocation.SceneSelectedEnum);
			return;
		}
		Debug.LogError("DynamicMapReferenceHolder not found , could not load scene " + ((Scenes)this._carStatusObject.LastLocation.SceneSelectedEnum).ToString());
	}

	public void CloseDoor()
	{
		this.doorAudioFX.ReproduceGameplayFXSoundEffect();
		this.ShowGarageInterior(false);
		if (this.garageDoorAnimation != null)
		{
			this.garageDoorAnimation.SetBool("open", false);
		}
	}

	/// <summary>
	/// Loops over every material of every listed renderer; an empty interiorRenderers array makes
	/// this do nothing.
	/// </summary>
	public void ShowGarageInterior(bool show_hide)
	{
		int i = 0;
		int rendererCount = this.interiorRenderers.Length;
		while (i < rendererCount)
		{
			int j = 0;
			int materialCount = this.interiorRenderers[i].materials.Length;
			while (j < materialCount)
			{
				// Shown culls back faces as usual; hidden culls the front faces, which face the
				// viewer. Reading materials creates per-renderer material instances.
				this.interiorRenderers[i].materials[j].SetFloat("_CullMode", show_hide ? 2f : 1f);
				j++;
			}
			i++;
		}
	}

	public MeshRenderer[] interiorRenderers;

	public Animator garageDoorAnimation;

	private CarStatus _carStatusObject;

	public ManagerAudio.GameplayFX_AudioEvent doorAudioFX;
}
