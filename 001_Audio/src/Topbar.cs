using UnityEngine;

/// <summary>
/// Show and Hide only pass through to Panel.
/// </summary>
public class Topbar : Panel
{
    public void Back()
    {
    }
    
    public override void Show(bool doInputTransition = true)
    {
        base.Show(doInputTransition);
    }

    public override void Hide()
    {
        base.Hide();
    }
}
