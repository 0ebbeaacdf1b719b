using UnityEngine;

/// <summary>
/// Hut tied to purchase events through OnPurchaseDone.
/// </summary>
public class UIGetCreditsHut : MonoBehaviour
{
    public GameObject starterpackParent;
    public GameObject lbGetCredits;

    /// <summary>
    /// Follows the purchases while enabled.
    /// </summary>
    public void OnEnable()
    {
        PurchaseManager.Instance.PurchaseSuccessfull += OnPurchaseDone;
        UpdateHut();
    }
    void OnDisable()
    {
        PurchaseManager.Instance.PurchaseSuccessfull -= OnPurchaseDone;
    }
    /// <summary>
    /// Event called when an item has been purchased
    /// </summary>
    public void OnPurchaseDone(StoreItems item, bool currentPurchase)
    {
        UpdateHut();
    }

    /// <summary>
    /// The starter pack offer while the pack is unbought, the get-credits label after.
    /// </summary>
    private void UpdateHut()
    {
        bool consumed = ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData.starterPackConsumed;
        starterpackParent.SetActive(!consumed);
        lbGetCredits.SetActive(consumed);
    }
}
