using ManagerAudio = Audio.ManagerAudio;
using UnityEngine;

/// <summary>
/// Holds a gameplay audio event for the demo; both methods have empty bodies.
/// </summary>
public class GamePlayElementDemo : MonoBehaviour
{
    private void OnEnable()
    {
    }

    public void PlayAudio()
    {
    }

    private ManagerAudio.GameplayFX_AudioEvent FX_AudioEvent;
}
