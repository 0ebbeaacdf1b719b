using UnityEngine;
using UnityEngine.UI;

public class CustomToggle : MonoBehaviour
{
    public Image image_On;
    public Image image_Off;
    [HideInInspector]
    public bool isActive;

    public void Start()
    {
    }

    public void Initialize()
    {
    }

    public void Toggle()
    {
    }

    public void ToggleOn()
    {
    }

    public void ToggleOff()
    {
    }
}
