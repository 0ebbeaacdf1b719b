using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Asks the store to restore the purchases.
/// </summary>
public class RestorePurchasesButton : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        PurchaseManager.Instance.RestorePurchases();
    }
}
