using UnityEngine;
using UnityEngine.UI;
using BrireVio.Utils;

/// <summary>
/// Music hut driven by the slMusic slider.
/// </summary>
public class UIMusicHut : MonoBehaviour
{
    public Slider slMusic;

    void Awake()
    {
        slMusic.value = ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData.musicVolume;
    }

    /// <summary>
    /// Slider callback: saves the volume, which raises MusicVolumeChange when it differs.
    /// </summary>
    public void OnValueChanged()
    {
        ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData.musicVolume = slMusic.value;
    }
}
