/*
 * Checks the boot path against the loaded economy data. The start scene creates the managers, and
 * the data object exposes the car prices, challenges and bundles that later tests rely on. Lookups
 * of ids that are not in the data give null. A data object placed on its own logs an error. After
 * two frames the start scene has moved to the main scene and kept the managers. A conditional
 * loader loads only when the active scene is one it lists.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests : World
{
    [Fact]
    public void StartSceneLoadsTheEconomy()
    {
        StartScene.Create();
        ManagerData data = ManagerData.instance;

        // The six price rows come back in this exact order, car_000 to car_005.
        Assert.Equal(new[] { CarID.car_000, CarID.car_001, CarID.car_002, CarID.car_003, CarID.car_004, CarID.car_005 }, data.carsQuery.GetCarPricesIDs());
        CarPrice car2 = data.carsQuery.carPrices[2];
        // Each requirement is an array and only its first entry is checked: car_002 asks first for
        // 4000 currency, then for 20000 distance.
        Assert.Equal(new[] { RequirementType.currency, RequirementType.distance }, car2.requirements.Select(r => r[0].requirementType));
        Assert.Equal(new[] { 4000, 20000 }, car2.requirements.Select(r => r[0].valueToFinish));
        Assert.Equal(new[] { ChallengeID.radar_1 }, data.carsQuery.carPrices[3].challenge_list);
        Assert.Equal(CarID.car_003, data.challengeQuery.GetChallenge(ChallengeID.radar_1).car_reward);
        Assert.Equal(new[] { CarID.car_004, CarID.car_005 }, data.bundleQuery.GetCarBundle(BundleID.bundle_000).cars);
    }

    [Fact]
    public void LookUpsOfIdsNotInTheDataAnswerNull()
    {
        StartScene.Create();

        Assert.Null(ManagerData.instance.challengeQuery.GetChallenge(ChallengeID.trial_4));
        Assert.Null(ManagerData.instance.bundleQuery.GetCarBundle(BundleID.bundle_004));
    }

    [Fact]
    public void WithoutTheEconomyAssetTheLoadLogsItsError()
    {
        // Errors are gathered through the static log callback, and the handler is removed in
        // finally so it cannot collect from later tests.
        var errors = new List<string>();
        Application.logMessageReceived += Collect;
        try
        {
            Place<ManagerData>("ManagerData");
        }
        finally
        {
            Application.logMessageReceived -= Collect;
        }
        // The error text is expected verbatim among the logged errors.
        Assert.Contains("noloaded", errors);

        void Collect(string text, string stack, LogType type)
        {
            if (type == LogType.Error) errors.Add(text);
        }
    }

    [Fact]
    public void StartSceneMovesOnAndKeepsTheManagers()
    {
        GameObject managers = StartScene.Create();
        Host.Frames(2);

        Assert.Equal("LV_01Main", SceneManager.GetActiveScene().name);
        // A destroyed UnityEngine object compares as false, so this shows the managers object
        // survived the scene change, while the loader object did not.
        Assert.True(managers);
        Assert.Null(GameObject.Find("SceneLoader"));
        Assert.Same(managers.GetComponent<ManagerData>(), ManagerData.instance);
    }

    [Fact]
    public void ConditionalLoaderLoadsOnlyFromTheScenesItLists()
    {
        Place<SceneLoaderConditional>("Stay", l => { l.scene = Scenes.LV_02Game; l.loadConditional = true; l.loadFromScenes = new[] { Scenes.LV_01Main }; });
        Host.Frames(2);
        // The first loader lists only LV_01Main, so from LV_00Start it leaves the scene as it is;
        // the second also lists LV_00Start and moves to LV_02Game.
        Assert.Equal("LV_00Start", SceneManager.GetActiveScene().name);

        Place<SceneLoaderConditional>("Go", l => { l.scene = Scenes.LV_02Game; l.loadConditional = true; l.loadFromScenes = new[] { Scenes.LV_01Main, Scenes.LV_00Start }; });
        Host.Frames(2);
        Assert.Equal("LV_02Game", SceneManager.GetActiveScene().name);
    }
}
