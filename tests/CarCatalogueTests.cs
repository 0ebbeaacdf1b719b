/*
 * Exercises buying cars, custom price scaling, the next car to unlock by distance, automatic
 * unlocks by distance and challenge, and the legacy id mapping, all against the economy that the
 * start scene loads. StartGame sets the two persisted totals to zero before creating the scene. It
 * then runs one frame so the managers have started before their instance is returned.
 */
using System.Collections.Generic;
using Xunit;

public class CarCatalogueTests : World
{
    private static ManagerCarInfo StartGame()
    {
        PlayerInfo_Persistent._totalCurrency = 0;
        PlayerInfo_Persistent._totalMetersDriven = 0f;
        StartScene.Create();
        UnityEngine.Host.Frame();
        return ManagerCarInfo.Instance;
    }

    [Fact]
    public void ACarIsBoughtWithCreditsOnceAndOnlyWhenAffordable()
    {
        ManagerCarInfo cars = StartGame();
        PlayerInfo_DAO player = ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData;
        var balances = new List<int>();
        player.TotalCurrencyChanged += balances.Add;

        Assert.True(cars.PurchaseCar(CarID.car_001));
        // After car_001 is bought the balance reads 1000, and the change event fired once with
        // that value.
        Assert.Equal(1000, player.data.currencyQuantity);
        Assert.True(ManagerSaveGame.Instance.IsCarUnlocked(CarID.car_001));
        Assert.Equal(new[] { 1000 }, balances);

        // A second purchase of car_001, a purchase of car_004 and one of CarID.none are all
        // refused. The balance and the unlocked set stay as they were.
        Assert.False(cars.PurchaseCar(CarID.car_001));
        Assert.False(cars.PurchaseCar(CarID.car_004));
        Assert.False(cars.PurchaseCar(CarID.none));
        Assert.Equal(1000, player.data.currencyQuantity);
        Assert.False(ManagerSaveGame.Instance.IsCarUnlocked(CarID.car_004));
    }

    [Fact]
    public void ACustomPriceGrowsThreefoldWithEachCarUnlockedPastTwo()
    {
        ManagerCarInfo cars = StartGame();
        var price = new CarPrice
        {
            type = CarPriceType.CUSTOM,
            requirements = new List<Requirement[]> { new[] { new Requirement { requirementType = RequirementType.currency, valueToFinish = 100 } } }
        };

        ManagerSaveGame.Instance.UnlockCar(CarID.car_000);
        // With one car unlocked, the custom price is its base of 100.
        Assert.Equal(100, cars.GetCarCurrencyPrice(price));
        ManagerSaveGame.Instance.UnlockCar(CarID.car_001);
        ManagerSaveGame.Instance.UnlockCar(CarID.car_002);
        ManagerSaveGame.Instance.UnlockCar(CarID.car_003);
        // With four cars unlocked, two are past the first two: 100 × 3 × 3 = 900. A FIXED price
        // ignores the count and stays at 100.
        Assert.Equal(900, cars.GetCarCurrencyPrice(price));
        price.type = CarPriceType.FIXED;
        Assert.Equal(100, cars.GetCarCurrencyPrice(price));
    }

    [Fact]
    public void TheNextCarByDistanceSkipsUnlockedAndChallengeCars()
    {
        ManagerCarInfo cars = StartGame();
        foreach (CarID car in new[] { CarID.car_000, CarID.car_001, CarID.car_004, CarID.car_005 })
            ManagerSaveGame.Instance.UnlockCar(car);

        // car_000, 001, 004 and 005 are owned and car_003 is a challenge reward, so car_002 is
        // next. Once it is owned, nothing is left to unlock by distance.
        Assert.Equal(CarID.car_002, cars.GetNextCarToUnlockByDistance().carID);
        ManagerSaveGame.Instance.UnlockCar(CarID.car_002);
        Assert.Null(cars.GetNextCarToUnlockByDistance());
        Assert.Equal(CarID.car_003, cars.GetCarUnlockedByChallenge(ChallengeID.radar_1).carID);
        // car_030 has no row in the data, so its lookup is null.
        Assert.Null(cars.GetCarInfoByCarID(CarID.car_030));
    }

    [Fact]
    public void DrivingPastACarsDistanceOrCompletingItsChallengeUnlocksIt()
    {
        StartGame();
        var unlocked = new List<CarID>();
        // CarUnlocked is a static delegate, so it is assigned here and set back to null at the
        // end; otherwise later tests would add to this list.
        CarInfo_DAO.CarUnlocked = unlocked.Add;

        // car_002 asks for 20000 distance: 19000 meters unlocks nothing, and 21000 unlocks it
        // once.
        ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData.totalMetersDriven = 19000f;
        Assert.Empty(unlocked);
        ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData.totalMetersDriven = 21000f;
        Assert.Equal(new[] { CarID.car_002 }, unlocked);

        // The challenge's record is saved as completed before the completion is announced, and the
        // announcement unlocks its reward, car_003.
        ManagerSaveGame.Instance.Add_PersitentData(new ChallengeInfo_DAO { challengeID = ChallengeID.radar_1, completed = true });
        ManagerChallengeData.Instance.ChallengeCompleted(ChallengeID.radar_1);
        Assert.Equal(new[] { CarID.car_002, CarID.car_003 }, unlocked);
        CarInfo_DAO.CarUnlocked = null;
    }

    [Fact]
    public void LegacyIdsMapToTheRemakesCars()
    {
        // Legacy id 8 maps to car_046, whose enum value is 46, and an unmapped legacy id gives
        // CarID.none; the reverse maps car_010 and car_013 back to 10 and 13.
        Assert.Equal(CarID.car_046, ManagerCarInfo.CarId_Original_to_RMK(8));
        Assert.Equal(46, (int)ManagerCarInfo.CarId_Original_to_RMK(8));
        Assert.Equal(CarID.none, ManagerCarInfo.CarId_Original_to_RMK(99));
        Assert.Equal(10, ManagerCarInfo.CarId_RMK_to_Original_Int(CarID.car_010));
        Assert.Equal(13, ManagerCarInfo.CarId_RMK_to_Original_Int(CarID.car_013));
    }
}
