/*
 * Tests for the player's record, PlayerInfo_DAO. Its values live in static fields of
 * PlayerInfo_Persistent, so a second new PlayerInfo_DAO reads whatever the first one set.
 * FreshRecord resets those statics and the product hooks before each test. The tests cover change
 * events, which fire only on real changes, the starter-pack notice, saving through the save
 * manager, and values mirrored elsewhere.
 */
using System;
using System.Collections.Generic;
using BrireVio.Utils;
using UnityEngine;
using Xunit;

public class PlayerRecordTests : World
{
    // The player's values are the process's current ones; each test starts from a fresh run's.
    private static PlayerInfo_DAO FreshRecord()
    {
        // Overwrites every static backing field with a fresh run's default, because the values
        // persist in the process between tests.
        PlayerInfo_Persistent._totalCurrency = 0;
        PlayerInfo_Persistent._totalMetersDriven = 0f;
        PlayerInfo_Persistent._selectedCar = CarID.car_000;
        PlayerInfo_Persistent._currentLanguage = LocalizationManager.Language.ES;
        PlayerInfo_Persistent._musicVolume = 1f;
        PlayerInfo_Persistent._units = UnitSystem.Metric;
        PlayerInfo_Persistent._controlType = ControlType.Wheel;
        PlayerInfo_Persistent._absMode = AIM_CarInput.DrivingAssistsMode.default_on;
        PlayerInfo_Persistent._photoModeUse = default;
        PlayerInfo_Persistent._cameraUse = default;
        PlayerInfo_Persistent._starterPackConsumed = false;
        PlayerInfo_Persistent._hasRemoveAds = false;
        PlayerInfo_Persistent._offerRemoveAdshowed = -1;
        DataHolderProductsSystem.OnUnlockedUpdated = null;
        DataHolderProductsSystem.OnStarterPackPurchased = null;
        return new PlayerInfo_DAO();
    }

    [Fact]
    public void SwitchedUnitsReadBackAndTheEventCarriesThem()
    {
        PlayerInfo_DAO record = FreshRecord();
        var announced = new List<UnitSystem>();
        // Setting Imperial twice announces it once. A new record also reads Imperial, because the
        // value is shared through the statics.
        record.UnitSystemChanged += announced.Add;

        record.units = UnitSystem.Imperial;
        record.units = UnitSystem.Imperial;

        Assert.Equal(new[] { UnitSystem.Imperial }, announced);
        Assert.Equal(UnitSystem.Imperial, record.units);
        Assert.Equal(UnitSystem.Imperial, new PlayerInfo_DAO().units);
    }

    [Fact]
    public void TheStarterPackNotifiesOnceWhenItTurnsConsumed()
    {
        PlayerInfo_DAO record = FreshRecord();
        int notices = 0;
        DataHolderProductsSystem.OnStarterPackPurchased = () => notices++;

        // The notice fires only on the change from false to true. Setting true again, or setting
        // false, does not fire it.
        record.starterPackConsumed = true;
        record.starterPackConsumed = true;

        Assert.Equal(1, notices);
        Assert.True(new PlayerInfo_DAO().starterPackConsumed);
        record.starterPackConsumed = false;
        Assert.Equal(1, notices);
        Assert.False(record.starterPackConsumed);
    }

    [Fact]
    public void SetValuesComeBackFromTheSavedGame()
    {
        PlayerInfo_DAO record = FreshRecord();
        Place<ManagerSaveGame>("SaveGame");
        record.totalCurrency = 1234;
        record.totalMetersDriven = 5678f;
        record.selectedCar = CarID.car_003;
        record.currentLanguage = LocalizationManager.Language.DE;
        record.musicVolume = 0.4f;
        record.units = UnitSystem.Imperial;
        record.controlType = ControlType.Buttons;
        record.absMode = AIM_CarInput.DrivingAssistsMode.off;
        record.cameraUse = ManagerAnalytics.Camera_Use.hood;
        record.hasRemoveAds = true;
        record.offerRemoveAdshowed = 2;
        // Host.Quit ends the run, and its save is what the next run loads. FreshRecord then clears
        // the statics, so the loaded values can only come from the saved game.
        Host.Quit();

        FreshRecord();
        Host.Reset(saveDir, Enum.GetNames(typeof(Scenes)));
        ManagerSaveGame next = Place<ManagerSaveGame>("SaveGame");

        Assert.False(next.IsErrorOnLoading<PlayerInfo_DAO>());
        PlayerInfo_DAO loaded = next.GetPersistent<PlayerInfo_DAO>();
        Assert.Equal(1234, loaded.totalCurrency);
        Assert.Equal(5678f, loaded.totalMetersDriven);
        Assert.Equal(CarID.car_003, loaded.selectedCar);
        Assert.Equal(LocalizationManager.Language.DE, loaded.currentLanguage);
        Assert.Equal(0.4f, loaded.musicVolume);
        Assert.Equal(UnitSystem.Imperial, loaded.units);
        Assert.Equal(ControlType.Buttons, loaded.controlType);
        Assert.Equal(AIM_CarInput.DrivingAssistsMode.off, loaded.absMode);
        Assert.Equal(ManagerAnalytics.Camera_Use.hood, loaded.cameraUse);
        Assert.True(loaded.hasRemoveAds);
        // offerRemoveAdshowed is read from a new record, not from the loaded one.
        Assert.Equal(2, new PlayerInfo_DAO().offerRemoveAdshowed);
    }

    [Fact]
    public void SettersAnnounceOnlyRealChanges()
    {
        PlayerInfo_DAO record = FreshRecord();
        var currency = new List<int>();
        var totals = new List<float>();
        var driven = new List<float>();
        var volumes = new List<float>();
        int unlockedUpdates = 0;
        record.TotalCurrencyChanged += currency.Add;
        record.TotalDistanceChanged += totals.Add;
        record.DistanceChanged += driven.Add;
        record.MusicVolumeChange += volumes.Add;
        DataHolderProductsSystem.OnUnlockedUpdated = () => unlockedUpdates++;

        record.totalCurrency = 300;
        record.totalCurrency = 300;
        // The total goes from 100 to 250, so TotalDistanceChanged reports each new total (100,
        // 250) and DistanceChanged reports each increase (100, 150). Repeating 250 reports
        // nothing.
        record.totalMetersDriven = 100f;
        record.totalMetersDriven = 250f;
        record.totalMetersDriven = 250f;
        // The DontCheck setter stores 400 without raising either distance event.
        record.totalMetersDrivenDontCheck = 400f;
        // A real change of the selected car invokes OnUnlockedUpdated once. Setting the same car
        // again does not invoke it.
        record.selectedCar = CarID.car_002;
        record.selectedCar = CarID.car_002;
        // A volume of 1 equals the fresh value of 1, so only the change to 0.5 is announced.
        record.musicVolume = 1f;
        record.musicVolume = 0.5f;

        Assert.Equal(new[] { 300 }, currency);
        Assert.Equal(new[] { 100f, 250f }, totals);
        Assert.Equal(new[] { 100f, 150f }, driven);
        Assert.Equal(400f, record.totalMetersDriven);
        Assert.Equal(1, unlockedUpdates);
        Assert.Equal(new[] { 0.5f }, volumes);

        record.controlType = ControlType.Accelerometer;
        // Setting the control type also updates the static CarController_Persistent.CONTROL_TYPE.
        Assert.Equal(ControlType.Accelerometer, CarController_Persistent.CONTROL_TYPE);
        Assert.Equal(ManagerAnalytics.PhotoMode_Use.Overview, record.photoModeUse);
        Assert.Equal(ManagerAnalytics.Camera_Use.Swipe, record.cameraUse);
        record.photoModeUse = ManagerAnalytics.PhotoMode_Use.used_pause;
        Assert.Equal(ManagerAnalytics.PhotoMode_Use.used_pause, record.photoModeUse);
    }
}
