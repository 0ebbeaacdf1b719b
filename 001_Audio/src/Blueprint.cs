using UnityEngine;

/// <summary>
/// Collectible blueprint picked up by a trigger hit.
/// </summary>
public class Blueprint : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
	}

	public void ItemPicked()
	{
	}

	public BlueprintID blueprint;

	private BlueprintInfo blueprintInfo;

	private Audio.ManagerAudio.GameplayFX_AudioEvent fx_sound;
}
