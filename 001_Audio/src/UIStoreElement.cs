using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BrireVio.Utils;
using Galdara.Ads;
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
    private AdsServiceAbstract managerAds;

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
        if (managerAds != null)
            managerAds.OnIncentivizedChangedState -= OnIncentivizedChangedState;
        if (storeItem is RewardStoreItem)
            ManagerRewards.Instance.OnRewardChangedState -= OnRewardReadyToClaim;
    }

    /// <summary>
    /// Keeps isPanelOpen matching the store panel's visible state.
    /// </summary>
    private void OnStoreShowed(Panel panel, bool showed) => isPanelOpen = showed;

    /// <summary>
    /// Takes the store's entry at this element's place in the list (an element past the list is
    /// switched off) and shows the button of its kind.
    /// </summary>
    private void SetupElement()
    {
        storeItem = ManagerData.Instance.storeQuery.GetStoreItemByOrder(transform.GetSiblingIndex());
        if (storeItem == null)
        {
            gameObject.SetActive(false);
            return;
        }
        lbTitle.text = storeItem.GetStoreName().ToUI(true, 0);
        btBuy.gameObject.SetActive(storeItem is IAPStoreItem);
        btClaim.gameObject.SetActive(storeItem is RewardStoreItem);
        btView.gameObject.SetActive(storeItem is VideorewardStoreItem);
        sliderParent.SetActive(storeItem.typeOfElement == StoreElementType.mission);
        if (storeItem is IAPStoreItem)
        {
            onClickAction = PurchaseINAPP;
            UpdateIAPPrice();
        }
        else if (storeItem is RewardStoreItem)
        {
            onClickAction = ClaimReward;
            ManagerRewards.Instance.OnRewardChangedState += OnRewardReadyToClaim;
            StartCoroutine(UpdateTimeCounterCoroutine());
        }
        else
        {
            onClickAction = ConsumeIncentivized;
            managerAds = ManagerAds.Instance.adsService;
            managerAds.OnIncentivizedChangedState += OnIncentivizedChangedState;
        }
        UpdateElement();
    }

    private void UpdateElement()
    {
        int reward = storeItem.GetRewardAmount();
        rewardParent.SetActive(reward > 0);
        lbReward.text = reward.ToString();
        if (storeItem.typeOfElement == StoreElementType.daily)
            UpdateDailyRewards();
        else if (storeItem is RewardStoreItem)
            UpdateReward();
        else if (storeItem is VideorewardStoreItem)
            lbVideoNot.gameObject.SetActive(!managerAds.IsVideoRewardAvailable(Network_Placement.internal_r_store));
    }

    private void UpdateDailyRewards()
    {
        btClaim.interactable = ManagerRewards.Instance.IsDailyRewardReadyToBeClaimed();
    }

    /// <summary>
    /// A distance or time reward: claimable once ready, its progress on the slider.
    /// </summary>
    private void UpdateReward()
    {
        RewardsInfo reward = ManagerReward();
        btClaim.interactable = reward.persistentData.readyToClaim;
        float progress = reward is DistanceRewardInfo distance
            ? 1f - ((DistanceRewardInfo_DAO)reward.persistentData).distanceLeft / distance.totalDistance
            : 1f - ((TimeReward_DAO)reward.persistentData).timeLeft / ((TimeRewardInfo)reward).time;
        slider.value = progress;
        lbProgress.text = Mathf.RoundToInt(progress * 100f) + "%";
    }

    /// <summary>
    /// The rewards manager's reward of this entry's kind.
    /// </summary>
    private RewardsInfo ManagerReward()
    {
        RewardType rewardType = ((RewardStoreItem)storeItem).rewardInfo.rewardType;
        return ManagerRewards.Instance.rewards.First((RewardsInfo x) => x.rewardType == rewardType);
    }

    /// <summary>
    /// Realtime wait keeps counting while Time.timeScale is zero, such as during a pause.
    /// </summary>
    IEnumerator UpdateTimeCounterCoroutine()
    {
        while (true)
        {
            yield return updateCountersWait;
            if (isPanelOpen)
                UpdateElement();
        }
    }
    private void UpdateIAPPrice()
    {
        lbPrice.text = ((IAPStoreItem)storeItem).GetPrice();
    }

    //BUTTON FUNCTIONS    
    private void PurchaseINAPP()
    {
        ((IAPStoreItem)storeItem).DoPurchase(Placements_Purchase.IAP_shop);
    }

    /// <summary>
    /// A ready reward is claimed through the rewards manager and its amount shown.
    /// </summary>
    private void ClaimReward()
    {
        bool daily = storeItem.typeOfElement == StoreElementType.daily;
        if (daily ? !ManagerRewards.Instance.IsDailyRewardReadyToBeClaimed() : !ManagerReward().persistentData.readyToClaim)
            return;
        int amount = storeItem.GetRewardAmount();
        if (daily)
            ManagerRewards.Instance.ClaimNextDailyReward();
        else
            ManagerReward().Claim();
        store.ShowPopupRewardClaimed(amount);
        UpdateElement();
    }


    private void OnRewardReadyToClaim(RewardType rewardType)
    {
        UpdateElement();
    }

    #region Incentivized
    private void ConsumeIncentivized()
    {
        managerAds.ShowVideoReward(Network_Placement.internal_r_store, IncentivizedCompleted, null);
    }

    /// <summary>
    /// A watched video gives its credits.
    /// </summary>
    private void IncentivizedCompleted()
    {
        int amount = storeItem.GetRewardAmount();
        ManagerPlayerData.Instance.GetDefaultPlayerInfo().AddCurrency(amount);
        ManagerAnalytics.Instance.FireRewardedVideo(Network_Placement.internal_r_store.ToString());
        store.ShowPopupRewardClaimed(amount);
    }

    /// <summary>
    /// Hides both incentivized parents, then shows the one of this platform.
    /// </summary>
    private void UpdateVideoRewardState()
    {
        incentivizedParentAndroid.SetActive(false);
        incentivizedParentIOS.SetActive(false);
#if UNITY_IOS
        incentivizedParentIOS.SetActive(!incentivizedParentIOS.activeInHierarchy);
#else
        incentivizedParentAndroid.SetActive(!incentivizedParentAndroid.activeInHierarchy);
#endif
    }

    /// <summary>
    /// Any change in ad availability for any placement triggers a refresh of the video reward view.
    /// </summary>
    void OnIncentivizedChangedState(Network_Placement placement, bool available)
    {
        UpdateVideoRewardState();
        UpdateElement();
    }

    #endregion

    public void ClickAction()
    {
        onClickAction?.Invoke();
    }
}
