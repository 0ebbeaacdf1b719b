using ManagerAudio = Audio.ManagerAudio;
using UnityEngine;

/// <summary>
/// Starts the music and ambient events that sit on the same object.
/// </summary>
public class SceneBehaviourDemo : MonoBehaviour
{
    private void Start()
    {
        music = GetComponent<ManagerAudio.Music_AudioEvent>();
        ambient = GetComponent<ManagerAudio.Ambient_AudioEvent>();
        music.PlayMusic();
        ambient.PlayAmbient();
    }
    private ManagerAudio.Music_AudioEvent music;
    private ManagerAudio.Ambient_AudioEvent ambient;
}
