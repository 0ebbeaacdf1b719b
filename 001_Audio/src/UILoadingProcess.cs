using UnityEngine;
using ManagerAudio = Audio.ManagerAudio;
using TMPro;

/// <summary>
/// Show does not call the base version, so the panel's own show logic does not run from here.
/// </summary>
public class UILoadingProcess : Panel
{
    public override void Show(bool doInputTransition = true)
    {
    }

    public override void Hide()
    {
        base.Hide();
    }
}
