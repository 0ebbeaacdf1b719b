using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests : World
{
    [Fact]
    public void StartSceneMovesOnAndKeepsTheManagers()
    {
        GameObject managers = StartScene.Create();
        Host.Frames(2);

        Assert.Equal("LV_01Main", SceneManager.GetActiveScene().name);
        Assert.True(managers);
        Assert.Null(GameObject.Find("SceneLoader"));
    }

    [Fact]
    public void ConditionalLoaderLoadsOnlyFromTheScenesItLists()
    {
        Place<SceneLoaderConditional>("Stay", l => { l.scene = Scenes.LV_02Game; l.loadConditional = true; l.loadFromScenes = new[] { Scenes.LV_01Main }; });
        Host.Frames(2);
        Assert.Equal("LV_00Start", SceneManager.GetActiveScene().name);

        Place<SceneLoaderConditional>("Go", l => { l.scene = Scenes.LV_02Game; l.loadConditional = true; l.loadFromScenes = new[] { Scenes.LV_01Main, Scenes.LV_00Start }; });
        Host.Frames(2);
        Assert.Equal("LV_02Game", SceneManager.GetActiveScene().name);
    }
}
