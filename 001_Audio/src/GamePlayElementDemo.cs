using ManagerAudio = Audio.ManagerAudio;
using UnityEngine;

/// <summary>
/// Plays the gameplay audio event that sits on the same object.
/// </summary>
public class GamePlayElementDemo : MonoBehaviour
{
    private void OnEnable()
    {
        FX_AudioEvent = GetComponent<ManagerAudio.GameplayFX_AudioEvent>();
    }

    public void PlayAudio()
    {
        FX_AudioEvent.ReproduceGameplayFXSoundEffect();
    }

    private ManagerAudio.GameplayFX_AudioEvent FX_AudioEvent;
}
