using ManagerAudio = Audio.ManagerAudio;
using UnityEngine;
using UnityEngine.UI;

public class UIStoreSuccess : Popup
{
    public Text lbAmount;
    public GameObject moneySprite;
    public ManagerAudio.UI_AudioEvent audioFX;

    public void Show(StoreItems item)
    {
    }

    public void Show(int amount)
    {
    }
}
