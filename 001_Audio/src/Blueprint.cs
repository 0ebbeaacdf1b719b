using UnityEngine;

/// <summary>
/// Collectible blueprint picked up by a trigger hit.
/// </summary>
public class Blueprint : MonoBehaviour
{
	/// <summary>
	/// A blueprint the player owns already is not shown.
	/// </summary>
	private void Start()
	{
		blueprintInfo = ManagerBlueprint.Instance.GetBlueprintInfoByID(blueprint);
		fx_sound = GetComponent<Audio.ManagerAudio.GameplayFX_AudioEvent>();
		if (blueprintInfo.persistentData.owned)
		{
			gameObject.SetActive(false);
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			ItemPicked();
		}
	}

	/// <summary>
	/// The blueprint becomes owned, its sound plays, the new blueprint is announced and it hides.
	/// </summary>
	public void ItemPicked()
	{
		blueprintInfo.persistentData.owned = true;
		fx_sound.ReproduceGameplayFXSoundEffect();
		ManagerBlueprint.Instance.LaunchNewBlueprintEvent(blueprint);
		gameObject.SetActive(false);
	}

	public BlueprintID blueprint;

	private BlueprintInfo blueprintInfo;

	private Audio.ManagerAudio.GameplayFX_AudioEvent fx_sound;
}
