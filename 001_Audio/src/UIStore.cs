using System;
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

    /// <summary>
    /// Raised by Show (true) and Hide (false) with the store.
    /// </summary>
    public Action<Panel, bool> OnShow;

    /// <summary>
    /// The panel the store was opened over.
    /// </summary>
    public Panel lastOpenedPanel;

    protected override void Start()
    {
        base.Start();
    }

    private void OnEnable()
    {
        PurchaseManager.Instance.PurchaseSuccessfull += OnPurchaseDone;
    }

    private void OnDisable()
    {
        PurchaseManager.Instance.PurchaseSuccessfull -= OnPurchaseDone;
    }

    /// <summary>
    /// Opens at the start of the list, with the starter pack header while the pack is unbought; a
    /// device without a network is told that the store needs one.
    /// </summary>
    public override void Show(bool doInputTransition = true)
    {
        base.Show(doInputTransition);
        OnShow?.Invoke(this, true);
        StartCoroutine(PrepareScroll());
        ActiveStarterPackHeader();
        if (Application.internetReachability == NetworkReachability.NotReachable)
            StartCoroutine(ShowNoInternetPopup());
    }

    IEnumerator ShowNoInternetPopup()
    {
        yield return new WaitForEndOfFrame();
        ScreenHandler.instance.purchaseNoInternet.Show();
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
        ActiveStarterPackHeader();
    }

    /// <summary>
    /// Reactivates the starter pack canvas before hiding so it is visible again the next time the
    /// store opens.
    /// </summary>
    public override void Hide()
    {
        starterPackCanvas.gameObject.SetActive(true);

        base.Hide();
        OnShow?.Invoke(this, false);
    }

    /// <summary>
    /// The store's daily reward page: the daily reward panel over the store, the starter pack
    /// header and this component off until it closes.
    /// </summary>
    public void OpenDailyReward()
    {
        starterPackCanvas.gameObject.SetActive(false);
        enabled = false;
        Panel.PanelShowed += OnDailyRewardShowed;
        ScreenHandler.instance.dailyReward.Show();
    }

    private void OnDailyRewardShowed(Panel panel, bool showed)
    {
        if (showed || panel != ScreenHandler.instance.dailyReward)
            return;
        Panel.PanelShowed -= OnDailyRewardShowed;
        BackFromDaily();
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
        ScreenHandler.instance.successfullPurchase.Show(amount);
    }

    /// <summary>
    /// The store opened on the starter pack offer.
    /// </summary>
    public void ShowStarterOffer()
    {
        ScreenHandler.instance.starterPack.Show();
    }

    /// <summary>
    /// The store opened on its entries, the video offer first, without the starter pack header.
    /// </summary>
    public void ShowBeQuickPanel()
    {
        starterPackCanvas.gameObject.SetActive(false);
        StartCoroutine(PrepareScroll());
    }

    private void ActiveStarterPackHeader()
    {
        starterPackCanvas.gameObject.SetActive(!ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData.starterPackConsumed);
    }

    /// <summary>
    /// Always reports no notch, so any notch-specific layout never applies.
    /// </summary>
    private bool HasNotch()
    {
        return false;
    }
}
