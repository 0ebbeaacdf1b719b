/*
 * Tests for the store. They cover the catalogue and its lookups, unlock requirements, receipt
 * parsing, paid and unpaid purchases, and the game screen handler's panels. Every test begins with
 * StartGame, which resets static flags and starts the offline start scene. The UI tests then call
 * Screens, which builds the handler with its popups, the store and eight store entries while
 * inactive, and then activates them all at once. In these tests a purchase succeeds only for a
 * product id passed to UnityPurchasing.MarkPaid. Showing advances frames before a panel's state is
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Audio.ManagerAudio;
using BrireVio.Billing;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class StoreTests : World
{
    // The game as it starts with no save, offline, in a regular (not promotional) build.
    private static void StartGame()
    {
        // Static flags live on between tests in one process, so each test starts with an
        // unconsumed starter pack and no ad removal. Nulling the two static events drops handlers
        // that earlier tests attached, such as the counter added in the paid-purchase test.
        PlayerInfo_Persistent._starterPackConsumed = PlayerInfo_Persistent._hasRemoveAds = false;
        Panel.PanelShowed = null;
        UIStoreSuccessStarterPack.StarterPackPopUpPreShowed = null;
        Game.IsPromotionalRelease = false;
        Game.EnableMicrotransaction = true;
        BackOfficeManager.EnableInAppPurchase = false;
        // Offline reachability makes the store open its no-internet popup in the store-opening
        // test, until that test sets a network.
        Application.internetReachability = NetworkReachability.NotReachable;
        StartScene.Create();
        // Two frames pass after the start scene is created, so its setup has run before the first
        // lookup into the data managers.
        Host.Frames(2);
    }

    /// <summary>
    /// These shortcuts read through the managers on every use, so they see the instances made by
    /// the current StartGame.
    /// </summary>
    private static StoreQuery Store => ManagerData.instance.storeQuery;
    private static PlayerInfo_DAO Player => ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData;
    /// <summary>
    /// Tests read Credits before and after an action and compare the difference, such as credits +
    /// 5000, not absolute amounts.
    /// </summary>
    private static int Credits => Player.data.currencyQuantity;
    private static Text Label() => Place<Text>("Label");
    private static Button NewButton() => Place<Button>("Button");
    /// <summary>
    /// Success popups get a sound component set to the popup sound type for their audio field.
    /// </summary>
    private static UI_AudioEvent Sound() => Place<UI_AudioEvent>("Sound", s => s.uiSoundType = UI_SOUND_TYPE.Popup);

    [Fact]
    public void TheCatalogueFollowsTheShopOrderAndLooksUpItsItems()
    {
        StartGame();

        // The seven entries are the shop order, and GetStoreItemByOrder(n) returns the nth. Order
        // 3 is remove_ads, typed as the no-ads item. Order 7 is one past the last, so it gives
        // null.
        Assert.Equal(new[] { StoreItems.watch_video, StoreItems.minipack, StoreItems.bigpack, StoreItems.remove_ads, StoreItems.daily_reward, StoreItems.km_reward, StoreItems.time_reward },
            Store.storeItems.Select(item => item.item));
        Assert.IsType<IAPNoAdsStoreItem>(Store.GetStoreItemByOrder(3));
        Assert.Null(Store.GetStoreItemByOrder(7));
        IAPStoreItem mini = Store.GetIAPStoreItem(StoreItems.minipack);
        // Lookup by item and lookup by order return the same object, so state set through one
        // path, such as internetData or placement, is seen through the other.
        Assert.Same(mini, Store.GetStoreItemByOrder(1));
        Assert.Equal(("0,99 €", "minipack", 5000, "str_iap_shop_minipack", ProductType.Consumable), (mini.GetPrice(), mini.GetProductId(), mini.GetRewardAmount(), mini.GetStoreName(), mini.productType));
        Assert.Equal(ProductType.NonConsumable, Store.GetIAPStoreItem(StoreItems.remove_ads).productType);
        IAPStarterPackStoreItem starter = Store.GetStarterPack();
        // A store order of -1 keeps the starter pack out of the ordered list; it is reached
        // through GetStarterPack.
        Assert.Equal((5000, CarID.car_004, 86400, -1), (starter.currency, starter.carID, starter.timer, starter.storeOrder));
        // A need of 3000 fits in the minipack's 5000 and gets the minipack. A need of 5001, one
        // over, gets the bigpack, and so does 90000, so the bigpack is expected even when no pack
        // covers the need.
        Assert.Equal(new[] { StoreItems.minipack, StoreItems.bigpack, StoreItems.bigpack }, new[] { 3000f, 5001f, 90000f }.Select(need => Store.GetRecommendedPurchase(need).item));
        Assert.Equal(500, Store.GetVanity().paint_price);
        // Orders 4, 5 and 6 are daily_reward, km_reward and time_reward, paying 250, 500 and 250
        // credits.
        Assert.Equal((250, 500, 250), (Store.GetStoreItemByOrder(4).GetRewardAmount(), Store.GetStoreItemByOrder(5).GetRewardAmount(), Store.GetStoreItemByOrder(6).GetRewardAmount()));
    }

    [Fact]
    public void RequirementsKeepTheirValuesAndFinishAtTheirThreshold()
    {
        // Each requirement pairs a threshold with the car it unlocks; a challenge carries no
        // amount and finishes at 1.
        Requirement[] requirements = { new CurrencyReq(4000, "car_002"), new MetersReq(20000, "car_002"), new BlueprintReq(3, "blueprint_000", "car_005"), new ChallengeReq(ChallengeID.radar_1, CarID.car_003) };
        Assert.Equal(new[] { (CarID.car_002, RequirementType.currency, 4000), (CarID.car_002, RequirementType.distance, 20000), (CarID.car_005, RequirementType.blueprints, 3), (CarID.car_003, RequirementType.challenge, 1) },
            requirements.Select(r => (r.carID, r.requirementType, r.valueToFinish)));
        Assert.Equal(ChallengeType.radar, ((ChallengeReq)requirements[3]).type);
        // The threshold is inclusive: 3999 is short, while 4000 and above count as finished.
        Assert.Equal(new[] { false, true, true }, new[] { 3999, 4000, 4001 }.Select(v => requirements[0].CheckIfConditionIsFinished(v)));
        // Distance is checked as a float, so 19999.5, half a unit short, is still unfinished.
        Assert.Equal((false, true), (requirements[1].CheckIfConditionIsFinished(19999.5f), requirements[1].CheckIfConditionIsFinished(20000f)));
        Assert.Equal((false, true), (requirements[3].CheckIfConditionIsFinished(0), requirements[3].CheckIfConditionIsFinished(1)));
    }

    [Fact]
    public void AReceiptIsParsedIntoItsPayloadKeepingWhatThePayloadLacks()
    {
        // The seeded values show which fields the parse overwrites: json starts as "old" and
        // signature as "kept".
        var receipt = new CustomParserReceipt { payloadParsed = new CustomParserReceipt.PayloadReceipt { json = "old", signature = "kept" } };

        // The payload is a JSON string whose json field holds another JSON string. After parsing,
        // json holds the inner text unescaped once, and signature, which the payload lacks, keeps
        // its seeded value.
        receipt.ParseReceipt("""{"Store":"GooglePlay","TransactionID":"t1","Payload":"{\"json\":\"{\\\"orderId\\\":\\\"o1\\\"}\"}"}""");

        Assert.Equal(("{\"orderId\":\"o1\"}", "kept"), (receipt.payloadParsed.json, receipt.payloadParsed.signature));
        // The top-level Store field is expected to stay null even though the receipt text names a
        // store.
        Assert.Null(receipt.Store);
    }

    [Fact]
    public void TheStarterPackGivesItsCreditsAndCarOnceAndTheHutTurnsToGetCredits()
    {
        StartGame();
        // The hut starts with the starter pack offer shown and the get-credits label hidden;
        // buying the pack is expected to swap them.
        UIGetCreditsHut hut = Place<UIGetCreditsHut>("Hut", h => { h.starterpackParent = new GameObject("Starter"); h.lbGetCredits = new GameObject("GetCredits"); });
        Assert.Equal((true, false), (hut.starterpackParent.activeSelf, hut.lbGetCredits.activeSelf));
        IAPStarterPackStoreItem pack = Store.GetStarterPack();
        int credits = Credits;
        // With the product not marked paid, the purchase does not complete: the pack stays
        // unconsumed and credits are unchanged.
        pack.DoPurchase();
        Assert.False(Player.starterPackConsumed);
        Assert.Equal(credits, Credits);

        UnityPurchasing.MarkPaid("starter_pack");
        // Once starter_pack is marked paid, the same call succeeds and grants what the pack's
        // fields say: 5000 credits and car_004.
        pack.DoPurchase(Placements_Purchase.main_menu);

        Assert.True(Player.starterPackConsumed);
        Assert.True(ManagerSaveGame.Instance.IsCarUnlocked(CarID.car_004));
        Assert.Equal(credits + 5000, Credits);
        Assert.Equal((false, true), (hut.starterpackParent.activeSelf, hut.lbGetCredits.activeSelf));
    }

    // The screens' tests: ScreenHandler.cs and GameScreenHandler.cs enter the build once the other
    // areas' screens they hold compile (see the store issue's report).
    // A screen under parent as the scene holds it: panels with Canvas and a disabled raycaster.
    private static T Child<T>(Transform parent, Action<T> fields = null) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        // The object stays inactive while components are added and fields are filled, because
        // Unity runs Awake and OnEnable only when it becomes active. T therefore first runs with
        // its fields already set, at the SetActive(true) below.
        go.SetActive(false);
        go.transform.SetParent(parent);
        // Panels get a Canvas and a disabled GraphicRaycaster before T is added, so T finds them
        // on its object when it wakes.
        if (typeof(Panel).IsAssignableFrom(typeof(T)))
        {
            go.AddComponent<Canvas>();
            go.AddComponent<GraphicRaycaster>().enabled = false;
        }
        T component = go.AddComponent<T>();
        // The optional callback fills the serialized fields a scene would otherwise assign.
        fields?.Invoke(component);
        go.SetActive(true);
        return component;
    }

    // The game scene's screen handler with the store's popups, a top bar, the daily reward panel and
    // the store with its scroll of entries (one element more than the shop lists).
    private static GameScreenHandler Screens()
    {
        GameObject root = new GameObject("Screens");
        // The root stays inactive until every child exists, so the handler and all its panels wake
        // together with the whole hierarchy in place.
        root.SetActive(false);
        root.AddComponent<Canvas>();
        root.AddComponent<CanvasGroup>();
        GameScreenHandler screens = root.AddComponent<GameScreenHandler>();
        screens.eventSystem = Place<EventSystem>("EventSystem");
        Transform t = root.transform;
        Child<UIStoreFailed>(t);
        Child<UIStoreNoInternet>(t);
        Child<UINoInternet>(t);
        // There are two loading panels, one for purchases and one for scenes; the unpaid-purchase
        // test tells them apart.
        Child<UILoadingProcess>(t);
        Child<UILoadingProcess>(t);
        Child<PurchasesRestoredPopup>(t);
        Child<UIStarterPack>(t);
        Child<NeedMoreCredits>(t);
        Child<Topbar>(t);
        Child<UIStoreSuccess>(t, p => { p.lbAmount = Label(); p.moneySprite = new GameObject("Money"); p.audioFX = Sound(); });
        Child<UIStoreSuccessText>(t, p => p.lbAmount = Label());
        Child<UIStoreSuccessStarterPack>(t, p => { p.lbAmount = Label(); p.audioFX = Sound(); });
        Child<UIDailyReward>(t, p => { p.lbBody = Label(); p.dailyRewardItems = new UIDailyRewardElement[0]; });
        UIStore store = Child<UIStore>(t, s =>
        {
            s.starterPackCanvas = Place<Canvas>("StarterPack");
            s.scroll = Place<ScrollRect>("Scroll");
            s.scroll.content = Place<RectTransform>("Content");
        });
        // Eight entries for a seven-item shop, so the last entry is a spare that the entries test
        // expects to stay hidden.
        for (int i = 0; i < 8; i++)
        {
            Child<UIStoreElement>(store.scroll.content, e =>
            {
                e.store = store;
                (e.btClaim, e.btBuy, e.btView) = (NewButton(), NewButton(), NewButton());
                (e.lbPrice, e.lbTitle, e.lbReward, e.lbVideoNot, e.lbProgress) = (Label(), Label(), Label(), Label(), Label());
                (e.sliderParent, e.rewardParent, e.incentivizedParentIOS, e.incentivizedParentAndroid) = (new GameObject("Slider"), new GameObject("Reward"), new GameObject("IOS"), new GameObject("Android"));
                e.slider = Place<Slider>("Slider");
            });
        }
        root.SetActive(true);
        // One frame lets the newly active components run Start before a test touches them.
        Host.Frame();
        return screens;
    }

    /// <summary>
    /// Builds a buy button for one item kind with a price label, which it fills from the item's
    /// price (4,99 € for the bigpack).
    /// </summary>
    private static T Button<T>(StoreItems kind) where T : StoreItemButton => Place<T>("BuyButton", b => { b.kindItem = kind; b.lbPrice = Label(); });

    private static bool Showing(Panel panel)
    {
        // Fifteen frames let frame-driven show and hide work finish before IsShowed is read. A
        // negative assertion through Showing therefore checks that the panel is still hidden, or
        // became hidden, after that time.
        Host.Frames(15);
        return panel.IsShowed();
    }

    [Fact]
    public void AnUnpaidPurchaseFailsAndGrantsNothing()
    {
        StartGame();
        GameScreenHandler screens = Screens();
        StoreItemButton button = Button<StoreItemButton>(StoreItems.bigpack);
        Assert.Equal("4,99 €", button.lbPrice.text);
        int credits = Credits;

        // Nothing is marked paid, so the bigpack purchase fails and only the failed popup appears.
        button.ClickAction();

        Assert.True(Showing(screens.failedPurchase));
        Assert.Equal(credits, Credits);
        Assert.False(screens.successfullPurchaseText.IsShowed());
        // After the purchase loading panel gets Show(false), the scenes loading panel is expected
        // hidden, so the two fields hold separate panels.
        screens.loadingPurchase.Show(false);
        Assert.False(screens.loadingScenes.IsShowed());
    }

    [Fact]
    public void APaidPurchaseGrantsItsItemShowsItsPopupAndClosesTheCreditsOfferOnItsPackOnly()
    {
        StartGame();
        GameScreenHandler screens = Screens();
        NeedMoreCredits needMore = screens.needMoreCredits;
        // The offer opens for 1000 credits, and its get-credits button is pressed before its pack
        // is paid, so the offer stays open.
        needMore.Show(1000);
        needMore.GetCreditsButton();
        int credits = Credits;
        UnityPurchasing.MarkPaid("minipack");
        UnityPurchasing.MarkPaid("remove_ads");

        // The minipack pays 5000 and shows the text popup, but the offer stays open because only
        // its own pack closes it.
        Button<StoreItemButton>(StoreItems.minipack).ClickAction();
        Assert.Equal(credits + 5000, Credits);
        Assert.True(Showing(screens.successfullPurchaseText));
        Assert.Equal("5000", screens.successfullPurchaseText.lbAmount.text);
        Assert.True(needMore.IsShowed());

        // With lmt_pack_500 paid, the same button now grants 500, making 5500 in all. The popup
        // text becomes 500 and the offer closes.
        UnityPurchasing.MarkPaid("lmt_pack_500");
        needMore.GetCreditsButton();
        Assert.Equal(credits + 5500, Credits);
        Assert.Equal("500", screens.successfullPurchaseText.lbAmount.text);
        Assert.False(Showing(needMore));

        // Remove ads grants no credits: its popup reads 0 with the money sprite hidden.
        Button<StoreItemButton>(StoreItems.remove_ads).ClickAction();
        Assert.True(Player.hasRemoveAds);
        Assert.True(Showing(screens.successfullPurchase));
        Assert.Equal(("0", false), (screens.successfullPurchase.lbAmount.text, screens.successfullPurchase.moneySprite.activeSelf));

        int announced = 0;
        // Counts the static pre-show event. StartGame nulled it, so only this handler is counted.
        UIStoreSuccessStarterPack.StarterPackPopUpPreShowed += () => announced++;
        UnityPurchasing.MarkPaid("starter_pack");
        StarterPackButton starter = Button<StarterPackButton>(StoreItems.starter_pack);
        // The placement set on the button is expected to be copied to the starter pack store item
        // when it is bought.
        starter.placement = Starterpack_Placement.store_scroll;
        starter.ClickAction();
        Assert.Equal((1, "5000", Starterpack_Placement.store_scroll), (announced, screens.successfullPurchaseStarterPack.lbAmount.text, Store.GetStarterPack().placement));
        Assert.True(Showing(screens.successfullPurchaseStarterPack));
        screens.successfullPurchaseStarterPack.CloseStarterPack();
        Assert.False(screens.successfullPurchaseStarterPack.IsShowed());
    }

    [Fact]
    public void RestoringWithNothingPaidShowsTheRestoredPopupAndAPaidNoAdsComesBack()
    {
        StartGame();
        GameScreenHandler screens = Screens();
        RestorePurchasesButton button = Place<RestorePurchasesButton>("Restore");
        // The click goes through the event system's pointer-click dispatch, as a tap would.
        void Click() => ExecuteEvents.Execute(button.gameObject, new PointerEventData(null), ExecuteEvents.pointerClickHandler);

        // With nothing paid, restore still ends with the restored popup.
        Click();
        Assert.True(Showing(screens.restoredPurchases));
        screens.restoredPurchases.CloseButton();
        UnityPurchasing.MarkPaid("remove_ads");
        // With remove_ads paid, restore grants it again, and the success popup shows in place of
        // the restored popup.
        Click();

        Assert.True(Player.hasRemoveAds);
        Assert.False(Showing(screens.restoredPurchases));
        Assert.True(screens.successfullPurchase.IsShowed());
    }

    [Fact]
    public void TheStoreOpensAtTheTopWithItsHeaderTellsAnOfflineDeviceAndOpensItsDailyPage()
    {
        StartGame();
        GameScreenHandler screens = Screens();
        UIStore store = screens.store;
        var shown = new List<bool>();
        // Records each OnShow argument. The expected true, false, true, false matches the store's
        // two Show and two Hide calls, so opening and closing the daily page raise no OnShow.
        store.OnShow += (panel, show) => shown.Add(show);
        // The content is moved off the origin so the test can see Show reset it to zero.
        store.scroll.content.anchoredPosition = new Vector2(300f, 0f);

        store.Show();
        Assert.True(Showing(store));
        Assert.Equal(Vector2.zero, store.scroll.content.anchoredPosition);
        // The pack is not yet consumed, so its canvas is on; the device is offline, so the
        // no-internet popup opens with the store.
        Assert.True(store.starterPackCanvas.gameObject.activeSelf);
        Assert.True(screens.purchaseNoInternet.IsShowed());

        // The daily page turns off the starter pack canvas and disables the store component;
        // hiding the daily page turns both back on.
        store.OpenDailyReward();
        Assert.True(Showing(screens.dailyReward));
        Assert.False(store.starterPackCanvas.gameObject.activeSelf || store.enabled);
        screens.dailyReward.Hide();
        Assert.True(store.starterPackCanvas.gameObject.activeSelf && store.enabled);

        // A claimed reward uses the success popup with the money sprite shown, unlike remove ads.
        store.ShowPopupRewardClaimed(250);
        Assert.Equal(("250", true), (screens.successfullPurchase.lbAmount.text, screens.successfullPurchase.moneySprite.activeSelf));
        store.Hide();
        screens.purchaseNoInternet.Hide();
        // With the pack consumed and a network available, the canvas stays off and no no-internet
        // popup comes.
        Player.starterPackConsumed = true;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        store.Show();
        Assert.False(store.starterPackCanvas.gameObject.activeSelf);
        Assert.False(Showing(screens.purchaseNoInternet));
        store.Hide();
        Application.internetReachability = NetworkReachability.NotReachable;
        // After Hide, the canvas is expected active again even though the pack is consumed.
        Assert.True(store.starterPackCanvas.gameObject.activeSelf);
        Assert.Equal(new[] { true, false, true, false }, shown);
    }

    [Fact]
    public void StoreEntriesShowTheirItemsAndClaimTheirRewardsWhenReady()
    {
        StartGame();
        GameScreenHandler screens = Screens();
        // Entries sit in shop order: index 0 is watch_video, 1 minipack, 4 daily_reward and 5
        // km_reward. Passing true includes inactive entries, which is needed to reach the hidden
        // eighth.
        UIStoreElement[] elements = screens.store.scroll.content.GetComponentsInChildren<UIStoreElement>(true);
        UIStoreElement mini = elements[1], daily = elements[4], km = elements[5], video = elements[0];
        Assert.Equal(("Mini pack", "0,99 €", "5000"), (mini.lbTitle.text, mini.lbPrice.text, mini.lbReward.text));
        Assert.Equal((true, false, false), (mini.btBuy.gameObject.activeSelf, mini.btClaim.gameObject.activeSelf, mini.btView.gameObject.activeSelf));
        // Offline, the video entry shows its view button together with its no-video label.
        Assert.True(video.btView.gameObject.activeSelf && video.lbVideoNot.gameObject.activeSelf);
        Assert.False(elements[7].gameObject.activeSelf);
        Assert.True(km.sliderParent.activeSelf && !km.btClaim.interactable);
        int credits = Credits;

        video.ClickAction();
        // After the click, the Android incentive container is expected on and the iOS one off.
        Assert.True(video.incentivizedParentAndroid.activeSelf && !video.incentivizedParentIOS.activeSelf);
        // The distance is not reached yet, so clicking the km entry grants nothing.
        km.ClickAction();
        Assert.Equal(credits, Credits);
        // 4000 shows after 31 frames as 0.4 and "40%", which puts the goal at 10000. Another 6000
        // reaches it and makes Claim interactable.
        Player.DistanceChanged(4000f);
        screens.store.Show();
        Host.Frames(31);
        Assert.Equal(0.4f, km.slider.value, 3);
        Assert.Equal("40%", km.lbProgress.text);
        Player.DistanceChanged(6000f);
        Assert.True(km.btClaim.interactable);
        km.ClickAction();
        daily.ClickAction();

        // The km reward pays 500 and the daily reward 250, 750 together. The popup shows the last
        // claim's 250, and both Claim buttons turn off once claimed.
        Assert.Equal(credits + 750, Credits);
        Assert.Equal("250", screens.successfullPurchase.lbAmount.text);
        Assert.False(km.btClaim.interactable || daily.btClaim.interactable);
    }

    [Fact]
    public void NeedMoreCreditsPicksItsOfferByTheSwitchesAndGivesBackThePanelAndBar()
    {
        StartGame();
        GameScreenHandler screens = Screens();
        NeedMoreCredits needMore = screens.needMoreCredits;
        Topbar bar = screens.GetComponentInChildren<Topbar>();
        // The bar is shown and the daily reward set as the active panel, so the test can see what
        // the offer hides and gives back.
        bar.Show(false);
        screens.currentActivePanel = screens.dailyReward;
        ConfigurationData config = ConfigurationManager.instance.configurationData;

        // Opening the offer for 2000 hides the top bar. With back-office purchasing off and
        // nothing paid, its get-credits button shows the failed popup.
        needMore.Show(2000);
        Assert.False(bar.IsShowed());
        needMore.GetCreditsButton();
        Assert.True(Showing(screens.failedPurchase));
        // Hiding the offer brings back both the bar and the panel that was active before.
        needMore.Hide();
        Assert.True(Showing(bar) && screens.dailyReward.IsShowed());

        BackOfficeManager.EnableInAppPurchase = true;
        // With back-office purchasing on and a local price on the offer's pack, the button opens
        // the starter pack over the store.
        Store.GetIAPStoreItem(StoreItems.lmt_Pack_500).internetData = new ProductMetadata { localizedPrice = 150m };
        needMore.GetCreditsButton();
        Assert.True(Showing(screens.starterPack) && screens.store.IsShowed());
        screens.store.Hide();

        // With purchasing off in both switches but ads still on, the button opens the store
        // without the starter pack canvas.
        BackOfficeManager.EnableInAppPurchase = false;
        config.EnableIAP = false;
        needMore.GetCreditsButton();
        Assert.True(Showing(screens.store));
        Assert.False(screens.store.starterPackCanvas.gameObject.activeSelf);
        screens.store.Hide();

        // With ads off as well, the button opens nothing.
        config.EnableAds = false;
        needMore.GetCreditsButton();
        Assert.False(Showing(screens.store));

        needMore.Show(2000);
        Assert.True(Showing(needMore));
        // The store button opens the store and closes the offer.
        needMore.StoreButton();
        Assert.True(Showing(screens.store));
        Assert.False(needMore.IsShowed());
    }

    [Fact]
    public void ThePromotionalStoreButtonFollowsMicrotransactionsAndTheGameOpensTheStore()
    {
        StartGame();
        GameScreenHandler screens = Screens();
        // In a promotional build with microtransactions off, the added store access makes its
        // button non-interactable, and a click opens nothing.
        Game.IsPromotionalRelease = true;
        Game.EnableMicrotransaction = false;
        Button button = Place<Button>("StoreAccess");
        button.gameObject.AddComponent<TopbarStoreAccess>();
        void Click() => ExecuteEvents.Execute(button.gameObject, new PointerEventData(null), ExecuteEvents.pointerClickHandler);

        Click();
        Assert.False(button.interactable || Showing(screens.store));
        // With microtransactions on, the next click opens the store, even while the daily reward
        // panel is showing.
        Game.EnableMicrotransaction = true;
        screens.dailyReward.Show();
        Click();
        Assert.True(button.interactable && Showing(screens.store));

        screens.store.Hide();
        // GoToStore is called with an action-phase object in the scene and still opens the store.
        Place<ActionPhaseLogic>("ActionPhase");
        screens.GoToStore();
        Assert.True(Showing(screens.store));
    }

    [Fact]
    public void TheInputGuardAndTheCanvasFollowTheirCalls()
    {
        StartGame();
        GameScreenHandler screens = Screens();
        CanvasGroup group = screens.GetComponent<CanvasGroup>();

        // DisableInput and EnableInput toggle the guard directly; DisableCanvas and EnableCanvas
        // set the CanvasGroup alpha to 0 and 1.
        screens.DisableInput();
        Assert.True(screens.InputIsBlocked());
        screens.EnableInput();
        Assert.False(screens.InputIsBlocked());
        screens.DisableCanvas();
        Assert.Equal(0f, group.alpha);
        screens.EnableCanvas();
        Assert.Equal(1f, group.alpha);
        Host.Frames(5);

        // Resuming from a pause clears the input block at once. Over the next three frames the
        // canvas is disabled, then the event system, and then both are enabled again.
        screens.DisableInput();
        Host.SendApplicationPause(false);
        Assert.False(screens.InputIsBlocked());
        Host.Frame();
        Assert.False(screens.GetComponent<Canvas>().enabled);
        Host.Frame();
        Assert.False(screens.eventSystem.enabled);
        Host.Frame();
        Assert.True(screens.eventSystem.enabled && screens.GetComponent<Canvas>().enabled);
    }
}
