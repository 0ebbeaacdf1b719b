using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SecurityLoadAdditiveSceneTrigger : MonoBehaviour
{
    private void Start()
    {
        LoadAdditiveSceneManager.LoadAdditiveSceneSync(this._sceneName);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (!other.tag.Equals("Player"))
        {
            return;
        }
        if (this.SceneIsLoaded())
        {
            return;
        }
        // The handler is attached after the load call, so a load finishing inside that call would
        // not reach it.
        LoadAdditiveSceneManager.LoadAdditiveSceneSync(this._sceneName);
        LoadAdditiveSceneManager.OnSceneLoaded += this.OnAdditiveSyncSceneLoaded;
    }

    private bool SceneIsLoaded()
    {
        return LoadAdditiveSceneManager.GetScene(this._sceneName).isLoaded;
    }

    private void OnAdditiveSyncSceneLoaded(Scenes scene)
    {
        Scene scene2 = LoadAdditiveSceneManager.GetScene(scene);
        SceneManager.SetActiveScene(scene2);
        LoadAdditiveSceneManager.OnSceneLoaded -= this.OnAdditiveSyncSceneLoaded;
    }

    public Scenes _sceneName;
}
