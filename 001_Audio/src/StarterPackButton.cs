using UnityEngine;

/// <summary>
/// Store button for the starter pack; the pack keeps the place it was bought from.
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
        ManagerData.Instance.storeQuery.GetStarterPack().placement = placement;
        base.ClickAction();
    }
}
