/*
 * Asks the scene manager to load the configured scene additively at start.
 */
using UnityEngine;

public class LoadAdditiveScene : MonoBehaviour
{
    private void Start()
    {
        ManagerScenes.Instance.LoadAdditiveScene(this._additiveScene);
    }

    public Scenes _additiveScene;
}
