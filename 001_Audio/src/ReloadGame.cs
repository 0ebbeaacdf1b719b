/*
 * On Awake, destroys the listed objects, unloads the PreStart scene if it is loaded, and then
 * loads it again additively through ManagerScenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ReloadGame : MonoBehaviour
{
    [SerializeField] GameObject[] toDeleteGO;

    public void Awake()
    {
        StartCoroutine(LoadPrestart());  
    }

    IEnumerator LoadPrestart()
    {
        foreach (var item in toDeleteGO)
        {
            Destroy(item);
        }
        Scene mainScene = SceneManager.GetSceneByName(Scenes.LV_000PreStart.ToString());
        if (mainScene.isLoaded)
        {
            // Waiting for the unload before loading keeps two copies of the scene from being
            // loaded at once.
            yield return SceneManager.UnloadSceneAsync(Scenes.LV_000PreStart.ToString());
        }
        yield return StartCoroutine(ManagerScenes.LoadSceneAsyncCoroutine(Scenes.LV_000PreStart.ToString(), LoadSceneMode.Additive));
    }


}
