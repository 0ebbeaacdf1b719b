using UnityEngine;

/// <summary>
/// Show and Hide only pass through to Panel.
/// </summary>
public class Topbar : Panel
{
    /// <summary>
    /// The top bar's back arrow does what the back key does.
    /// </summary>
    public void Back()
    {
        BackButton.Instance.ExecuteBackButtonAction();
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
