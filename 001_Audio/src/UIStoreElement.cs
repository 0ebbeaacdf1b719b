using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using GoogleMobileAds.Api;

public class UIStoreElement : MonoBehaviour
{
    private ScreenHandler screenHandler;
    public UIStore store;
    public Button btClaim;
    public Button btBuy;
    public Button btView, btIncentivized;
    public Text lbPrice;
    public GameObject sliderParent;
    public Text lbTitle;
    public Text lbReward;
    public GameObject rewardParent;
    [Header("Incentivized")]
    public Text lbVideoNot;
    public GameObject incentivizedParentAndroid;
    public GameObject incentivizedParentIOS;

    [Header("Slider")]
    public Slider slider;
    public Text lbProgress;

    private StoreItem storeItem;
    private bool isPanelOpen;
    private delegate void OnClickAction();
    private OnClickAction onClickAction;
    private WaitForSecondsRealtime updateCountersWait;
    private ManagerAds managerAds;

    /// <summary>
    /// Caches a single one-second realtime wait so the counter coroutine does not allocate a new
    /// one each tick.
    /// </summary>
    private void Awake()
    {
        screenHandler = ScreenHandler.instance;
        updateCountersWait = new WaitForSecondsRealtime(1f);
    }

    /// <summary>
    /// Subscribes on every enable; OnDisable does not unsubscribe, so repeated enables add further
    /// handlers to OnShow.
    /// </summary>
    private void OnEnable()
    {
        SetupElement();

        store.OnShow += OnStoreShowed;
    }

    /// <summary>
    /// Stops any pending repeated UpdateVideoRewardState invokes so a hidden element is not
    /// updated.
    /// </summary>
    private void OnDisable()
    {
        CancelInvoke(nameof(UpdateVideoRewardState));
    }

    /// <summary>
    /// Keeps isPanelOpen matching the store panel's visible state.
    /// </summary>
    private void OnStoreShowed(Panel panel, bool showed) => isPanelOpen = showed;

    private void SetupElement()
    {
    }

    private void UpdateElement() { }

    private void UpdateDailyRewards()
    {
    }

    private void UpdateReward()
    {
    }

    /// <summary>
    /// Realtime wait keeps counting while Time.timeScale is zero, such as during a pause.
    /// </summary>
    IEnumerator UpdateTimeCounterCoroutine()
    {
        yield return updateCountersWait;
    }
    private void UpdateIAPPrice()
    {
    }

    //BUTTON FUNCTIONS    
    private void PurchaseINAPP()
    {
    }

    private void ClaimReward()
    {
    }


    private void OnRewardReadyToClaim(RewardType rewardType)
    {
    }

    #region Incentivized
    private void ConsumeIncentivized()
    {
    }

    private void IncentivizedCompleted()
    {
    }

    /// <summary>
    /// Ends up toggling the iOS incentivized parent from its inactive state; the Android parent is
    /// not touched here.
    /// </summary>
    private void UpdateVideoRewardState()
    {
        incentivizedParentIOS.SetActive(false);
        incentivizedParentIOS.SetActive(false);
        incentivizedParentIOS.SetActive(!incentivizedParentIOS.activeInHierarchy);
    }

    /// <summary>
    /// Any change in ad availability for any placement triggers a refresh of the video reward view.
    /// </summary>
    void OnIncentivizedChangedState(Network_Placement placement, bool available)
    {
        UpdateVideoRewardState();
    }

    #endregion

    public void ClickAction()
    {
    }
}
