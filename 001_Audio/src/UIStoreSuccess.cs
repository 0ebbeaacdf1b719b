using ManagerAudio = Audio.ManagerAudio;
using UnityEngine;
using UnityEngine.UI;

public class UIStoreSuccess : Popup
{
    public Text lbAmount;
    public GameObject moneySprite;
    public ManagerAudio.UI_AudioEvent audioFX;

    /// <summary>
    /// Shows the reward amount of the item's store entry.
    /// </summary>
    public void Show(StoreItems item)
    {
        Show(ManagerData.Instance.storeQuery.GetIAPStoreItem(item).GetRewardAmount());
    }

    /// <summary>
    /// The amount won, with the money sign when it is credits.
    /// </summary>
    public void Show(int amount)
    {
        lbAmount.text = amount.ToString();
        // The sprite shows only for a positive amount; zero or less hides it.
        moneySprite.SetActive(amount > 0);
        // The sound plays before the popup opens.
        audioFX.ReproduceUISoundEffect();
        base.Show();
    }
}
