using UnityEngine;

/// <summary>
/// Store button for the starter pack; both overrides only forward to the base class, so behaviour
/// matches any other store button.
/// </summary>
public class StarterPackButton : StoreItemButton
{
    public Starterpack_Placement placement;
    protected override void OnEnable()
    {
        base.OnEnable();
    }

    public override void ClickAction()
    {
        base.ClickAction();
    }
}
