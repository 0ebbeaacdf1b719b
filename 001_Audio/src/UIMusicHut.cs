using UnityEngine;
using UnityEngine.UI;
using BrireVio.Utils;
using BrireVio.Settings;

/// <summary>
/// Music hut driven by the slMusic slider.
/// </summary>
public class UIMusicHut : MonoBehaviour
{
    public Slider slMusic;

    void Awake()
    {
        
    }

    /// <summary>
    /// Slider callback; its body is empty.
    /// </summary>
    public void OnValueChanged()
    {
        
    }
}
