/*
 * A popup showing a reward amount as text. The item overload looks the amount up and passes it to
 * the int overload.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStoreSuccessText : Popup
{
    public Text lbAmount;

    public void Show(StoreItems item)
    {
        Show(ManagerData.Instance.storeQuery.GetIAPStoreItem(item).GetRewardAmount());
    }

    public void Show(int amount)
    {
        lbAmount.text = amount.ToString();
        base.Show();
    }
}
