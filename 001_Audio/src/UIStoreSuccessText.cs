using UnityEngine;
using UnityEngine.UI;

public class UIStoreSuccessText : Popup
{
    public Text lbAmount;

    public void Show(StoreItems item)
    {
    }

    public void Show(int amount)
    {
    }
}
