using System;
using ManagerAudio = Audio.ManagerAudio;
using UnityEngine;
using UnityEngine.UI;

public class UIStoreSuccessStarterPack : Popup
{
    public Text lbAmount;
    public ManagerAudio.UI_AudioEvent audioFX;
    public static Action StarterPackPopUpPreShowed;

    public void Show(StoreItems item)
    {
    }

    public void CloseStarterPack()
    {
    }
}
