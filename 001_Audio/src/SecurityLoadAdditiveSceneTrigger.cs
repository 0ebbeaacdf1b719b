/*
 * Loads its configured scene additively at start, and again when the player enters the trigger
 * while that scene is not loaded. The scene named by the next load event then becomes active.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SecurityLoadAdditiveSceneTrigger : MonoBehaviour
{
    private void Start()
    {
        ManagerScenes.Instance.LoadAdditiveScene(this._sceneName);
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
        ManagerScenes.Instance.LoadAdditiveScene(this._sceneName);
        // Subscribes after requesting the load; the handler removes itself after one event.
        ManagerScenes.AdditiveSyncSceneLoaded += this.OnAdditiveSyncSceneLoaded;
    }

    private bool SceneIsLoaded()
    {
        return SceneManager.GetSceneByName(this._sceneName.ToString()).isLoaded;
    }

    private void OnAdditiveSyncSceneLoaded(Scenes scene)
    {
        Scene scene2 = SceneManager.GetSceneByName(scene.ToString());
        SceneManager.SetActiveScene(scene2);
        ManagerScenes.AdditiveSyncSceneLoaded -= this.OnAdditiveSyncSceneLoaded;
    }

    public Scenes _sceneName;
}
