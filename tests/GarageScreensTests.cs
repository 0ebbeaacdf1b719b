/*
 * Tests for the garage screens: bundle widgets and the turntable drag, the unlock requirement
 * card, the change-car button and the paint popup shown when there is no video. Each test starts
 * from GarageTests' StartGame, and places or finds the objects it needs through the static helpers
 * imported from GarageTests. Prices are compared with the currency price that ManagerCarInfo
 * computes for each car's listed price.
 */
using Audio.ManagerAudio;
using Cinemachine;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static GarageTests;

public class GarageScreensTests : World
{
    /// <summary>
    /// Looks up the car's info by ID and returns the currency price of its listed price, the same
    /// value the screens are expected to show.
    /// </summary>
    private static int CarPrice(CarID car) => ManagerCarInfo.Instance.GetCarCurrencyPrice(ManagerCarInfo.Instance.GetCarInfoByCarID(car).carPrice);

    [Fact]
    public void BundleWidgetsSelectTheirCarPopAndTurnTheCarByTheDrag()
    {
        StartGame();
        GameScreenHandler screens = Screens();
        UIBundleScreen screen = screens.bundleScreen;
        Text price = screen.btnPackOnly.priceLabel;
        BundleScrollItem item = Under<BundleScrollItem>(null, i => (i.sprite, i.carIDText) = (new GameObject("i").AddComponent<Image>(), Label()));
        item.Click();
        // An item clicked before Init selects no car, so the price label stays empty.
        Assert.True(string.IsNullOrEmpty(price.text));
        item.Init(new BundlesInfo { carID = CarID.car_005 });
        item.Click();
        Assert.Equal(("car_005", CarPrice(CarID.car_005).ToString()), (item.carIDText.text, price.text));

        BundleCarButton button = screen.bundleButtons[0];
        button.UpdateInfo(CarID.car_004);
        button.ClickButton();
        Assert.Equal(CarPrice(CarID.car_004).ToString(), price.text);
        button.Selected();
        Host.Frames(15);
        // A selected bundle button grows to 1.1 times its scale within 15 frames.
        Assert.Equal(new Vector3(1.1f, 1.1f, 1.1f), button.transform.localScale);

        var table = new GameObject("turntable");
        Place<GarageDummiesReferences>("dummies", d => (d.bundlePrizeView = new GameObject("prize").transform).SetParent(table.transform));
        Place<ECDS.Vcam_Garage>("vcam", v => (v.vcam = v.gameObject.AddComponent<CinemachineVirtualCamera>()).gameObject.AddComponent<CinemachineFramingTransposer>());
        BundleRotateCar rotate = Place<BundleRotateCar>("rotate", r => r.multiplier = 1f);
        Host.Frame();
        // After a frame the garage virtual camera looks at the bundle prize view under the
        // turntable.
        Assert.Same(GarageDummiesReferences.instance.bundlePrizeView, ECDS.Vcam_Garage.instance.vcam.LookAt);
        table.transform.rotation = Quaternion.identity;
        rotate.OnPointerDown(new PointerEventData(null) { position = new Vector2(110f, 0f) });
        Input.mousePosition = new Vector3(100f, 0f, 0f);
        Host.Frame();
        rotate.OnPointerUp(null);
        Assert.Equal(80f, table.transform.eulerAngles.y, 2);
        // The screens are deactivated so that they do not run on after the test.
        screens.gameObject.SetActive(false);
    }

    [Fact]
    public void TheUnlockCardShowsALockedCarsRowsAndHidesThemOnceUnlocked()
    {
        StartGame();
        Sprite pass = new Sprite { name = "pass" }, unpass = new Sprite { name = "unpass" };
        UIToUnlockRequirement[] rows = { Row(pass, unpass), Row(pass, unpass), Row(pass, unpass), Row(pass, unpass) };
        UIUnlockHut hut = Place<UIUnlockHut>("hut", h => (h.spCar, h.spPromo, h.requirements, h.carID) = (new GameObject("car").AddComponent<Image>(), new GameObject("promo").AddComponent<Image>(), rows, CarID.car_002));
        CarInfo car = ManagerCarInfo.Instance.GetCarInfoByCarID(CarID.car_002);
        // Driving exactly the required distance makes the distance requirement pass.
        car.carPersistentData.metersDrivenWithThisCar = car.carPrice.GetDistanceToUnlock();

        hut.UpdateUI();
        // The main requirement row comes after the additional ones, but never past the fourth row.
        UIToUnlockRequirement main = rows[Mathf.Min(3, car.additionalReqs.Length)];
        Assert.All(rows, r => Assert.True(r.gameObject.activeSelf));
        Assert.False(hut.spPromo.enabled);
        Assert.Same(pass, main.spCheckbox.sprite);

        ManagerSaveGame.Instance.UnlockCar(CarID.car_002);
        hut.UpdateUI();
        // Once the car is unlocked, every requirement row is hidden.
        Assert.All(rows, r => Assert.False(r.gameObject.activeSelf));
    }

    [Fact]
    public void ChangeCarRespawnsTheSelectedCarAndTheNoVideoPopupSavesAndCloses()
    {
        StartGame();
        Host.Frames(2);
        ActionPhaseLogic logic = DrivingTests.ActionPhase();
        logic.CityPositionSpawnPoint = new GameObject("spawn").transform;
        CarID selected = ManagerPlayerData.Instance.GetDefaultPlayerInfo().GetPlayerSelectedCar();
        // The selected car's drivable prefab is replaced by a built car, so the respawn clones it,
        // named "AIM_Car(Clone)".
        ManagerCarInfo.Instance.GetCarInfoByCarID(selected).carPrefab_Drivable = DrivingTests.Car().gameObject;
        GameObject old = new GameObject("old car");
        logic.PlayerCar = old;
        Place<ChangeCarButton>("change").ChangeCarClick();
        Host.Frames(2);
        Assert.Equal(CarSpawnPointType.ChangeCar, ManagerScenes.Instance.spawnPoint.cameFrom);
        // Unity's == reports the old car as null once it has been destroyed.
        Assert.True(old == null);
        Assert.Equal("AIM_Car(Clone)", logic.PlayerCar.name);

        UINoVideoGaragePaintPopup popup = Under<UINoVideoGaragePaintPopup>(null);
        Host.Frame();
        int saves = 0;
        ManagerSaveGame.Instance.PreSaveStage += () => saves++;
        popup.Show();
        Host.Frames(15);
        AudioSource ui = BriteTiaProxy.Instance.managerAudioInstance.ui_AudioControllerManager.SourceFX;
        // Showing the popup runs at least one pre-save stage, and the popup plays its sound on the
        // UI effects source.
        Assert.Equal((true, true, "Audio/UI/Popup"), (saves > 0, popup.IsShowed(), ui.clip.name));
        popup.CloseButton();
        Assert.False(popup.IsShowed());
    }
}
