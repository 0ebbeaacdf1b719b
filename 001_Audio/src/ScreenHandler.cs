/*
 * Abstract scene-wide UI root that finds its popups and panels among its children once in Awake,
 * exposes them through read-only properties, and shows purchase result popups in response to the
 * purchase manager's events. It also tracks the last top bar shown and an input-blocked flag that
 * DisableInput sets and the enable and reset methods clear. It can refresh input by toggling its
 * Canvas and the EventSystem over a few frames. Event subscriptions are added in OnEnable and
 * removed in OnDisable, so handlers run only while this object is enabled.
 */
using System;
using System.Collections;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;

public abstract partial class ScreenHandler : SceneSingleton<ScreenHandler>
{
    /// <summary>
    /// Assigned outside this code; RefreshInput toggles it, and ResetInput only refreshes when it
    /// is set.
    /// </summary>
    public EventSystem eventSystem;

    // Some panels can be shown over each other. So currentActivePanel is the last click on a button.
    // IE: Garage panel can be shown now if we click it on the bottom panel while other panel is shown
    // Do not confuse currentActivePanel with current panel showed
    public Panel currentActivePanel { get; set; }

    /// <summary>
    /// Set by OnPanelShowed whenever a Topbar reports being shown; it is not cleared when that top
    /// bar hides.
    /// </summary>
    public Panel currentTopbarPanel { get; set; }

    /// <summary>
    /// Both are read from this same object in Awake; the canvas is toggled by RefreshInput and the
    /// group's alpha by DisableCanvas and EnableCanvas.
    /// </summary>
    private CanvasGroup canvasGroup;
    private Canvas canvas;

    /// <summary>
    /// Forwards to Panel.PanelShowed, so subscribing here or on Panel reaches the same delegate.
    /// </summary>
    public static Action<Panel, bool> PanelShowed { get => Panel.PanelShowed; set => Panel.PanelShowed = value; }

    private NeedMoreCredits _needMoreCredits;
    private CloudConflictPanel _cloudConflictPanel;
    private UIDailyReward _dailyReward;
    public UIStore store;
    public UITopbarEconomy topbarEconomy;
    private UICheats _cheats;
    private DebugAds _debugAds;
    private UIBundleScreen _bundleScreen;

    private UILoadingProcess _loadingScenes;
    private UILoadingProcess _loadingPurchase;

    private UIStoreSuccess _successfullPurchase;
    private UIStoreSuccessText _successfullPurchaseText;
    private PurchasesRestoredPopup _restoredPurchases;
    private UIStarterPack _starterPack;
    private UIStoreSuccessStarterPack _successfullPurchaseStarterPack;

    private UIStoreFailed _failedPurchase;
    private UIStoreNoInternet _purchaseNoInternet;
    private UINoInternet _noInternet;


    /// <summary>
    /// In this class the flag is only read by InputIsBlocked; setting it does not stop raycasts by
    /// itself.
    /// </summary>
    private bool inputIsBlocked;

    public NeedMoreCredits needMoreCredits => _needMoreCredits;

    public CloudConflictPanel cloudConflictpanel => _cloudConflictPanel;

    public UIDailyReward dailyReward => _dailyReward;

    public UICheats cheats => _cheats;

    public DebugAds debugAds => _debugAds;

    public UIBundleScreen bundleScreen => _bundleScreen;

    public UILoadingProcess loadingScenes => _loadingScenes;
 
    public UILoadingProcess loadingPurchase => _loadingPurchase;

    public UIStoreSuccess successfullPurchase => _successfullPurchase;
    public UIStoreSuccessText successfullPurchaseText => _successfullPurchaseText;

    public PurchasesRestoredPopup restoredPurchases => _restoredPurchases;

    public UIStarterPack starterPack => _starterPack;
    public UIStoreSuccessStarterPack successfullPurchaseStarterPack => _successfullPurchaseStarterPack;

    public UIStoreFailed failedPurchase => _failedPurchase;
    public UIStoreNoInternet purchaseNoInternet => _purchaseNoInternet;

    public UINoInternet noInternetPopup => _noInternet;

    protected override void Awake()
    {
        base.Awake();
        // Canvas and CanvasGroup must sit on this object; the child lookups below pass true so
        // that inactive panels are found too.
        canvas = GetComponent<Canvas>();
        canvasGroup = GetComponent<CanvasGroup>();
        // Init panels reference
        _needMoreCredits = transform.GetComponentInChildren<NeedMoreCredits>(true);
        _cloudConflictPanel = transform.GetComponentInChildren<CloudConflictPanel>(true);
        _dailyReward = transform.GetComponentInChildren<UIDailyReward>(true);
        store = transform.GetComponentInChildren<UIStore>(true);
        topbarEconomy = transform.GetComponentInChildren<UITopbarEconomy>(true);
        _cheats = transform.GetComponentInChildren<UICheats>(true);
        _debugAds = transform.GetComponentInChildren<DebugAds>(true);
        _bundleScreen = transform.GetComponentInChildren<UIBundleScreen>(true);
        // The first UILoadingProcess in hierarchy order serves scene loading.
        _loadingScenes = transform.GetComponentInChildren<UILoadingProcess>(true);
        // The last UILoadingProcess under this object; the same one as above when there is only one.
        _loadingPurchase = transform.GetComponentsInChildren<UILoadingProcess>(true).LastOrDefault();

        _successfullPurchase = transform.GetComponentInChildren<UIStoreSuccess>(true);
        _successfullPurchaseText = transform.GetComponentInChildren<UIStoreSuccessText>(true);
        _restoredPurchases = transform.GetComponentInChildren<PurchasesRestoredPopup>(true);
        _starterPack = transform.GetComponentInChildren<UIStarterPack>(true);
        _successfullPurchaseStarterPack = transform.GetComponentInChildren<UIStoreSuccessStarterPack>(true);

        _failedPurchase = transform.GetComponentInChildren<UIStoreFailed>(true);
        _purchaseNoInternet = transform.GetComponentInChildren<UIStoreNoInternet>(true);
        _noInternet = transform.GetComponentInChildren<UINoInternet>(true);
    }

    protected virtual void OnEnable()
    {
        // OnDisable removes exactly these four handlers, so both lists must change together.
        Panel.PanelShowed += OnPanelShowed;

        PurchaseManager.Instance.PurchaseSuccessfull += OnShowPopupSuccessfull;
        PurchaseManager.Instance.PurchaseFailed += OnShowPopupFailedPurchase;
        // The restore-failed event goes to the restore handler, which receives a success flag.
        PurchaseManager.Instance.RestorePurchaseFailed += OnShowPopupRestoreSuccessfull;
    }


    protected virtual void OnDisable()
    {
        Panel.PanelShowed -= OnPanelShowed;

        PurchaseManager.Instance.PurchaseSuccessfull -= OnShowPopupSuccessfull;
        PurchaseManager.Instance.PurchaseFailed -= OnShowPopupFailedPurchase;
        PurchaseManager.Instance.RestorePurchaseFailed -= OnShowPopupRestoreSuccessfull;
    }

    /// <summary>
    /// A top bar shown becomes the current one.
    /// </summary>
    private void OnPanelShowed(Panel panel, bool showed)
    {
        if (showed && panel is Topbar)
            currentTopbarPanel = panel;
    }

    /// <summary>
    /// Starts the refresh only when a Canvas was found on this object; the blocked flag is cleared
    /// whether or not the refresh runs.
    /// </summary>
    public void EnableInput()
    {
        if (canvas != null)
            StartCoroutine(RefreshInput(eventSystem));
        else
            Debug.LogWarning("EnableInput: Canvas not found!!");

        inputIsBlocked = false;
    }

    public bool InputIsBlocked()
    {
        return inputIsBlocked;
    }

    /// <summary>
    /// Refreshes input on resume, not on pause.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (!pause)
            ResetInput();
    }

    /// <summary>
    /// Same as EnableInput, except that the refresh depends on the EventSystem rather than the
    /// Canvas.
    /// </summary>
    public void ResetInput()
    {
        if (eventSystem != null)
            StartCoroutine(RefreshInput(eventSystem));
        else
            Debug.LogWarning("EnableInput: EventSystem not found!!");

        inputIsBlocked = false;
    }

    /// <summary>
    /// Switches the canvas on, off and on across two frames, then disables the EventSystem for one
    /// frame, so the whole sequence spans three frames; a missing canvas only skips the first part.
    /// </summary>
    private IEnumerator RefreshInput(EventSystem eventSystem)
    {
        if (canvas != null)
        {
            canvas.enabled = true;
            yield return null;
            canvas.enabled = false;
            yield return null;
            canvas.enabled = true;
        }
        else Debug.LogWarning("RefreshInput: Canvas not found!!");

        // workaround for the inspector work proper
        if (eventSystem != null)
        {
            eventSystem.enabled = false;
            yield return null;
            eventSystem.enabled = true;
        }
    }

    /// <summary>
    /// Sets the flag only; nothing in this method touches the canvas or the EventSystem.
    /// </summary>
    public void DisableInput()
    {
        inputIsBlocked = true;
    }

    /// <summary>
    /// Parents the copy under this object.
    /// </summary>
    protected Panel InstantiatePanel(NeedMoreCredits prefab)
    {
        return Instantiate(prefab, transform);
    }

    public virtual void GoToStore()
    {
    }
    
    /// <summary>
    /// Only a failed restore shows the restored-purchases popup; the analytics event is logged in
    /// both cases with the value 1.
    /// </summary>
    private void OnShowPopupRestoreSuccessfull(bool success)
    {
        int isFromFail = 1;
        if (!success) { restoredPurchases.Show(); }

        ManagerAnalytics.Instance.LogEvent("PurchaseContinue", new System.Collections.Generic.Dictionary<string, object> { { "IAP_PopupWarning_Continue", isFromFail } });
    }

    private void OnShowPopupSuccessfull(StoreItems storeItem, bool currentPurchase)
    {
        // storeQuery maps the purchased item to its IAP store entry, and the type checks below
        // read that entry.
        IAPStoreItem item = ManagerData.Instance.storeQuery.GetIAPStoreItem(storeItem);
        // The starter pack is checked first so it gets its own popup even if it also matches a
        // later type.
        if (item is IAPStarterPackStoreItem)
            successfullPurchaseStarterPack.Show(storeItem);
        else if (item.typeOfElement == StoreElementType.iap)
            successfullPurchaseText.Show(storeItem);
        else
            successfullPurchase.Show(storeItem);
    }

    /// <summary>
    /// The failure reason is not used; every failure shows the same panel.
    /// </summary>
    private void OnShowPopupFailedPurchase(PurchaseFailureReason failureReason)
    {
        if (failedPurchase != null)
            failedPurchase.Show();
        else
            Debug.LogError("Failed Purchase Panel is null");
    }

    public void ShowLoadingProcessPopup()
    {
    }
    
    /// <summary>
    /// Hides the UI by alpha only, and the refresh leaves the canvas enabled; EnableCanvas restores
    /// the alpha without a refresh.
    /// </summary>
    public void DisableCanvas()
    {
        canvasGroup.alpha = 0;

        StartCoroutine(RefreshInput(eventSystem));
    }

    public void EnableCanvas()
    {
        canvasGroup.alpha = 1;
    }
}
