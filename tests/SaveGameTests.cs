/*
 * Checks the save manager against the files in the test save folder. Records added and saved come
 * back after Host.Reset, damaged files are flagged per record type, and a byte stream can be read
 * back into car and player records. Each record type has its own file, named after the type with a
 * .sav extension.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveGameTests : World
{
    private string SaveFile(string kind) => Path.Combine(saveDir, kind + ".sav");

    [Fact]
    public void SavedRecordsComeBackInTheNextSession()
    {
        ManagerSaveGame save = Place<ManagerSaveGame>("SaveGame");
        // Placing the manager loads the save at once.
        Assert.True(save.gameLoaded);
        save.Add_PersitentData(new CarInfo_DAO { carID = CarID.car_002, owned = true, carUnlockedFlag = true });
        save.Add_PersitentData(new ChallengeInfo_DAO { challengeID = ChallengeID.radar_1, completed = true, score = 120f });
        int preSaveStages = 0;
        save.PreSaveStage += () => preSaveStages++;

        // Right after the second save the car file holds one line, so car_004 is not on disk yet;
        // waiting until ShouldSave clears shows one pre-save stage per call, and after Quit both
        // cars are written.
        save.SaveGame();
        save.Add_PersitentData(new CarInfo_DAO { carID = CarID.car_004 });
        save.SaveGame();
        Assert.Single(File.ReadAllLines(SaveFile("CarInfo_DAO")));
        while (ManagerSaveGame.ShouldSave) Host.Frame();
        Assert.Equal(2, preSaveStages);

        Host.Quit();
        Assert.Equal(2, File.ReadAllLines(SaveFile("CarInfo_DAO")).Length);

        Host.Reset(saveDir, Enum.GetNames(typeof(Scenes)));
        ManagerSaveGame next = Place<ManagerSaveGame>("SaveGame");
        CarInfo_DAO car = next.GetPersistentByID<CarInfo_DAO>((int)CarID.car_002);
        Assert.True(car.owned && car.carUnlockedFlag);
        Assert.NotNull(next.GetPersistentByID<CarInfo_DAO>((int)CarID.car_004));
        ChallengeInfo_DAO challenge = next.GetPersistent<ChallengeInfo_DAO>();
        Assert.Equal(ChallengeID.radar_1, challenge.challengeID);
        Assert.True(challenge.completed);
        Assert.Equal(120f, challenge.score);
        Assert.NotNull(next.GetPersistent<PlayerInfo_DAO>());
        Assert.False(next.IsErrorOnLoading<PlayerInfo_DAO>());
    }

    [Fact]
    public void ADamagedFileIsReportedAndGivesAFreshRecord()
    {
        // An unreadable car file leaves no car record; a damaged player file is flagged but still
        // yields a new player record; a type with no file is not an error.
        File.WriteAllText(SaveFile("CarInfo_DAO"), "not a record");
        File.WriteAllText(SaveFile("PlayerInfo_DAO"), "1234:damaged");

        ManagerSaveGame save = Place<ManagerSaveGame>("SaveGame");

        Assert.True(save.IsErrorOnLoading<CarInfo_DAO>());
        Assert.Null(save.GetPersistent<CarInfo_DAO>());
        Assert.True(save.IsErrorOnLoading<PlayerInfo_DAO>());
        Assert.NotNull(save.GetPersistent<PlayerInfo_DAO>());
        Assert.False(save.IsErrorOnLoading<ChallengeInfo_DAO>());
    }

    [Fact]
    public void TheEditorByteTestReadsTheCarThenThePlayerFromTheGivenBytes()
    {
        ManagerSaveGame save = Place<ManagerSaveGame>("SaveGame");
        MemoryStream bytes = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(bytes);
        CarInfo_DAO car = new CarInfo_DAO { carID = CarID.car_003, owned = true };
        // The stream holds the car's key and values, then the player's values: the reader stores
        // the car in the save and returns the player. skinRepairDurability is never set here, so
        // 25 is the record's default.
        car.AddKeyToByte(writer);
        car.AddValuesToByte(writer);
        new PlayerInfo_DAO().AddValuesToByte(writer);

        PlayerInfo_DAO player = save.GetPlayerInfoDaoFromByteArray(bytes.ToArray());

        Assert.NotNull(player);
        CarInfo_DAO reread = save.GetPersistentByID<CarInfo_DAO>((int)CarID.car_003);
        Assert.True(reread.owned);
        Assert.Equal(25, reread.skinRepairDurability);
    }
}
