using UnityEngine;

/// <summary>
/// Hut tied to purchase events through OnPurchaseDone.
/// </summary>
public class UIGetCreditsHut : MonoBehaviour
{
    public GameObject starterpackParent;
    public GameObject lbGetCredits;

    /// <summary>
    /// Enable and disable bodies are empty, so nothing subscribes or unsubscribes here.
    /// </summary>
    public void OnEnable()
    {
        
    }
    void OnDisable()
    {
        
    }
    /// <summary>
    /// Event called when an item has been purchased
    /// </summary>
    public void OnPurchaseDone(StoreItems item, bool currentPurchase)
    {
        
    }
}
