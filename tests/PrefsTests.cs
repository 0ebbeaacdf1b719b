/*
 * Tests for the preference stores, the play-time record, JsonUtility round trips of custom types,
 * and unscaled waiting. They check missing-key defaults in AIM_ObscuredPrefs and
 * PlayerPrefsSimple, and the save, load and remove cycle of the Unity 4 prefs file. They also
 * check how StateAppManager accumulates time from TimeManager.OnElapsedTime, and that a real-time
 * wait finishes while the time scale is zero.
 */
using System;
using System.Collections;
using UnityEngine;
using Xunit;

public class PrefsTests : World
{
    [Fact]
    public void PrefsReadBackStoredValuesAndDefaultsForMissingKeys()
    {
        // A missing key reads back as 0, 0L or false rather than failing.
        Assert.False(AIM_ObscuredPrefs.HasKey("coins"));
        Assert.Equal(0, AIM_ObscuredPrefs.GetInt("coins"));
        Assert.Equal(0L, AIM_ObscuredPrefs.GetLong("coins"));
        Assert.False(AIM_ObscuredPrefs.GetBool("coins"));

        AIM_ObscuredPrefs.SetInt("coins", 40);
        AIM_ObscuredPrefs.SetLong("stamp", 1234567890123L);
        AIM_ObscuredPrefs.SetBool("sound", true);
        Assert.True(AIM_ObscuredPrefs.HasKey("coins"));
        Assert.Equal(40, AIM_ObscuredPrefs.GetInt("coins"));
        Assert.Equal(1234567890123L, AIM_ObscuredPrefs.GetLong("stamp"));
        Assert.True(AIM_ObscuredPrefs.GetBool("sound"));
        // A stored bool reads back through GetString as "True".
        Assert.Equal("True", AIM_ObscuredPrefs.GetString("sound"));

        PlayerPrefsController prefs = new PlayerPrefsSimple();
        Assert.False(prefs.HasKey("music"));
        // PlayerPrefsSimple returns the caller's default for a missing key.
        Assert.True(prefs.GetBool("music", true));
        Assert.Equal(7, prefs.GetInt("music", 7));
        prefs.SetBool("music", false);
        prefs.SetString("name", "Ann");
        Assert.True(prefs.HasKey("music"));
        Assert.False(prefs.GetBool("music", true));
        Assert.Equal("Ann", prefs.GetString("name", "x"));
    }

    [Fact]
    public void Unity4PrefsFileBringsTheValuesBackUntilItIsRemoved()
    {
        // The PreSaveGame hook runs as part of Unity4SaveGame, so the value it sets is included in
        // the file and comes back on load.
        AIM_ObscuredPrefs.PreSaveGame = () => AIM_ObscuredPrefs.SetString("last", "saved");
        AIM_ObscuredPrefs.SetInt("coins", 40);
        AIM_ObscuredPrefs.SetFloat("volume", 0.3f);
        AIM_ObscuredPrefs.SetBool("sound", true);
        AIM_ObscuredPrefs.SetString("line", "a=b c");
        Assert.False(AIM_ObscuredPrefs.ShouldLoadFromUnity4());

        AIM_ObscuredPrefs.Unity4SaveGame();
        AIM_ObscuredPrefs.PreSaveGame = null;
        // After the prefs are cleared, ShouldLoadFromUnity4 reports true, and the load restores
        // each typed value, including a string containing '=' and a space.
        PlayerPrefs.DeleteAll();
        Assert.True(AIM_ObscuredPrefs.ShouldLoadFromUnity4());
        AIM_ObscuredPrefs.Unity4LoadGame();

        Assert.Equal(40, AIM_ObscuredPrefs.GetInt("coins"));
        Assert.Equal(0.3f, AIM_ObscuredPrefs.GetFloat("volume"));
        Assert.True(AIM_ObscuredPrefs.GetBool("sound"));
        Assert.Equal("a=b c", AIM_ObscuredPrefs.GetString("line"));
        Assert.Equal("saved", AIM_ObscuredPrefs.GetString("last"));
        // Once the file is removed, ShouldLoadFromUnity4 reports false again.
        AIM_ObscuredPrefs.RemoveUnity4SaveGame();
        Assert.False(AIM_ObscuredPrefs.ShouldLoadFromUnity4());
    }

    [Fact]
    public void PlayTimeGrowsWithElapsedTimeAndIsKeptForTheNextRun()
    {
        // Clearing the hook first leaves StateAppManager as its only subscriber. Two ticks of 1.5
        // add up to 3 for both play time and game time.
        TimeManager.OnElapsedTime = null;
        StateAppManager app = Place<StateAppManager>("StateAppManager");
        TimeManager.OnElapsedTime(1.5f);
        TimeManager.OnElapsedTime(1.5f);
        Assert.Equal(3f, app.GetPlayTime());
        Assert.Equal(3f, app.GetGameTime());

        // Deactivating the manager removes its subscription, leaving the hook null.
        app.gameObject.SetActive(false);
        Assert.Null(TimeManager.OnElapsedTime);

        // After a reset, play time continues from the stored 3 to 4, while game time starts again
        // at 1. Saving and then loading keeps the 4.
        Host.Reset(saveDir, Enum.GetNames(typeof(Scenes)));
        app = Place<StateAppManager>("StateAppManager");
        TimeManager.OnElapsedTime(1f);
        Assert.Equal(4f, app.GetPlayTime());
        Assert.Equal(1f, app.GetGameTime());
        app.SaveData();
        app.LoadData(false);
        Assert.Equal(4f, app.GetPlayTime());
    }

    [Fact]
    public void TypesAndDatesSurviveJsonUtility()
    {
        // SerializableType survives ToJson and FromJson, keeps its Type, and compares equal by
        // that Type.
        var conf = new ModuleSetup.ModuleConf { moduleType = new SerializableType(typeof(StateAppManager)), selected = true };
        var back = JsonUtility.FromJson<ModuleSetup.ModuleConf>(JsonUtility.ToJson(conf));
        Assert.Equal(typeof(StateAppManager), back.moduleType.Type);
        Assert.Equal(conf.moduleType, back.moduleType);
        Assert.NotEqual(new SerializableType(typeof(int)), back.moduleType);

        var date = new AIMDateTime();
        // A UTC date set into AIMDateTime comes back unchanged through a JSON round trip.
        date.SetDateTime(new DateTime(2019, 3, 4, 5, 6, 7, DateTimeKind.Utc));
        Assert.Equal(new DateTime(2019, 3, 4, 5, 6, 7, DateTimeKind.Utc), JsonUtility.FromJson<AIMDateTime>(JsonUtility.ToJson(date)).GetDateTime());
    }

    [Fact]
    public void UnscaledWaitEndsAfterRealTimeWhileTheGameIsPaused()
    {
        bool done = false;
        IEnumerator Wait()
        {
            yield return CoroutineUtil.WaitForUnscaledSeconds(1f);
            done = true;
        }
        // With the time scale at 0, the one-second wait is not finished after 20 frames but is
        // finished after 40, so it counts real time.
        Time.timeScale = 0f;
        Place<Persistent>("Runner").StartCoroutine(Wait());

        Host.Frames(20);
        Assert.False(done);
        Host.Frames(20);
        Assert.True(done);
    }
}
