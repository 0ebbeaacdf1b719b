// Each test starts a fresh engine world with its own save folder; tests run one at a time since
// the engine's state is static, as Unity's is.
using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class World : IDisposable
{
    protected readonly string saveDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected World()
    {
        Host.Reset(saveDir, Enum.GetNames(typeof(Scenes)));
        // The player's values are the process's statics; a fresh run's profile has no language.
        PlayerInfo_Persistent._currentLanguage = LocalizationManager.Language.NONE;
    }

    // A scene object whose serialized fields are set before its Awake runs.
    protected static T Place<T>(string name, Action<T> fields = null) where T : Component
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        T component = go.AddComponent<T>();
        fields?.Invoke(component);
        go.SetActive(true);
        return component;
    }

    // The world ends as the player quits, so no object of it stays subscribed to the next test's
    // events; then its save folder goes.
    public void Dispose()
    {
        Host.Quit();
        if (Directory.Exists(saveDir)) Directory.Delete(saveDir, true);
    }
}
