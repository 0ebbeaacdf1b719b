using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps its GameObject alive across scene loads from Awake on.
/// </summary>
public class Persistent : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
