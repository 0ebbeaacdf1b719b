using ManagerAudio = Audio.ManagerAudio;
using UnityEngine;

/// <summary>
/// Keeps a music and an ambient audio event; Start has an empty body.
/// </summary>
public class SceneBehaviourDemo : MonoBehaviour
{
    private void Start()
    {
    }
    private ManagerAudio.Music_AudioEvent music;
    private ManagerAudio.Ambient_AudioEvent ambient;
}
