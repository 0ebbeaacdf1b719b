using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ManagerAudio = Audio.ManagerAudio;
using TMPro;

public class UIStore : Panel
{
    public Canvas starterPackCanvas;
    public ScrollRect scroll;
    public ScrollMask scrollMask;
    public RectTransform viewportRect;

    protected override void Start()
    {
    }

    public override void Show(bool doInputTransition = true)
    {
    }

    IEnumerator ShowNoInternetPopup()
    {
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Waits a frame so layout has sized the content before resetting the scroll to the top-left.
    /// </summary>
    IEnumerator PrepareScroll()
    {
        yield return new WaitForEndOfFrame();
        scroll.content.anchoredPosition = Vector2.zero;
    }

    private void OnPurchaseDone(StoreItems item, bool currentPurchase)
    {
    }

    /// <summary>
    /// Reactivates the starter pack canvas before hiding so it is visible again the next time the
    /// store opens.
    /// </summary>
    public override void Hide()
    {
        starterPackCanvas.gameObject.SetActive(true);

        base.Hide();
    }

    public void OpenDailyReward()
    {
    }

    /// <summary>
    /// Restores state that opening the daily reward may have switched off: this component and the
    /// starter pack canvas.
    /// </summary>
    private void BackFromDaily()
    {
        if (!GetComponent<UIStore>().enabled)
            GetComponent<UIStore>().enabled = true;

        if (!starterPackCanvas.gameObject.activeInHierarchy)
            starterPackCanvas.gameObject.SetActive(true);

    }

    public void ShowPopupRewardClaimed(int amount)
    {
    }

    private void ActiveStarterPackHeader()
    {
    }

    /// <summary>
    /// Always reports no notch, so any notch-specific layout never applies.
    /// </summary>
    private bool HasNotch()
    {
        return false;
    }
}
