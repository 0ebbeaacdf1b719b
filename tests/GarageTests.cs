/*
 * Exercises the garage side of the game through xUnit facts that build scenes from bare
 * GameObjects. The facts cover buying bundles and cars with credits, the paint garage trigger and
 * its door, the vehicle loader, unlock requirement rows, the bundle and pause screens, and toasts.
 * StartGame resets the persistent currency, distance and unlocked-car statics, then creates the
 * start scene, and most facts begin with it. Components are usually added to inactive objects,
 * wired, then activated so their startup code sees the fields already set. Host.Frame and
 * Host.Frames advance the loop between steps, and several facts switch the shared Screens root off
 * at the end.
 */
using System.Collections.Generic;
using System.Linq;
using Audio.ManagerAudio;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : World
{
    /// <summary>
    /// Clears the static persistent defaults first, so each fact starts with zero stored credits
    /// and metres and no unlocked-car list, then builds the start scene. One frame lets the
    /// managers come up before the profile's player info is returned. The bundle fact shows that
    /// the fresh profile then holds 2500 credits.
    /// </summary>
    internal static PlayerInfo StartGame()
    {
        PlayerInfo_Persistent._totalCurrency = 0;
        PlayerInfo_Persistent._totalMetersDriven = 0f;
        CarInfo_DAO.CarUnlocked = null;
        StartScene.Create();
        Host.Frame();
        return ManagerPlayerData.Instance.profilePlayerInfo;
    }

    [Fact]
    public void ABundleIsBoughtOnceWithEnoughCreditsAndUnlocksItsCars()
    {
        PlayerInfo player = StartGame();
        ManagerBundlesData bundles = ManagerBundlesData.Instance;

        // With only the starting 2500 credits the purchase is refused, and nothing is spent or
        // unlocked.
        Assert.False(bundles.PurchaseBundle(BundleID.bundle_000));
        Assert.Equal(2500, player.playerPersistentData.data.currencyQuantity);
        Assert.False(ManagerSaveGame.Instance.IsCarUnlocked(CarID.car_004));

        // 2500 + 10000 = 12500 credits. The bundle costs 12000, leaving the 500 asserted below,
        // and it unlocks both car_004 and car_005.
        player.AddCurrency(10000);
        Assert.True(bundles.PurchaseBundle(BundleID.bundle_000));
        Assert.Equal(500, player.playerPersistentData.data.currencyQuantity);
        Assert.True(ManagerSaveGame.Instance.IsCarUnlocked(CarID.car_004) && ManagerSaveGame.Instance.IsCarUnlocked(CarID.car_005));
        Assert.True(bundles.GetBundleInfo(BundleID.bundle_000).GetCarBundleOwned());
        Assert.Equal(1, bundles.GetNumOfBundlesOwned());

        // 500 + 20000 = 20500. A second purchase of an owned bundle is refused even though the
        // credits suffice, and the balance stays at 20500.
        player.AddCurrency(20000);
        Assert.False(bundles.PurchaseBundle(BundleID.bundle_000));
        Assert.Equal(20500, player.playerPersistentData.data.currencyQuantity);
        // There is no bundle info for bundle_004, so the lookup returns null rather than throwing.
        Assert.Null(bundles.GetBundleInfo(BundleID.bundle_004));
    }

    /// <summary>
    /// Looks a scene up by the enum member's name, so each Scenes member used here must match a
    /// scene name. The facts read isLoaded on the result to see whether a load or unload has
    /// finished.
    /// </summary>
    private static Scene Get(Scenes scene) => SceneManager.GetSceneByName(scene.ToString());

    // The action phase with the player's car: tagged "Player", its state, gatherer and autopilot (off).
    internal static CarStatus PlayerCar()
    {
        // The Collider added here is the one the facts pass to SendMessage as the trigger
        // argument. The returned CarStatus is where the garage id and last location are read back.
        new GameObject("ActionPhase").AddComponent<ActionPhaseLogic>();
        var car = new GameObject("car") { tag = "Player" };
        car.AddComponent<Collider>();
        car.AddComponent<AIM_CarAutopilot>();
        CarStatus status = car.AddComponent<CarStatus>();
        car.AddComponent<ReferencesGatherer>();
        return status;
    }

    /// <summary>
    /// Configures a paint garage trigger on the given object for garage city_1 and sector
    /// LA_02_SceneCITY, with a return point at (10, 0, 5). The facts compare the stored location
    /// and the spawn point against that position.
    /// </summary>
    private static AIM_ExteriorPaintGarage_SceneTrigger PaintTrigger(GameObject go)
    {
        var back = new GameObject("return");
        back.transform.position = new Vector3(10f, 0f, 5f);
        AIM_ExteriorPaintGarage_SceneTrigger trigger = go.AddComponent<AIM_ExteriorPaintGarage_SceneTrigger>();
        trigger.id = AIM_ExteriorPaintGarage_SceneTrigger.Garage_ID.city_1;
        trigger.mapSector = Scenes.LA_02_SceneCITY;
        trigger.returnSpawnPoint = back.transform;
        return trigger;
    }

    [Fact]
    public void ThePaintGarageStoresTheWayBackAndLoadsTheSectorFromTheSecondEntry()
    {
        StartGame();
        Host.Frames(2);
        CarStatus car = PlayerCar();
        AIM_ExteriorPaintGarage_SceneTrigger trigger = PaintTrigger(new GameObject("paint"));
        Host.Frame();

        // SendMessage invokes OnTriggerEnter by name with the car's collider, so no physics step
        // is needed.
        trigger.gameObject.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
        Host.Frame();
        // After the first entry nothing is recorded: the garage id is 0, there is no last location
        // and no spawn override.
        Assert.Equal(0, car.IDPaintGarageGatred);
        Assert.Null(car.LastLocation);
        Assert.False(ManagerScenes.Instance.overrideSpawnPoint);

        // The second entry does the work. It stores city_1 as the garage id and the sector and
        // return position as the last location, overrides the spawn point and loads the sector.
        trigger.gameObject.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
        Host.Frame();
        Assert.Equal((int)AIM_ExteriorPaintGarage_SceneTrigger.Garage_ID.city_1, car.IDPaintGarageGatred);
        Assert.Equal(Scenes.LA_02_SceneCITY, car.LastLocation.SceneSelectedEnum);
        Assert.Equal(new Vector3(10f, 0f, 5f), car.LastLocation.LocationPosition);
        CarSpawnPoint spawn = ManagerScenes.Instance.spawnPoint;
        Assert.True(ManagerScenes.Instance.overrideSpawnPoint);
        // The spawn point's name and path are both the bare scene name, and its id is the Scenes
        // enum value cast to int.
        Assert.Equal(("LA_02_SceneCITY", "LA_02_SceneCITY", (int)Scenes.LA_02_SceneCITY), (spawn.sceneName, spawn.scenePath, spawn.scene_id));
        Assert.Equal(new Vector3(10f, 0f, 5f), spawn.globalPosition);
        Assert.True(Get(Scenes.LA_02_SceneCITY).isLoaded);
    }

    [Fact]
    public void WithoutTheSceneManagerThePaintGarageLogsThatItCannotLoad()
    {
        // StartGame is not called here, so no scene managers exist, and LoadPaintGarage is called
        // directly instead of through a trigger entry.
        CarStatus car = PlayerCar();
        AIM_ExteriorPaintGarage_SceneTrigger trigger = PaintTrigger(new GameObject("paint"));
        Host.Frame();
        var errors = new List<string>();
        // Only Error-level messages are kept. The handler is removed in finally so it does not
        // outlive this fact.
        Application.LogCallback collect = (text, stack, type) => { if (type == LogType.Error) errors.Add(text); };
        Application.logMessageReceived += collect;
        try
        {
            trigger.LoadPaintGarage();
        }
        finally
        {
            Application.logMessageReceived -= collect;
        }

        Assert.Equal(new[] { "DynamicMapReferenceHolder not found , could not load scene LA_02_SceneCITY" }, errors);
        // The garage id is still recorded although the scene load fails.
        Assert.Equal((int)AIM_ExteriorPaintGarage_SceneTrigger.Garage_ID.city_1, car.IDPaintGarageGatred);
    }

    [Fact]
    public void TheDoorOpensOnceForItsGarageOrACarFromAMapAndClosesOnExit()
    {
        StartGame();
        Host.Frames(2);
        // The zone is static shared state. None means the car is not on a map, which the last part
        // of the fact relies on; it is reset at the end.
        GameplayData_SO.zone = Zone.None;
        CarStatus car = PlayerCar();
        var outside = new GameObject("exterior door");
        // The exterior object gets a paint trigger and its own door component, which the
        // interior's hide trigger is linked to below.
        PaintTrigger(outside);
        var go = new GameObject("interior door");
        // Kept inactive while the door's animator, audio and renderers are assigned, so its
        // startup code runs only on SetActive(true), with every field set.
        go.SetActive(false);
        AIM_ExteriorPaintPGarage_Door door = go.AddComponent<AIM_ExteriorPaintPGarage_Door>();
        door.garageDoorAnimation = go.AddComponent<Animator>();
        door.doorAudioFX = go.AddComponent<GameplayFX_AudioEvent>();
        door.doorAudioFX.gameplayFXSoundType = GAMEPLAY_FX_SOUND_TYPE.GameplayFX_Sound_Workshop_Door;
        MeshRenderer interior = go.AddComponent<MeshRenderer>();
        interior.material = new Material((Shader)null);
        door.interiorRenderers = new[] { interior };
        go.AddComponent<AIM_HideGarageInteriorTrigger>().exteriorDoorBehaviour = outside.AddComponent<AIM_ExteriorPaintPGarage_Door>();
        go.SetActive(true);
        Host.Frame();
        var loads = new List<string>();
        // Records the names of scenes loaded from this point on, so the assertion below sees only
        // loads caused by the door.
        SceneManager.sceneLoaded += (scene, mode) => loads.Add(scene.name);
        // Sets the car up as coming back from paint garage city_1, with a previous location at (1,
        // 2, 3) in the airport sector.
        car.ChangeIDPaintGarageGatred((int)AIM_ExteriorPaintGarage_SceneTrigger.Garage_ID.city_1);
        car.ChangePreviousLocation(Scenes.LA_02_SceneAIRPORT, new Vector3(1f, 2f, 3f), Quaternion.identity);
        Collider body = car.GetComponent<Collider>();

        // Entering with a stored garage opens the door, clears the id to 0 and loads the stored
        // LA_02_SceneAIRPORT exactly once. The last location is left unchanged.
        go.SendMessage("OnTriggerEnter", body);
        Host.Frames(2);
        Assert.True(door.garageDoorAnimation.GetBool("open"));
        Assert.Equal(0, car.IDPaintGarageGatred);
        Assert.Equal(new[] { "LA_02_SceneAIRPORT" }, loads);
        Assert.Equal(new Vector3(1f, 2f, 3f), car.LastLocation.LocationPosition);

        // While the car is inside, the interior material's _CullMode reads 2. Exiting closes the
        // door and sets it to 1.
        Assert.Equal(2f, interior.material.GetFloat("_CullMode"));
        go.SendMessage("OnTriggerExit", body);
        Assert.False(door.garageDoorAnimation.GetBool("open"));
        Assert.Equal(1f, interior.material.GetFloat("_CullMode"));
        // Without a stored garage the door opens only for a car on a map.
        go.SendMessage("OnTriggerEnter", body);
        // The id was cleared by the first entry, and with zone None the door stays shut.
        Assert.False(door.garageDoorAnimation.GetBool("open"));
        // A map zone, here City, lets the door open without a stored garage.
        GameplayData_SO.zone = Zone.City;
        go.SendMessage("OnTriggerEnter", body);
        Assert.True(door.garageDoorAnimation.GetBool("open"));
        // Restored so the static zone does not leak into other facts.
        GameplayData_SO.zone = Zone.None;
    }

    [Fact]
    public void TheVehicleLoaderBringsTheCarWhenThereIsNoneAndLeaves()
    {
        StartGame();
        Host.Frames(2);
        // Registered under the resource path so the loader finds this object there. The spawned
        // car is named AIM_Car and carries the prefab's CarStatus_ActionPhase and
        // ReferencesGatherer.
        var prefab = new GameObject("prefab") { tag = "Player" };
        prefab.AddComponent<CarStatus_ActionPhase>();
        prefab.AddComponent<ReferencesGatherer>();
        Host.RegisterPrefab("Prefab/Common/CarPrefab/AIM_Car", prefab);
        ActionPhaseLogic logic = new GameObject("ActionPhase").AddComponent<ActionPhaseLogic>();

        // Loads the scene additively, then builds a loader that stays inactive while it gets its
        // scene name, challenge flag and a spawn point at (4, 0, 2). The loader is moved into that
        // scene and only then activated.
        VehicleLoader Loader(Scenes scene, bool challenge)
        {
            SceneManager.LoadScene(scene.ToString(), LoadSceneMode.Additive);
            Host.Frame();
            var point = new GameObject("point");
            point.transform.position = new Vector3(4f, 0f, 2f);
            var go = new GameObject("loader");
            go.SetActive(false);
            VehicleLoader loader = go.AddComponent<VehicleLoader>();
            loader.sceneName = scene.ToString();
            loader.challengeScene = challenge;
            loader.vehicleSpawnPoint = point.transform;
            SceneManager.MoveGameObjectToScene(go, Get(scene));
            go.SetActive(true);
            return loader;
        }

        // Without a player car, none exists after 8 frames. By frame 20 one has been spawned at
        // the spawn point, registered on the action phase and set to player-controlled driving,
        // and the garage paint scene has been unloaded.
        Loader(Scenes.LA_03_GaragePaint, false);
        Host.Frames(8);
        Assert.Null(logic.PlayerCar);
        Host.Frames(12);
        ReferencesGatherer car = logic.PlayerCar.GetComponent<ReferencesGatherer>();
        Assert.Equal("AIM_Car", car.name);
        Assert.Equal(new Vector3(4f, 0f, 2f), car.transform.position);
        Assert.Same(car.GetComponent<CarStatus_ActionPhase>(), logic.currentActionPhaseCarStatus);
        Assert.Equal((ReferencesGatherer.ControlMode.Player, AIM_Enums.CarState.Driving), (car.controlMode.Value, car.carState.Value));
        Assert.False(Get(Scenes.LA_03_GaragePaint).isLoaded);

        // A car already there takes the challenge mode; the challenge scene stays.
        Loader(Scenes.LA_05_Challenge_TRIAL_01, true);
        Host.Frames(20);
        Assert.Same(car.gameObject, logic.PlayerCar);
        Assert.Equal(ReferencesGatherer.ControlMode.PlayerOffroadChallenge, car.controlMode);
        Assert.True(Get(Scenes.LA_05_Challenge_TRIAL_01).isLoaded);
    }

    /// <summary>
    /// Builds an unlock requirement row with its checkbox image, label and parent object, plus the
    /// two sprites it switches between.
    /// </summary>
    internal static UIToUnlockRequirement Row(Sprite pass, Sprite unpass)
    {
        return Place<UIToUnlockRequirement>("row", r =>
        {
            r.spCheckbox = new GameObject("check").AddComponent<UnityEngine.UI.Image>();
            r.lbRequirement = new GameObject("label").AddComponent<UnityEngine.UI.Text>();
            r.fbParent = new GameObject("parent");
            r.spCheckboxPass = pass;
            r.spCheckboxUnpass = unpass;
        });
    }

    // The card's rows, as UIUnlockHut.UpdateUI inits them (the card itself waits for its dialog).
    [Fact]
    public void UnlockRowsShowWhatALockedCarAsksAndPassOnWhatThePlayerHas()
    {
        StartGame();
        // Metric units fix the distance label's format.
        PlayerInfo_Persistent._units = BrireVio.Utils.UnitSystem.Metric;
        Sprite pass = new Sprite { name = "pass" }, unpass = new Sprite { name = "unpass" };
        CarInfo car2 = ManagerCarInfo.Instance.GetCarInfoByCarID(CarID.car_002);
        UIToUnlockRequirement distance = Row(pass, unpass), blueprints = Row(pass, unpass);

        // car_002 asks for distance and car_004 for blueprints. The labels read 20.000 KM and 10,
        // neither requirement is met on a fresh profile, so both rows show the unpass sprite with
        // their parent visible.
        distance.Init(car2, RequirementType.distance);
        blueprints.Init(ManagerCarInfo.Instance.GetCarInfoByCarID(CarID.car_004), RequirementType.blueprints);
        Assert.Equal(("20.000 KM", "10"), (distance.lbRequirement.text, blueprints.lbRequirement.text));
        Assert.Same(unpass, distance.spCheckbox.sprite);
        Assert.Same(unpass, blueprints.spCheckbox.sprite);
        Assert.True(distance.fbParent.activeSelf && blueprints.fbParent.activeSelf);
        Assert.False(distance.spBlueprint);

        // Driving refreshes the distance row: what was driven with the car counts.
        car2.carPersistentData.metersDrivenWithThisCar = 20000f;
        // The total is only 100 m, so the pass comes from the 20000 m driven with car_002. The
        // sprite changes without another Init call.
        ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData.totalMetersDriven = 100f;
        Assert.Same(pass, distance.spCheckbox.sprite);
        Assert.True(distance.fbParent.activeSelf);

        // Unlocking car_004 hides the blueprint row's parent and marks the row as passed.
        ManagerSaveGame.Instance.UnlockCar(CarID.car_004);
        Assert.False(blueprints.fbParent.activeSelf);
        Assert.Same(pass, blueprints.spCheckbox.sprite);
    }

    [Fact]
    public void TheUnlockCardsGarageDialogOpensTheGarageAndSelectsItsCarOnceTheCarPanelShows()
    {
        StartGame();
        // Loading LV_02Game as a single scene replaces the start scene. The UI objects built next
        // are marked DontDestroyOnLoad so they survive further single loads.
        ManagerScenes.Instance.LoadSingleScene(Scenes.LV_02Game);
        Host.Frames(2);
        UIGarage garage = Under<UIGarage>(null, g => g.panelCars = Under<UIGarageCarsPanel>(null));
        Dialog dialog = Under<Dialog>(null, d => d.message = Label());
        UIShowVehicleToUnlock show = Under<UIShowVehicleToUnlock>(null);
        foreach (Component kept in new Component[] { garage, garage.panelCars, dialog, show }) Object.DontDestroyOnLoad(kept.gameObject);
        int finished = 0;
        // Counts ShowVehicleFinished events; the final assertion expects exactly one.
        show.ShowVehicleFinished += () => finished++;
        Host.Frame();

        // ViewCarInGarage on a card for car_004 first makes the confirm dialog the current panel.
        // Confirming then sets the garage sort to mode 1 on car_004 within the following frames.
        Place<UIUnlockHut>("card", h => h.carID = CarID.car_004).ViewCarInGarage();
        Assert.Same(dialog, Panel.actualPanel);
        dialog.ConfirmButton();
        Host.Frames(10);
        Assert.Equal((1, CarID.car_004), (UIGarage.sortMode, UIGarage.sortCarID));
        // Only once the cars panel is shown does it select and focus car_004's index in
        // carInfoList, raise ShowVehicleFinished once and save car_004 as the selected car.
        garage.panelCars.Show();
        Host.Frames(15);
        int index = ManagerCarInfo.Instance.carInfoList.FindIndex(c => c.carID == CarID.car_004);
        Assert.Equal((index, index, 1), (garage.panelCars.selectedIndex, garage.panelCars.focusedIndex, finished));
        Assert.Equal(CarID.car_004, ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData.selectedCar);
    }

    /// <summary>
    /// Adds T to a new object named after the type, under parent, or at the scene root when parent
    /// is null. The object is inactive while fields runs so that T starts up with them set. Panel
    /// and Toast types first get a Canvas, GraphicRaycaster and CanvasGroup; the toast fact reads
    /// the Canvas's enabled flag.
    /// </summary>
    internal static T Under<T>(Transform parent, System.Action<T> fields = null) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        go.transform.SetParent(parent);
        if (typeof(Panel).IsAssignableFrom(typeof(T)) || typeof(Toast).IsAssignableFrom(typeof(T))) { go.AddComponent<Canvas>(); go.AddComponent<GraphicRaycaster>(); go.AddComponent<CanvasGroup>(); }
        T c = go.AddComponent<T>();
        fields?.Invoke(c);
        go.SetActive(true);
        return c;
    }

    internal static Text Label() => new GameObject("label").AddComponent<Text>();

    /// <summary>
    /// A toggle with on and off images, one for each of the HUD's three assist buttons.
    /// </summary>
    private static CustomToggle Assist() => Under<CustomToggle>(null, t => { t.image_On = new GameObject("on").AddComponent<Image>(); t.image_Off = new GameObject("off").AddComponent<Image>(); });

    /// <summary>
    /// A bundle buy button of the given type, with a price label the bundle facts read.
    /// </summary>
    private static UIBundleBuyButton Buy(UIBundleBuyButton.BundleBuyButtonType type) => Under<UIBundleBuyButton>(null, b => { b.type = type; b.priceLabel = Label(); });

    // The game scene's screens: HUD, pause, bundle screen (list item under a parent). Tests switch them off after.
    internal static GameScreenHandler Screens()
    {
        // Clears the static current panel so a panel left from an earlier fact does not count as
        // shown.
        Panel.actualPanel = null;
        var root = new GameObject("Screens");
        // The root stays inactive until every screen under it is wired.
        root.SetActive(false);
        root.AddComponent<Canvas>();
        root.AddComponent<CanvasGroup>();
        GameScreenHandler screens = root.AddComponent<GameScreenHandler>();
        screens.hud = Under<UIHUD>(root.transform, h => (h.ABS_Button, h.TC_Button, h.ESP_Button) = (Assist(), Assist(), Assist()));
        screens.pause = Under<UIPause>(root.transform, p => p.gameObject.AddComponent<AudioSource>());
        Under<UIBundleScreen>(root.transform, b =>
        {
            b._3DSceneName = Scenes.LA_03_GaragePaint;
            // The scroll item prefab sits under its own list object. The bundle fact counts the
            // BundleScrollItem children of that list, including the prefab itself.
            b.scrollItemPrefab = Under<BundleScrollItem>(new GameObject("list").transform, i => (i.textMesh, i.lockedImg, i.buttonImg) = (Label(), Label().gameObject.AddComponent<Image>(), new GameObject("b").AddComponent<Image>()));
            b.bundleButtons = new[] { Under<BundleCarButton>(null, c => c.sprite = new GameObject("s").AddComponent<Image>()) };
            (b.btnUnlockPack, b.btnPackOnly, b.btnUnlockCar) = (Buy(UIBundleBuyButton.BundleBuyButtonType.buyBundle), Buy(UIBundleBuyButton.BundleBuyButtonType.buyCar), Buy(UIBundleBuyButton.BundleBuyButtonType.buyCar));
            b.packUnlocked = new GameObject("owned");
        });
        // Activating the root starts all the screens together, and one frame lets them settle.
        root.SetActive(true);
        Host.Frame();
        return screens;
    }

    [Fact]
    public void TheBundleScreenListsCarsSellsACarOrItsPackAndSelectsIt()
    {
        PlayerInfo player = StartGame();
        UIBundleScreen screen = Screens().bundleScreen;
        UIGarage garage = Under<UIGarage>(null, g => g.panelCars = Under<UIGarageCarsPanel>(null));
        Host.Frame();
        // Selecting car_004 fills the list, leaving six items under the list object, one of them
        // the prefab.
        screen.SetCurrentCar(CarID.car_004);
        Assert.Equal(6, screen.scrollItemPrefab.transform.parent.GetComponentsInChildren<BundleScrollItem>().Length);
        // Both car buttons show the car's currency price and the pack button shows 12000.
        int price = ManagerCarInfo.Instance.GetCarCurrencyPrice(ManagerCarInfo.Instance.GetCarInfoByCarID(CarID.car_004).carPrice);
        Assert.Equal((price.ToString(), "12000", price.ToString()), (screen.btnPackOnly.priceLabel.text, screen.btnUnlockPack.priceLabel.text, screen.btnUnlockCar.priceLabel.text));
        Assert.True(screen.btnUnlockPack.gameObject.activeSelf);

        // 2500 + price − 2501 = price − 1, one credit short, so the first click buys nothing.
        // Adding 1 gives exactly price, and the second click spends it all, leaving 0, and unlocks
        // the car.
        player.AddCurrency(price - 2501);
        screen.btnPackOnly.Click();
        Assert.Equal(price - 1, player.playerPersistentData.data.currencyQuantity);
        player.AddCurrency(1);
        screen.btnPackOnly.Click();
        Assert.Equal(0, player.playerPersistentData.data.currencyQuantity);
        Assert.True(ManagerSaveGame.Instance.IsCarUnlocked(CarID.car_004));
        // An owned car costs nothing more.
        player.AddCurrency(price);
        screen.btnPackOnly.Click();
        screen.btnUnlockCar.Click();
        Assert.Equal(price, player.playerPersistentData.data.currencyQuantity);

        // 12000 more buys the pack. After SetCurrentCar again, the owned marker shows and the pack
        // button is hidden.
        player.AddCurrency(12000);
        screen.btnUnlockPack.Click();
        Assert.True(ManagerBundlesData.Instance.GetBundleInfo(BundleID.bundle_000).GetCarBundleOwned());
        screen.SetCurrentCar(CarID.car_004);
        Assert.True(screen.packUnlocked.activeSelf && !screen.btnUnlockPack.gameObject.activeSelf);
        // SelectBundleAndCar saves car_004 as the selected car and makes the garage cars panel
        // current.
        screen.SelectBundleAndCar();
        Assert.Equal(CarID.car_004, player.playerPersistentData.selectedCar);
        Assert.Same(garage.panelCars, Panel.actualPanel);
        screen.transform.parent.gameObject.SetActive(false);
    }

    [Fact]
    public void ThePauseBundleButtonShowsItsBundleAndOpensTheScreenOnIt()
    {
        StartGame();
        GameScreenHandler screens = Screens();
        BundlesInfo info = ManagerBundlesData.Instance.GetBundleInfo(BundleID.bundle_001);
        // The bundle info gets a sprite so the button's image can be checked against it.
        info.sprite = new Sprite { name = "pack" };
        UIPauseBundleButton button = Under<UIPauseBundleButton>(null, b => (b.bundleID, b.titleLabel, b.sprite) = (BundleID.bundle_001, Label(), new GameObject("i").AddComponent<Image>()));
        Host.Frame();
        // The title shows the bundle id as text.
        Assert.Equal("bundle_001", button.titleLabel.text);
        Assert.Same(info.sprite, button.sprite.sprite);

        // The click shows the bundle screen within 15 frames, with the pack price taken from the
        // bundle's car bundle unlock price.
        button.Click();
        Host.Frames(15);
        Assert.True(screens.bundleScreen.IsShowed());
        Assert.Equal(info.carBundle.unlockPrice.ToString(), screens.bundleScreen.btnUnlockPack.priceLabel.text);
        screens.gameObject.SetActive(false);
    }

    [Fact]
    public void AnUnlockOnTheHudShowsTheNewCarToastAndOneOffTheHudWaitsForTheHud()
    {
        StartGame();
        GameScreenHandler screens = Screens();
        screens.hud.Show();
        UINewCarToast toast = Under<UINewCarToast>(null);
        Canvas shown = toast.GetComponent<Canvas>();
        // With the HUD current, an unlock shows the toast's canvas at once and hides it again
        // within 70 frames.
        ManagerSaveGame.Instance.UnlockCar(CarID.car_004);
        Assert.True(shown.enabled);
        Host.Frames(70);
        Assert.False(shown.enabled);

        toast.gameObject.SetActive(true);
        // With pause current, the second unlock waits: the canvas stays off until the HUD is shown
        // again.
        screens.pause.Show();
        ManagerSaveGame.Instance.UnlockCar(CarID.car_005);
        Assert.False(shown.enabled);
        screens.hud.Show();
        Assert.True(shown.enabled);

        // A click opens that car in the garage (by the back key) and hides the toast and the HUD.
        UIShowVehicleToUnlock garage = Under<UIShowVehicleToUnlock>(null);
        // The click passes null event data. Running the back button action completes the move to
        // the garage, after which neither the toast canvas nor the HUD is showing.
        toast.OnPointerClick(null);
        BackButton.Instance.ExecuteBackButtonAction();
        Assert.False(shown.enabled || screens.hud.IsShowed());
        garage.gameObject.SetActive(false);
        screens.gameObject.SetActive(false);
    }

    [Fact]
    public void TheCannotPaintSignShowsAfterTheDelayUnlessTheToastIsDisabledFirst()
    {
        StartGame();
        GameScreenHandler screens = Screens();
        UICannotPaintToast toast = Under<UICannotPaintToast>(null);
        // Shown with no current panel, the HUD is still not current after 20 frames but is after
        // 25, so the delay ends between the two.
        toast.Show();
        Host.Frames(20);
        Assert.Null(Panel.actualPanel);
        Host.Frames(5);
        Assert.Same(screens.hud, Panel.actualPanel);

        Panel.actualPanel = null;
        toast.gameObject.SetActive(true);
        toast.Show();
        // Deactivating the toast right after Show stops the pending switch, so 40 frames later
        // nothing is current.
        toast.gameObject.SetActive(false);
        Host.Frames(40);
        Assert.Null(Panel.actualPanel);
        screens.gameObject.SetActive(false);
    }
}
