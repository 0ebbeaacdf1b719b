using UnityEngine;
using ManagerAudio = Audio.ManagerAudio;
using TMPro;

/// <summary>
/// The loading panel, shown and hidden as any panel.
/// </summary>
public class UILoadingProcess : Panel
{
    public override void Show(bool doInputTransition = true)
    {
        base.Show(doInputTransition);
    }

    public override void Hide()
    {
        base.Hide();
    }
}
