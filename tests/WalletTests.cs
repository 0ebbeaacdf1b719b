/*
 * Drives the player profile through a started scene and checks starting credits, owned cars,
 * credit limits and distance text. Static credit and distance values outlive a test, so each test
 * clears them first.
 */
using UnityEngine;
using Xunit;

public class WalletTests : World
{
    // The player's values are the process's current ones; a test starts as a fresh run would.
    private static PlayerInfo NewProfile()
    {
        PlayerInfo_Persistent._totalCurrency = 0;
        PlayerInfo_Persistent._totalMetersDriven = 0f;
        StartScene.Create();
        // The default profile is read only after one frame of the started scene has run.
        Host.Frame();
        return ManagerPlayerData.instance.GetDefaultPlayerInfo();
    }

    [Fact]
    public void ANewProfileStartsOnceWith2500CreditsAndTheOwnedCars()
    {
        PlayerInfo profile = NewProfile();

        Assert.Equal(2500, profile.playerPersistentData.data.currencyQuantity);
        Assert.Equal(2500, new PlayerInfo_DAO().totalCurrency);
        Assert.True(ManagerSaveGame.Instance.IsCarUnlocked(CarID.car_000));
        Assert.Equal(1, ManagerCarInfo.Instance.GetNumOfCarsUnlockeds());

        // A later start on the same save adds nothing.
        Host.Quit();
        // Resetting on the same saveDir keeps the save, so the second start must find the grant
        // already given.
        Host.Reset(saveDir, System.Enum.GetNames(typeof(Scenes)));
        profile = NewProfile();
        Assert.Equal(2500, profile.playerPersistentData.data.currencyQuantity);
        Assert.Equal(1, ManagerCarInfo.Instance.GetNumOfCarsUnlockeds());
    }

    [Fact]
    public void CreditsStopAtTheCapAndNeverGoBelowZero()
    {
        PlayerInfo profile = NewProfile();

        // Removing more than the balance fails and leaves it unchanged; removing all of it reaches
        // 0.
        Assert.False(profile.RemoveCurrency(2501));
        Assert.Equal(2500, profile.playerPersistentData.data.currencyQuantity);
        Assert.True(profile.RemoveCurrency(2500));
        Assert.Equal(0, profile.playerPersistentData.data.currencyQuantity);
        Assert.True(profile.AddCurrency(9999999));
        // At 9999999 even one more credit is refused.
        Assert.False(profile.AddCurrency(1));
        Assert.Equal(9999999, profile.playerPersistentData.data.currencyQuantity);
    }

    [Fact]
    public void DistanceReadsInKilometresFromOneKilometreOn()
    {
        PlayerInfo profile = NewProfile();

        profile.playerPersistentData.data.playerRunningStats.playerDistanceDriven = 1500f;
        // 1500 metres shows as kilometres with three decimals in the current culture; 500 stays in
        // metres.
        Assert.Equal(1.5f.ToString("F3") + " kms", ManagerPlayerData.instance.GetPlayerDistanceFormat());
        profile.playerPersistentData.data.playerRunningStats.playerDistanceDriven = 500f;
        Assert.Equal(500f.ToString("F3") + " mts", ManagerPlayerData.instance.GetPlayerDistanceFormat());
    }
}
