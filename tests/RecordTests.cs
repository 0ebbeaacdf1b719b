/*
 * Tests for the persistent records: the player, daily reward, car and challenge records, and
 * reward timing. Each test writes a record, then reads it back through a new instance and compares
 * the fields. Other checks confirm that a reward turning ready to claim is announced on each
 * change from false to true, and that the save manager finds records by ID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class RecordTests : World
{
    [Fact]
    public void PlayerRecordIsWrittenAsBinaryAndXmlAndReadBack()
    {
        // The player record's values sit in statics, so the volume is reset to a fresh value
        // before the first read.
        PlayerInfo_Persistent._musicVolume = 1f;
        var written = new PlayerInfo_Persistent();
        // Reading before anything has been written reports false.
        Assert.False(new PlayerInfo_Persistent().GetDataFromFile());

        written.playerInfoDAO.musicVolume = 0.3f;
        written.SetDataToFileAndCloud();
        // The in-memory value is changed to 0.8 after the write, so reading 0.3 proves the read
        // comes from disk. The file is named by serializationPrefKey in saveDir.
        written.playerInfoDAO.musicVolume = 0.8f;

        var read = new PlayerInfo_Persistent();
        Assert.True(read.GetDataFromFile());
        Assert.NotSame(written.playerInfoDAO, read.playerInfoDAO);
        Assert.Equal(0.3f, read.playerInfoDAO.musicVolume);
        Assert.Equal(written.prefKey, read.playerInfoDAO.data.prefKey);
        Assert.True(File.Exists(Path.Combine(saveDir, written.serializationPrefKey)));
    }

    [Fact]
    public void DailyRewardRecordKeepsItsStateInPrefsAndAReadyOneAnnouncesItsLoad()
    {
        // The record needs the placed managers, and one frame passes after the write before
        // HasDataSet is checked.
        Place<Persistent>("Managers");
        var written = new DailyRewardsInfo_Persistent(2);
        written.DAO = new DailyRewardInfo_DAO { rewardID = 2, rewardType = RewardType.daily, _readyToClaim = true, _day = 4, _dailyRewardStatus = DailyRewardStatus.ReadyToClaim };
        written.SetDataToFileAndCloud();
        Host.Frame();
        Assert.True(written.HasDataSet);

        var announced = new List<RewardType>();
        RewardsInfo_DAO.RewardReadyToClaim = announced.Add;
        var read = new DailyRewardsInfo_Persistent(2);
        // Loading a DAO that is ready to claim announces its reward type. The two JSON forms are
        // compared to check that every field matches.
        read.SetDataToFileFromString();

        Assert.Equal(JsonUtility.ToJson(written.DAO), JsonUtility.ToJson(read.DAO));
        Assert.Equal(new[] { RewardType.daily }, announced);
    }

    [Fact]
    public void CarAndChallengeRecordsAreMadeForTheirIdAndReadBack()
    {
        // Car and challenge records are keyed by their ID. Reading car_004, which was never
        // written, reports false.
        var car = new CarInfo_Persistent(CarID.car_003);
        car.carInfoDAO.owned = true;
        car.carInfoDAO.carBodyColor = Color.red;
        car.SetDataToFileAndCloud();
        var challenge = new ChallengeInfo_Persistent(ChallengeID.radar_1);
        challenge.challengeInfoDAO.score = 12.5f;
        challenge.SetDataToFileAndCloud();

        var readCar = new CarInfo_Persistent(CarID.car_003);
        Assert.True(readCar.GetDataFromFile());
        Assert.Equal(CarID.car_003, readCar.carInfoDAO.carID);
        Assert.True(readCar.carInfoDAO.owned);
        Assert.Equal(Color.red, readCar.carInfoDAO.carBodyColor);
        Assert.False(new CarInfo_Persistent(CarID.car_004).GetDataFromFile());

        var readChallenge = new ChallengeInfo_Persistent(ChallengeID.radar_1);
        Assert.True(readChallenge.GetDataFromFile());
        Assert.Equal(ChallengeID.radar_1, readChallenge.challengeInfoDAO.challengeID);
        Assert.Equal(12.5f, readChallenge.challengeInfoDAO.score);
    }

    [Fact]
    public void RewardTurningReadyAnnouncesItOnceAndRaisedTimeStampsTheExit()
    {
        var announced = new List<RewardType>();
        RewardsInfo_DAO.RewardReadyToClaim = announced.Add;
        var reward = new TimeReward_DAO { rewardType = RewardType.time };
        // The announcement fires only on a change from false to true, so setting true twice gives
        // one announcement, and false then true gives a second.
        reward.readyToClaim = true;
        reward.readyToClaim = true;
        Assert.Single(announced);
        reward.readyToClaim = false;
        reward.readyToClaim = true;
        Assert.Equal(2, announced.Count);

        TimeHolder._exitTime = 0;
        long before = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        // Raising timeLeft to 60 stamps _exitTime with the current UTC time in milliseconds.
        // Lowering it to 30 leaves the stamp at 0 but still stores the value.
        reward.timeLeft = 60f;
        Assert.InRange(TimeHolder._exitTime, before, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
        TimeHolder._exitTime = 0;
        reward.timeLeft = 30f;
        Assert.Equal(0, TimeHolder._exitTime);
        Assert.Equal(30f, reward.timeLeft);
    }

    [Fact]
    public void SaveManagerFindsRewardAndBlueprintRecordsById()
    {
        var saves = Place<ManagerSaveGame>("SaveGame");
        var day3 = new DailyRewardInfo_DAO { rewardID = 3 };
        var blueprint = new Blueprint_DAO { blueprint = BlueprintID.car_025_04 };
        // Records are looked up by their own ID: rewardID for daily rewards, and the blueprint
        // enum cast to int for blueprints. An unknown ID such as 5 returns null.
        saves.Add_PersitentData(new DailyRewardInfo_DAO { rewardID = 1 });
        saves.Add_PersitentData(day3);
        saves.Add_PersitentData(new Blueprint_DAO { blueprint = BlueprintID.car_025_01 });
        saves.Add_PersitentData(blueprint);

        Assert.Same(day3, saves.GetPersistentByID<DailyRewardInfo_DAO>(3));
        Assert.Same(blueprint, saves.GetPersistentByID<Blueprint_DAO>((int)BlueprintID.car_025_04));
        Assert.Null(saves.GetPersistentByID<DailyRewardInfo_DAO>(5));
    }
}
