/*
 * Manages a map sector scene. At start it records its zone, announces the zone and the sector, and
 * lists every sector scene. When the player enters its trigger while its scene is not loaded, or
 * when ManagerScenes reports its synchronous unloads finished, it schedules a load. The load runs
 * in the next Update, unloading every other loaded sector before loading its own scene additively
 * and making the loaded scene active once the load event arrives.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadAdditiveSceneTrigger : MonoBehaviour
{
    private void Start()
    {
        GameplayData_SO.zone = this.zone;
        if (ManagerScenes.ZoneLoaded != null)
        {
            ManagerScenes.ZoneLoaded(this.zone);
        }
        if (LoadAdditiveSceneTrigger.NewMapSectorLoaded != null)
        {
            LoadAdditiveSceneTrigger.NewMapSectorLoaded(this._sceneName);
        }
        // The LA_02_Scene scenes are the sectors; LoadScene unloads the loaded ones other than its
        // own.
        this.sectorScenes = Array.FindAll(Enum.GetValues(typeof(Scenes)) as Scenes[], s => s.ToString().StartsWith("LA_02_Scene"));
        ManagerScenes.AdditiveSyncScenesUnloaded += this.OnAdditiveSyncScenesUnloaded;
    }

    private void OnTriggerEnter(Collider other)
    {
        // Only objects tagged Player count, and entering a sector that is already loaded does
        // nothing.
        if (!other.tag.Equals("Player"))
        {
            return;
        }
        if (this.SceneIsLoaded())
        {
            return;
        }
        if (LoadAdditiveSceneTrigger.NewMapSectorLoaded != null)
        {
            LoadAdditiveSceneTrigger.NewMapSectorLoaded(this._sceneName);
        }
        // Only sets the pending flag; the unloading happens in LoadScene on the next Update.
        this.UnLoadPreviousScene();
    }

    private bool SceneIsLoaded()
    {
        return SceneManager.GetSceneByName(this._sceneName.ToString()).isLoaded;
    }

    private void UnLoadPreviousScene()
    {
        this.loadOperationPending = true;
    }

    private void OnAdditiveSyncScenesUnloaded()
    {
        this.loadOperationPending = true;
    }

    /// <summary>
    /// A pending load runs on the next frame.
    /// </summary>
    private void Update()
    {
        if (this.loadOperationPending)
        {
            this.loadOperationPending = false;
            this.LoadScene();
        }
    }

    private void LoadScene()
    {
        foreach (Scene scene in SceneManager.GetAllScenes())
        {
            // Every loaded scene's name must be a Scenes member, since Enum.Parse throws
            // otherwise.
            Scenes loadedScene = (Scenes)Enum.Parse(typeof(Scenes), scene.name);
            bool isSector = false;
            bool isOwnScene = false;
            if (this._sceneName == loadedScene)
            {
                isSector = true;
                isOwnScene = true;
            }
            else
            {
                for (int i = 0; i < this.sectorScenes.Length; i++)
                {
                    if (loadedScene == this.sectorScenes[i])
                    {
                        isSector = true;
                        break;
                    }
                }
            }
            // Only other sectors are unloaded and non-sector scenes stay; e.g. with own scene X
            // and sectors X and Y loaded, only Y goes.
            if (!isOwnScene && isSector)
            {
                ManagerScenes.Instance.UnLoadAdditiveScene(loadedScene);
            }
        }
        // Subscribes before requesting the load. The handler removes itself after the first event
        // and makes whichever scene that event names active.
        ManagerScenes.AdditiveSyncSceneLoaded += this.OnAdditiveSyncSceneLoaded;
        ManagerScenes.Instance.LoadAdditiveScene(this._sceneName);
    }

    private void OnAdditiveSyncSceneLoaded(Scenes scene)
    {
        SceneManager.SetActiveScene(SceneManager.GetSceneByName(scene.ToString()));
        ManagerScenes.AdditiveSyncSceneLoaded -= this.OnAdditiveSyncSceneLoaded;
    }

    public Scenes _sceneName;

    public Zone zone;

    private Scenes[] sectorScenes;

    private bool unLoadOperationsPending;

    private bool loadOperationPending;

    public static Action<Scenes> NewMapSectorLoaded;
}
