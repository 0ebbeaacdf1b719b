/*
 * Lets the player pick a control type: picking saves it, raises ControlsChangedEvent, and fades in
 * the matching controls while the others fade out.
 */
using UnityEngine;

public class UIControlsHut : MonoBehaviour
{
    public UIControl[] controls;
    void Awake()
    {
        // Awake shows the saved type instantly, without fading.
        ControlType saved = ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData.controlType;
        foreach (UIControl uiControl in controls)
            uiControl.InstantFade(uiControl.control == saved);
    }
    //Selects the passed control
    public void SelectControl(ControlType control)
    {
        ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData.controlType = control;
        ControlsManager.ControlsChangedEvent?.Invoke();
        foreach (UIControl uiControl in controls)
            uiControl.FadeImage(uiControl.control == control);
    }
}
