using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Two-image toggle: isActive decides which image is enabled, and every setter re-runs Initialize
/// to keep them in step.
/// </summary>
public class CustomToggle : MonoBehaviour
{
    public Image image_On;
    public Image image_Off;
    /// <summary>
    /// Hidden from the inspector, so it starts false unless code sets it before Start.
    /// </summary>
    [HideInInspector]
    public bool isActive;

    public void Start()
    {
        Initialize();
    }

    /// <summary>
    /// Shows the on image while active, the off image otherwise.
    /// </summary>
    public void Initialize()
    {
        image_On.enabled = isActive;
        image_Off.enabled = !isActive;
    }

    public void Toggle()
    {
        isActive = !isActive;
        Initialize();
    }

    public void ToggleOn()
    {
        isActive = true;
        Initialize();
    }

    public void ToggleOff()
    {
        isActive = false;
        Initialize();
    }
}
