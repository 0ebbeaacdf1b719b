using BrireVio.Settings;
using UnityEngine;

public class UIControlsHut : MonoBehaviour
{
    /// <summary>
    /// Controls this hut can select among, assigned in the inspector.
    /// </summary>
    public UIControl[] controls;
    void Awake()
    {

    }
    //Selects the passed control
    public void SelectControl(ControlType control)
    {
        
    }
}
