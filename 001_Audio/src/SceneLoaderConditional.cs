/*
 * Loads a chosen scene on Awake, either always or, with loadConditional set, only when the active
 * scene's build index matches one of loadFromScenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoaderConditional : MonoBehaviour {

    public Scenes scene;
    public bool loadConditional;

    public Scenes[] loadFromScenes;

    // Use this for initialization
    void Awake () {
        bool shouldLoad =  loadConditional == false;

        if (loadConditional)
        {
            for (int i = 0; i < loadFromScenes.Length; i++)
            {
                Scene activeScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();

                // The match goes by build index but the load goes by name, so each Scenes value
                // must equal its scene's build index.
                if (activeScene.buildIndex == (int)loadFromScenes[i])
                {
                    shouldLoad = true;
                }
            }
        }
        if (loadConditional == false || shouldLoad)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(scene.ToString());
        }
    }
}
