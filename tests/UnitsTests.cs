/*
 * Pins unit, timer, currency, string, ad-placement and legacy-blueprint helpers to exact outputs,
 * each test on a fresh World. The blueprint test pre-saves from one store and loads into a second,
 * so it relies on the save folder World gives each test.
 */
using System.Collections.Generic;
using BrireVio.Utils;
using UnityEngine;
using Xunit;

public class UnitsTests : World
{
    [Fact]
    public void MetresShowInTheChosenUnit()
    {
        // 2500 metres reads as 2.5 in the metric system, so its unit is the kilometre.
        Assert.Equal(2.5f, Conversor.FromMettersTotUnit(UnitSystem.Metric, 2500f));
        // One mile is 1609.344 metres; the precision argument compares after rounding to three
        // decimals, which absorbs float error.
        Assert.Equal(1f, Conversor.FromMettersTotUnit(UnitSystem.Imperial, 1609.344f), 3);
        Assert.Equal("KM", Conversor.GetDistanceUnitBySystem(UnitSystem.Metric));
        Assert.Equal("mph", Conversor.GetSpeedUnitBySystem(UnitSystem.Imperial));
    }

    [Fact]
    public void TimersCurrencyAndDeviceValuesFollowTheirRules()
    {
        // 90000 seconds is 25 hours and no minutes, and the expected text is 01:00.
        Assert.Equal("01:00", Conversor.GetTimerHourMinutesFormat(90000f));
        // 3725 seconds splits as 3600 + 120 + 5, giving 01:02:05.
        Assert.Equal("01:02:05", Conversor.GetTimerHourMinutesSecondsFormat(3725f));
        Assert.Equal("01.05.007", Conversor.GetTimerMinutesSecondsMilisecondsFormat(65.007f));
        // Milliseconds are padded to three digits, so 0.25 s shows as 250, not 25.
        Assert.Equal("01.05.250", Conversor.GetTimerMinutesSecondsMilisecondsFormat(65.25f));
        Assert.Equal("12.34", Conversor.GetTimerSecondsMilisecondsFormat(12.345f));
        Assert.Equal("€", Conversor.GetCurrencyCodeFormat("EUR"));
        Assert.Equal("GBP", Conversor.GetCurrencyCodeFormat("GBP"));
        // The null piece adds nothing to the result.
        Assert.Equal("ab", Utils.ConcatenateStrings("a", null, "b"));
        Assert.Equal(5f, Conversor.SmoothStep(0f, 10f, 0.5f));

        Assert.Equal(0, Utils.GetSDKInt());
        new AndroidJavaClass("android.os.Build$VERSION").SetStatic("SDK_INT", 28);
        // Even after SDK_INT is set to 28 on the Java class, the expected result stays 0.
        Assert.Equal(0, Utils.GetSDKInt());
    }

    [Fact]
    public void PlacementsAndAdUnitsMapBothWays()
    {
        Assert.Equal(Constants.BANNER_COMMON_ID, Constants.GetAdmobAdUnitIdByPlacement(Network_Placement.internal_b_common));
        // Store and pause placements share common units, so only common placements are
        // round-tripped below.
        Assert.Equal(Constants.INCENTIVIZED_COMMON_ID, Constants.GetAdmobAdUnitIdByPlacement(Network_Placement.internal_r_store));
        Assert.Equal(Constants.INTERSTITIAL_COUNTDOWN_ID, Constants.GetAdmobAdUnitIdByPlacement(Network_Placement.internal_i_in_game_countdown));
        Assert.Equal(Constants.INTERSTITIAL_COMMON_ID, Constants.GetAdmobAdUnitIdByPlacement(Network_Placement.internal_i_pause));
        Assert.Null(Constants.GetAdmobAdUnitIdByPlacement(Network_Placement.NONE));

        foreach (Network_Placement common in new[] { Network_Placement.internal_b_common, Network_Placement.internal_r_common, Network_Placement.internal_i_common, Network_Placement.internal_i_in_game_countdown })
            Assert.Equal(common, Constants.GetPlacementByAdUnitId(Constants.GetAdmobAdUnitIdByPlacement(common)));
        // Unknown and null unit ids both fall back to NONE.
        Assert.Equal(Network_Placement.NONE, Constants.GetPlacementByAdUnitId("unknown-unit"));
        Assert.Equal(Network_Placement.NONE, Constants.GetPlacementByAdUnitId(null));
        Assert.Equal(Constants.AMPLITUDE_DEBUG_KEY, Constants.GetAmplitudeID());
    }

    [Fact]
    public void LegacyBlueprintStoreSurvivesSerializingAndPrefs()
    {
        var store = new ManagerBluePrint_Original();
        Assert.False(store.IsOwned_Blueprint(BlueprintID.car_025_03));
        store.AddBlueprint(BlueprintID.car_025_03);
        store.AddBlueprint(BlueprintID.car_013_10);
        // The repeated add keeps a single entry, as the serialized text shows.
        store.AddBlueprint(BlueprintID.car_025_03);
        Assert.True(store.IsOwned_Blueprint(BlueprintID.car_025_03));
        Assert.False(store.IsOwned_Blueprint(BlueprintID.car_025_04));
        Assert.Equal(2, ManagerBluePrint_Original.GetBluePrintID_Original(BlueprintID.car_025_03));
        // A group is written as its type index, '>', then comma-separated ids; car_025_03 is 2 and
        // car_013_10 is 9, both in group 0.
        Assert.Equal("0>2,9", store.SerializeBlueprints_Original());

        // Groups are split on ';', and one with nothing after '>' still yields an empty list.
        Dictionary<ManagerBluePrint_Original.BluePrintType_Original, List<int>> read = store.DeSerializeBlueprints_Original("-2>1,3;4>");
        Assert.Equal(new[] { 1, 3 }, read[ManagerBluePrint_Original.BluePrintType_Original.Raptor]);
        Assert.Empty(read[ManagerBluePrint_Original.BluePrintType_Original.Limpeza]);
        Assert.Empty(store.DeSerializeBlueprints_Original(""));

        // The pre-save writes to prefs, and a new store's load reads the same set back.
        store.PrefabsPreSaveGame();
        var loaded = new ManagerBluePrint_Original();
        loaded.PrefabsLoadGame();
        Assert.True(loaded.IsOwned_Blueprint(BlueprintID.car_013_10));
        Assert.False(loaded.IsOwned_Blueprint(BlueprintID.car_025_04));
        Assert.Equal("0>2,9", loaded.SerializeBlueprints_Original());
    }
}
