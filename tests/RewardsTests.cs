/*
 * Drives the reward systems through a running game scene and asserts credits, reward statuses and
 * events. Each test starts the start scene with cleared static state, then claims daily, distance
 * and time rewards, picks up blueprints, or shows the reward UI. StartGame must run first, because
 * it empties the static currency, distance and reward event fields that persist between tests.
 * Time advances only through Host frames. The daily checks compare against each day's lastClaimed,
 * so tests date lastClaimed back instead of waiting a real day. The UI helpers build components
 * with their serialized fields filled in by hand before anything shows or clicks them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Audio.ManagerAudio;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class RewardsTests : World
{
    // The game as it starts, with no save: a new player's 2500 credits, no distance, no listeners.
    private static ManagerRewards StartGame()
    {
        // These fields are static and outlive a test, so totals and handlers are cleared before
        // the scene is created; otherwise a handler from an earlier test would still receive this
        // test's events.
        PlayerInfo_Persistent._totalCurrency = 0;
        PlayerInfo_Persistent._totalMetersDriven = 0f;
        RewardsInfo.OnRewardClaimed = null;
        RewardsInfo_DAO.RewardReadyToClaim = null;
        DailyRewardInfo_DAO.OnDailyRewardStatusChange = null;
        StartScene.Create();
        // One frame lets the scene's managers start, so ManagerRewards.instance is read only after
        // it.
        Host.Frame();
        return ManagerRewards.instance;
    }

    /// <summary>
    /// Casts a daily entry's persistent record so tests can read its status and set its claim dates
    /// directly.
    /// </summary>
    private static DailyRewardInfo_DAO Day(ManagerRewards rewards, int index) => (DailyRewardInfo_DAO)rewards.dailyRewardInfos[index].persistentData;

    /// <summary>
    /// Read afresh from the default player's persistent data on every access, so it always reflects
    /// the latest claim.
    /// </summary>
    private static int Credits => ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData.data.currencyQuantity;

    // The time manager re-checks the daily reward each second.
    private static void OneSecond() => Host.Frames(31);

    private static UIDailyRewardElement Element(DailyRewardInfo day = null)
    {
        // Builds a day element with its three views, label and two images; it is initialized only
        // when a day is given, so the panel test can hand blank elements to UIDailyReward for it
        // to fill.
        UIDailyRewardElement element = new GameObject("Day").AddComponent<UIDailyRewardElement>();
        (element.Today_View, element.Tomorrow_View, element.Claimed_View) = (Place<RectTransform>("Today"), Place<RectTransform>("Tomorrow"), Place<RectTransform>("Claimed"));
        (element.lbReward, element.rewardImage_money, element.rewardImage_car) = (Label(), Place<Image>("Money"), Place<Image>("Car"));
        if (day != null) element.InitializeDailyRewardItem(day);
        return element;
    }

    private static Text Label() => Place<Text>("Label");

    // A UI object as the scene holds it: Canvas, GraphicRaycaster (a toast's CanvasGroup too).
    private static T UI<T>(string name, Action<T> fields = null, Transform parent = null) where T : Component => Place<T>(name, c =>
    {
        c.transform.SetParent(parent);
        c.gameObject.AddComponent<Canvas>();
        c.gameObject.AddComponent<GraphicRaycaster>().enabled = false;
        // IsAssignableFrom matches Toast and every type derived from it.
        if (typeof(Toast).IsAssignableFrom(typeof(T))) c.gameObject.AddComponent<CanvasGroup>();
        fields?.Invoke(c);
    });

    /// <summary>
    /// Routes the click through the EventSystem handler instead of invoking onClick, so the
    /// Button's own active and interactable checks run as for a real tap.
    /// </summary>
    private static void Click(Button button) => ExecuteEvents.Execute(button.gameObject, new PointerEventData(null), ExecuteEvents.pointerClickHandler);

    [Fact]
    public void TheCurrentDayIsReadyOnANewDayWaitsTheSameDayAndAMissedDayStartsOver()
    {
        // A fresh save makes day 0 ready at once; day 1 is blocked and counts as tomorrow, shown
        // as day number 2.
        ManagerRewards rewards = StartGame();
        Assert.Equal(DailyRewardStatus.ReadyToClaim, Day(rewards, 0).dailyRewardStatus);
        Assert.True(rewards.IsDailyRewardReadyToBeClaimed() && rewards.HasRewardToClaim());
        Assert.Equal(2, rewards.GetTomorrowDailyReward().day);
        Assert.Equal(DailyRewardStatus.Blocked, rewards.dailyRewardInfos[1].CheckDailyReward());
        int changes = 0;
        var states = new List<RewardType>();
        // Handlers are attached after start, so the counts below cover only the reset and the
        // later re-check.
        DailyRewardInfo_DAO.OnDailyRewardStatusChange += () => changes++;
        rewards.OnRewardChangedState += states.Add;

        // Resetting puts day 0 back to waiting, so nothing is claimable and day 0 becomes
        // tomorrow; checking it against a date one day back shows it would be ready.
        rewards.ResetDailyReward(false);
        Assert.Equal(DailyRewardStatus.WaitingToClaim, Day(rewards, 0).dailyRewardStatus);
        Assert.False(rewards.IsDailyRewardReadyToBeClaimed() || rewards.HasRewardToClaim());
        Assert.Equal(1, rewards.GetTomorrowDailyReward().day);
        Assert.Equal(DailyRewardStatus.ReadyToClaim, rewards.dailyRewardInfos[0].CheckDailyReward_PlayerPref(DateTime.Now.AddDays(-1)));

        // With lastClaimed a day back, the once-a-second check flips day 0 to ready; that flip
        // plus the reset give the two status changes and two daily state events.
        Day(rewards, 0).lastClaimed = DateTime.Now.AddDays(-1);
        OneSecond();
        Assert.Equal(DailyRewardStatus.ReadyToClaim, Day(rewards, 0).dailyRewardStatus);
        Assert.True(Day(rewards, 0).readyToClaim);
        Assert.Equal(2, changes);
        Assert.Equal(new[] { RewardType.daily, RewardType.daily }, states);

        // Claiming day 0 and dating day 1's lastClaimed two days back simulates a skipped day: the
        // next check restarts the run at day 0 and blocks day 1.
        rewards.ClaimNextDailyReward();
        Day(rewards, 1).lastClaimed = DateTime.Now.AddDays(-2);
        OneSecond();
        Assert.Equal(0, rewards.nextDailyRewardIndex);
        Assert.Equal(DailyRewardStatus.ReadyToClaim, Day(rewards, 0).dailyRewardStatus);
        Assert.Equal(DailyRewardStatus.Blocked, Day(rewards, 1).dailyRewardStatus);
        Assert.True(rewards.IsDailyRewardReadyToBeClaimed());
    }

    [Fact]
    public void TheDayIsClaimedFromItsButtonOnceAndTheLastDayGivesItsCar()
    {
        ManagerRewards rewards = StartGame();
        UIDailyRewardElement element = Element(rewards.dailyRewardInfos[0]);
        Button button = element.gameObject.AddComponent<Button>();
        button.onClick.AddListener(element.ClaimThisReward);
        // Day 0's element starts in its Today view with a 250-credit label.
        Assert.True(element.Today_View.gameObject.activeSelf && !element.Claimed_View.gameObject.activeSelf);
        Assert.Equal("250", element.lbReward.text);
        var claims = new List<(int, CarID)>();
        var claimed = new List<RewardType>();
        rewards.OnDailyRewardClaim += (day, car) => claims.Add((day, car));
        RewardsInfo.OnRewardClaimed += claimed.Add;

        // The second click adds nothing: 2500 + 250 = 2750, one claim event, and the element
        // switches to its Claimed view.
        Click(button);
        Click(button);
        Assert.Equal(2750, Credits);
        Assert.Equal(DailyRewardStatus.AlreadyClaimed, Day(rewards, 0).dailyRewardStatus);
        Assert.Equal(DateTime.Now.Date, Day(rewards, 0).claimedDate.Date);
        Assert.True(element.Claimed_View.gameObject.activeSelf && !element.Today_View.gameObject.activeSelf);
        // After day 0, the index moves to 1 and the shown day number to 2; day 1 waits for the
        // next day.
        Assert.Equal((1, 2), (rewards.nextDailyRewardIndex, rewards.currentDailyDay));
        Assert.Equal(DailyRewardStatus.WaitingToClaim, rewards.dailyRewardInfos[1].CheckDailyReward());
        Assert.Equal(new[] { (1, CarID.none) }, claims);
        Assert.Equal(new[] { RewardType.daily }, claimed);

        // Day 1 pays 500 (2750 -> 3250); the day 2 element, still ahead, shows its Tomorrow view
        // with the car image rather than money.
        Day(rewards, 1).lastClaimed = DateTime.Now.AddDays(-1);
        OneSecond();
        rewards.ClaimNextDailyReward();
        UIDailyRewardElement carDay = Element(rewards.dailyRewardInfos[2]);
        Assert.True(carDay.Tomorrow_View.gameObject.activeSelf && carDay.rewardImage_car.gameObject.activeSelf && !carDay.rewardImage_money.gameObject.activeSelf);
        // Claiming the last day adds no credits but unlocks car_001, reports day 3 with that car
        // and completes the run, leaving no tomorrow and nothing ready.
        Day(rewards, 2).lastClaimed = DateTime.Now.AddDays(-1);
        OneSecond();
        rewards.ClaimNextDailyReward();
        Assert.Equal(3250, Credits);
        Assert.True(ManagerSaveGame.Instance.IsCarUnlocked(CarID.car_001));
        Assert.Equal((3, CarID.car_001), claims.Last());
        Assert.True(rewards.dailyRewardCompleted);
        Assert.Null(rewards.GetTomorrowDailyReward());
        Assert.False(rewards.IsDailyRewardReadyToBeClaimed());
    }

    [Fact]
    public void ADayWhoseCarIsOwnedGivesItsSecondOption()
    {
        ManagerRewards rewards = StartGame();
        // With car_001 already owned, day 2 falls back to its second option: 2500 + 1000 = 3500.
        ManagerSaveGame.Instance.UnlockCar(CarID.car_001);
        DailyRewardInfo carDay = rewards.dailyRewardInfos[2];
        // Clearing day 0 as current and marking day 2 unlockable lets day 2 be claimed directly,
        // skipping days 0 and 1.
        Day(rewards, 0).currentDailyReward = false;
        carDay.SetAsUnlockable(true);

        carDay.Claim();
        Assert.Equal(3500, Credits);
        Assert.Equal(DailyRewardStatus.AlreadyClaimed, carDay.CheckDailyReward());
    }

    [Fact]
    public void DistanceAndTimeRewardsAreReadyWhenReachedAndGrantOnlyThen()
    {
        ManagerRewards rewards = StartGame();
        PlayerInfo_DAO player = ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData;
        DistanceRewardInfo distance = rewards.distanceRewardInfo;
        var ready = new List<RewardType>();
        var states = new List<RewardType>();
        RewardsInfo_DAO.RewardReadyToClaim += ready.Add;
        rewards.OnRewardChangedState += states.Add;

        // 4000 of the 10000 meters falls short, so the claim pays nothing and 6000 remain; 6000
        // more reaches zero, readies it and pays 500 (2500 -> 3000), then the target restarts at
        // 10000.
        player.totalMetersDriven += 4000f;
        distance.Claim();
        Assert.Equal(2500, Credits);
        Assert.Equal(6000f, ((DistanceRewardInfo_DAO)distance.persistentData).distanceLeft);
        player.totalMetersDriven += 6000f;
        Assert.True(distance.persistentData.readyToClaim);
        distance.Claim();
        Assert.Equal(3000, Credits);
        Assert.False(distance.persistentData.readyToClaim);
        Assert.Equal(10000f, ((DistanceRewardInfo_DAO)distance.persistentData).distanceLeft);

        TimeRewardInfo time = rewards.timeRewardInfo;
        // With 1000 as each frame's step, two frames leave 1600 of the 3600 timer and the claim
        // pays nothing; two more pass zero, the claim pays 250 (3000 -> 3250) and the timer
        // restarts.
        Host.Frames(2, 1000f);
        time.Claim();
        Assert.Equal(3000, Credits);
        Host.Frames(2, 1000f);
        Assert.True(time.persistentData.readyToClaim);
        time.Claim();
        Assert.Equal(3250, Credits);
        Assert.Equal(3600f, ((TimeReward_DAO)time.persistentData).timeLeft);
        // Each reward raises its ready and state events once, distance first, however many claims
        // were tried.
        Assert.Equal(new[] { RewardType.distance, RewardType.time }, ready);
        Assert.Equal(new[] { RewardType.distance, RewardType.time }, states);
    }

    [Fact]
    public void RewardAndBlueprintStateComesBackNextSessionAndOlderRecordsAreTakenIn()
    {
        // A blueprint saved through the legacy blueprint manager before start is taken into
        // ManagerBlueprint's records.
        var legacyBlueprints = new ManagerBluePrint_Original();
        legacyBlueprints.AddBlueprint(BlueprintID.car_020_03);
        legacyBlueprints.PrefabsPreSaveGame();
        ManagerRewards rewards = StartGame();
        Assert.True(ManagerBlueprint.Instance.GetBlueprintInfoByID(BlueprintID.car_020_03).persistentData.owned);
        // Claim day 0, drive 4000 meters and pass 100 of the timer's 3600, then quit.
        rewards.ClaimNextDailyReward();
        ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData.totalMetersDriven += 4000f;
        Host.Frames(1, 100f);
        ManagerBlueprint.Instance.GetBlueprintInfoByID(BlueprintID.car_005_02).persistentData.owned = true;
        Host.Quit();

        // Reset keeps the save folder, so after restarting day 0 is still claimed, day 1 waits,
        // 6000 meters remain and the timer sits near 3500.
        Host.Reset(saveDir, Enum.GetNames(typeof(Scenes)));
        rewards = StartGame();
        Assert.Equal(DailyRewardStatus.AlreadyClaimed, Day(rewards, 0).dailyRewardStatus);
        Assert.Equal(DailyRewardStatus.WaitingToClaim, Day(rewards, 1).dailyRewardStatus);
        Assert.Equal(1, rewards.nextDailyRewardIndex);
        Assert.Equal(6000f, ((DistanceRewardInfo_DAO)rewards.distanceRewardInfo.persistentData).distanceLeft);
        Assert.InRange(((TimeReward_DAO)rewards.timeRewardInfo.persistentData).timeLeft, 3400f, 3500f);
        // Only the blueprint that was set owned comes back owned; its neighbour car_005_01 does
        // not.
        Assert.True(ManagerBlueprint.Instance.GetBlueprintInfoByID(BlueprintID.car_005_02).persistentData.owned);
        Assert.False(ManagerBlueprint.Instance.GetBlueprintInfoByID(BlueprintID.car_005_01).persistentData.owned);
    }

    [Fact]
    public void AnOlderDailyRecordIsTakenInForADayTheSaveLacks()
    {
        // Daily records written before the scene starts are taken in at start; day 1 carries
        // skipTimeCondition, so it is ready without waiting a day.
        Place<Persistent>("Managers");
        var claimed = new DailyRewardsInfo_Persistent(0) { DAO = new DailyRewardInfo_DAO { rewardID = 0, _day = 1, _dailyRewardStatus = DailyRewardStatus.AlreadyClaimed } };
        var current = new DailyRewardsInfo_Persistent(1) { DAO = new DailyRewardInfo_DAO { rewardID = 1, _day = 2, _currentDailyReward = true, _skipTimeCondition = true } };
        claimed.SetDataToFileAndCloud();
        current.SetDataToFileAndCloud();
        Host.Frame();
        ManagerRewards rewards = StartGame();

        Assert.Equal(DailyRewardStatus.AlreadyClaimed, Day(rewards, 0).dailyRewardStatus);
        Assert.Equal(1, rewards.nextDailyRewardIndex);
        Assert.True(rewards.IsDailyRewardReadyToBeClaimed());
        // The loaded day 1 record is the same object the save manager returns for ID 1, not a
        // copy.
        Assert.Same(Day(rewards, 1), ManagerSaveGame.Instance.GetPersistentByID<DailyRewardInfo_DAO>(1));
    }

    [Fact]
    public void BlueprintsAreKnownByCarAndCountedAndTheQueriesHoldTheEconomyRows()
    {
        StartGame();
        ManagerBlueprint blueprints = ManagerBlueprint.Instance;
        var announced = new List<BlueprintID>();
        blueprints.OnNewBlueprint += announced.Add;

        // There is one blueprint record per BlueprintID value, and car_005 has five of them.
        Assert.Equal(Enum.GetValues(typeof(BlueprintID)).Length, blueprints.GetBlueprintsInfo().Length);
        Assert.Equal(5, blueprints.GetBlueprintsInfoByCarID(CarID.car_005).Length);
        Assert.Equal(CarID.car_025, blueprints.GetBlueprintInfoByID(BlueprintID.car_025_07).carID);
        blueprints.GetBlueprintInfoByID(BlueprintID.car_013_02).persistentData.owned = true;
        blueprints.GetBlueprintInfoByID(BlueprintID.car_013_09).persistentData.owned = true;
        // A blueprint's multiplier is the number of blueprints its car owns: car_013 owns two,
        // car_020 none.
        Assert.Equal(2, blueprints.GetBlueprintsAmountOwnedByCarID(CarID.car_013));
        Assert.Equal(2, blueprints.GetBlueprintsMultiplier(BlueprintID.car_013_05));
        Assert.Equal(0, blueprints.GetBlueprintsMultiplier(BlueprintID.car_020_01));
        blueprints.LaunchNewBlueprintEvent(BlueprintID.car_013_09);
        Assert.Equal(new[] { BlueprintID.car_013_09 }, announced);

        ManagerData data = ManagerData.Instance;
        // Reward rows come as distance, time, then the three daily days; GetIDs_Int returns each
        // row's reward type as an int, not its rewardID.
        Assert.Equal(new[] { (0, RewardType.distance), (1, RewardType.time), (0, RewardType.daily), (1, RewardType.daily), (2, RewardType.daily) },
            data.rewardsQuery.GetRewardInfo().Select(x => (x.rewardID, x.rewardType)));
        Assert.Equal(new[] { (int)RewardType.distance, (int)RewardType.time, (int)RewardType.daily, (int)RewardType.daily, (int)RewardType.daily }, data.rewardsQuery.GetIDs_Int());
        // A store item that matches no reward gives null.
        Assert.Null(data.rewardsQuery.GetRewardInfoByStoreItem(new StoreItem()));
        // Blueprint rows start with car_025 and end with car_005_05.
        Assert.Equal((int)CarID.car_025, data.blueprintQuery.GetIDs_Int()[0]);
        Assert.Equal(BlueprintID.car_005_05, data.blueprintQuery.GetBlueprintInfo().Last().blueprint);
    }

    [Fact]
    public void APlayerPicksABlueprintOnceAndGroupsFollowTheToggle()
    {
        StartGame();
        var announced = new List<BlueprintID>();
        ManagerBlueprint.Instance.OnNewBlueprint += announced.Add;
        Blueprint Pickup(BlueprintID id) => Place<Blueprint>(id.ToString(), b => { b.blueprint = id; b.gameObject.AddComponent<GameplayFX_AudioEvent>(); });
        Blueprint blueprint = Pickup(BlueprintID.car_025_01);
        Host.Frame();

        // Only a collider tagged Player takes the pickup; taking it hides the pickup, announces it
        // and marks it owned.
        blueprint.SendMessage("OnTriggerEnter", new GameObject("Traffic").AddComponent<CapsuleCollider>());
        Assert.True(blueprint.gameObject.activeSelf);
        CapsuleCollider car = new GameObject("Car") { tag = "Player" }.AddComponent<CapsuleCollider>();
        blueprint.SendMessage("OnTriggerEnter", car);
        Assert.False(blueprint.gameObject.activeSelf);
        Assert.Equal(new[] { BlueprintID.car_025_01 }, announced);
        Assert.True(ManagerBlueprint.Instance.GetBlueprintInfoByID(BlueprintID.car_025_01).persistentData.owned);

        // All of a car's blueprints picked unlock it by its blueprint way (car_005's row takes one here).
        CarInfo car5 = ManagerCarInfo.Instance.GetCarInfoByCarID(CarID.car_005);
        // This five-blueprint requirement gives car_005 a way to unlock: the car stays locked
        // through the first four pickups and unlocks on the fifth.
        car5.carPrice.requirements.Add(new[] { new Requirement { requirementType = RequirementType.blueprints, valueToFinish = 5 } });
        Blueprint[] pickups = ManagerBlueprint.Instance.GetBlueprintsInfoByCarID(CarID.car_005).Select(b => Pickup(b.blueprint)).ToArray();
        Host.Frame();
        foreach (Blueprint pickup in pickups)
        {
            Assert.False(ManagerSaveGame.Instance.IsCarUnlocked(CarID.car_005));
            pickup.SendMessage("OnTriggerEnter", car);
        }
        Assert.Equal(5, car5.blueprintCounter);
        Assert.True(ManagerSaveGame.Instance.IsCarUnlocked(CarID.car_005));

        // Turning blueprints off hides the existing group, and a group placed later starts hidden
        // too.
        ActionPhaseLogic actionPhase = Place<ActionPhaseLogic>("ActionPhase");
        GameObject group = Place<BluePrintGroup>("Group").gameObject;
        Host.Frame();
        actionPhase.ToggleBlueprints(false);
        Assert.False(group.activeSelf);
        GameObject later = Place<BluePrintGroup>("Later").gameObject;
        Host.Frame();
        Assert.False(later.activeSelf);
    }

    [Fact]
    public void TheDailyPanelSetsUpItsDaysAndALostConnectionShowsTheNoInternetPopup()
    {
        StartGame();
        // Clearing the callback and marking the network unreachable sends Show down its
        // no-internet path.
        InternetTimeUtility.InternetAvailable = null;
        Application.internetReachability = NetworkReachability.NotReachable;
        // The root stays inactive while the panels are built under it, and is turned on only once
        // their fields are set.
        GameObject root = new GameObject("Screens");
        root.SetActive(false);
        root.AddComponent<GameScreenHandler>();
        UINoInternet noInternet = UI<UINoInternet>("NoInternet", null, root.transform);
        UIDailyReward panel = UI<UIDailyReward>("Daily", p => { p.lbBody = Label(); p.dailyRewardItems = new[] { Element(), Element(), Element() }; }, root.transform);
        root.SetActive(true);
        Host.Frame();

        // Show writes the no-internet text and sets up the three days: today, tomorrow, and the
        // car day with its car image.
        panel.Show();
        Assert.Equal("This content requires an internet connection", panel.lbBody.text);
        UIDailyRewardElement[] days = panel.dailyRewardItems;
        Assert.True(days[0].Today_View.gameObject.activeSelf && days[1].Tomorrow_View.gameObject.activeSelf && days[2].rewardImage_car.gameObject.activeSelf);
        Assert.Equal(("250", "500"), (days[0].lbReward.text, days[1].lbReward.text));
        // Show leaves InternetAvailable set; calling it with false makes the no-internet panel the
        // current one.
        InternetTimeUtility.InternetAvailable(false);
        Host.Frame();
        Assert.Same(noInternet, Panel.actualPanel);
    }

    [Fact]
    public void TheClaimPopupShowsMoneyOrCarAndOkHidesIt()
    {
        StartGame();
        var popup = UI<UIDailyRewardComplete_PopUp>("Claimed", p =>
        {
            (p.sp_car, p.sp_currency, p.lb_currency) = (Place<Image>("Car"), Place<Image>("Money"), Label());
            p.ui_sound = Place<UI_AudioEvent>("Sound", e => e.uiSoundType = UI_SOUND_TYPE.ButtonClick);
        });
        Button ok = popup.gameObject.AddComponent<Button>();
        ok.onClick.AddListener(popup.RewardsSuccessPopUP_OkButton);

        // A money reward shows the amount and the currency image; a car reward swaps to the car
        // image.
        popup.InitPopUP(250, CarID.none);
        Assert.Equal("250", popup.lb_currency.text);
        Assert.True(popup.sp_currency.gameObject.activeSelf && !popup.sp_car.gameObject.activeSelf);
        popup.InitPopUP(0, CarID.car_001);
        Assert.True(popup.sp_car.gameObject.activeSelf && !popup.sp_currency.gameObject.activeSelf);
        // OK hides the popup and plays the button-click sound through the assigned audio event.
        Click(ok);
        Assert.False(popup.gameObject.activeSelf);
        Assert.Equal("Audio/UI/ButtonClick", BriteTiaProxy.Instance.managerAudioInstance.ui_AudioControllerManager.SourceFX.clip.name);
    }

    [Fact]
    public void TheRewardButtonShowsUnlessChallengesAreOffOrItIsNotInteractable()
    {
        ManagerRewards rewards = StartGame();
        // Clears handlers left from earlier tests.
        Panel.PanelShowed = null;
        GameObject go = new GameObject("RewardButton");
        // The object stays inactive until both tweens and the CanvasGroup are attached; once
        // active, the in tween is on and the out tween off.
        go.SetActive(false);
        AimUIFX_Tween Tween(string name)
        {
            var tween = Place<AimUIFX_TweenPosition_Simple>(name, t => { t.transform.SetParent(go.transform); t.animationTime = 0.5f; });
            tween.animationTarget = tween.gameObject.AddComponent<RectTransform>();
            return tween;
        }
        AimUIFX_Tween tweenIn = Tween("Reward_in"), tweenOut = Tween("Reward_out");
        CanvasGroup group = go.AddComponent<CanvasGroup>();
        go.AddComponent<RewardNotification>().canvasGroup = group;
        go.SetActive(true);
        Assert.True(tweenIn.gameObject.activeSelf && !tweenOut.gameObject.activeSelf);

        // While the CanvasGroup is not interactable, a shown panel hides both tweens; once it is
        // interactable again, a claim shows the in tween.
        group.interactable = false;
        ScreenHandler.PanelShowed(null, true);
        Assert.False(tweenIn.gameObject.activeSelf || tweenOut.gameObject.activeSelf);
        group.interactable = true;
        rewards.ClaimNextDailyReward();
        Assert.True(tweenIn.gameObject.activeSelf);
        // Eleven frames of 0.05 pass the 0.5 animation time, and with interaction off the in tween
        // ends hidden.
        group.interactable = false;
        Host.Frames(11, 0.05f);
        Assert.False(tweenIn.gameObject.activeSelf);
        group.interactable = true;
        // With the challenge system off, reaching the 10000-meter distance reward does not show
        // the button; the flag is set back to true at the end.
        ConfigurationManager.instance.configurationData.EnableChallengeSystem = false;
        ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData.totalMetersDriven += 10000f;
        Assert.False(tweenIn.gameObject.activeSelf);
        ConfigurationManager.instance.configurationData.EnableChallengeSystem = true;
    }

    [Fact]
    public void TheBlueprintToastShowsTheOwnedCountAndHidesAfterTwoSecondsOrWhenTheLogoLands()
    {
        StartGame();
        // Only car_013_02 is owned, so the toast for car_013_05 shows that car's sprite and a
        // count of 1.
        ManagerBlueprint.Instance.GetBlueprintInfoByID(BlueprintID.car_013_02).persistentData.owned = true;
        var toast = UI<UIBlueprintToast>("BlueprintToast", t => { t.spCar = Place<Image>("Car"); t.lbValue = Label(); });

        toast.Show(BlueprintID.car_013_05);
        Assert.Equal(("car_013_05", "1"), (toast.spCar.sprite.name, toast.lbValue.text));
        // Nineteen frames of 0.1 (1.9 seconds) keep the toast shown; two more pass two seconds and
        // hide it.
        Host.Frames(19, 0.1f);
        Assert.True(toast.HUDIsShowed());
        Host.Frames(2, 0.1f);
        Assert.False(toast.HUDIsShowed());
        // When shown again, the toast hides at once when the logo-landed event is raised.
        toast.Show(BlueprintID.car_013_05);
        BrireVio.Events.Subscriptions.BlueprintLogoFinishedFlyingToClipboard.Raise();
        Assert.False(toast.HUDIsShowed());
    }
}
