using UnityEngine;
using UnityEngine.UI;

public class StoreItemButton : MonoBehaviour
{
    private UIStore store;
    private StoreItem storeItem;
    public StoreItems kindItem;
    public Text lbPrice;
    public Placements_Purchase purchasePlacement;
    protected virtual void Start()
    {

    }

    /// <summary>
    /// Re-runs setup on every enable, so the button refreshes each time the store page becomes
    /// visible, not only once.
    /// </summary>
    protected virtual void OnEnable()
    {
        SetupElement();
    }
    protected virtual void OnDisable()
    {
    }
    public virtual void OnPurchaseDone(StoreItems item, bool currentPurchase)
    {
    }
    /// <summary>
    /// Setup goes straight to the in-app-ready step; subclasses that override OnInappReady get it
    /// on every enable.
    /// </summary>
    protected virtual void SetupElement()
    {
        OnInappReady();
    }

    protected virtual void UpdateIAPPrice()
    {
    }

    protected virtual void OnInappReady()
    {
    }

    protected virtual void UpdateElement()
    {
    }

    /// <summary>
    /// Empty here; subclasses that override it should still call the base version, as the starter
    /// pack button does.
    /// </summary>
    public virtual void ClickAction()
    {
    }
}
