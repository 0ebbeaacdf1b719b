/*
 * A purchase popup that shows the starter pack's currency and plays a UI sound.
 */
using System;
using ManagerAudio = Audio.ManagerAudio;
using UnityEngine;
using UnityEngine.UI;

public class UIStoreSuccessStarterPack : Popup
{
    public Text lbAmount;
    public ManagerAudio.UI_AudioEvent audioFX;
    /// <summary>
    /// Subscribers run before the label is filled and the popup shown.
    /// </summary>
    public static Action StarterPackPopUpPreShowed;

    /// <summary>
    /// Announced first, then the pack's credits shown.
    /// </summary>
    public void Show(StoreItems item)
    {
        StarterPackPopUpPreShowed?.Invoke();
        lbAmount.text = ManagerData.Instance.storeQuery.GetStarterPack().currency.ToString();
        audioFX.ReproduceUISoundEffect();
        base.Show();
    }

    public void CloseStarterPack()
    {
        // Closing goes through Popup's own close handling.
        CloseButton();
    }
}
