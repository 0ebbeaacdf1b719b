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
        PurchaseManager.Instance.PurchaseSuccessfull -= OnPurchaseDone;
    }
    /// <summary>
    /// A purchase of this button's item refreshes it.
    /// </summary>
    public virtual void OnPurchaseDone(StoreItems item, bool currentPurchase)
    {
        if (item == kindItem)
            UpdateElement();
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
        lbPrice.text = ((IAPStoreItem)storeItem).GetPrice();
    }

    /// <summary>
    /// Takes the catalogue's item of this kind, shows its price and follows its purchases.
    /// </summary>
    protected virtual void OnInappReady()
    {
        storeItem = ManagerData.Instance.storeQuery.GetIAPStoreItem(kindItem);
        PurchaseManager.Instance.PurchaseSuccessfull += OnPurchaseDone;
        UpdateIAPPrice();
    }

    protected virtual void UpdateElement()
    {
        UpdateIAPPrice();
    }

    /// <summary>
    /// Starts the item's purchase; subclasses that override it should still call the base version,
    /// as the starter pack button does.
    /// </summary>
    public virtual void ClickAction()
    {
        ((IAPStoreItem)storeItem).DoPurchase(purchasePlacement);
    }
}
