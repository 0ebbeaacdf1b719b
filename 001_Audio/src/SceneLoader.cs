/*
 * On Awake, loads the scene named after the chosen Scenes value, replacing the current scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour {

    public Scenes scene;

    void Awake()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene (scene.ToString ());
    }
}
