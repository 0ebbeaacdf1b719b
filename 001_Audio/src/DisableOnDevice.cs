/*
 * Deactivates its GameObject as soon as Start runs, with no condition.
 */
using UnityEngine;

public class DisableOnDevice : MonoBehaviour
{
    void Start()
    {
        gameObject.SetActive(false);
    }
}
