using UnityEngine;

public class AmazonGameobjectSwitcher : MonoBehaviour
{
    public GameObject[] androidGameObjects;
    public GameObject[] amazonGameObjects;

    /// <summary>
    /// This build is for Google Play, not the Amazon store: the Android objects stay, the Amazon
    /// ones go.
    /// </summary>
    private void Awake()
    {
        // Runs in Awake, before any Start, so the switch is already done when other scripts start.
        // A null entry throws.
        foreach (GameObject go in androidGameObjects)
            go.SetActive(true);
        foreach (GameObject go in amazonGameObjects)
            go.SetActive(false);
    }

    private void Start()
    {
    }
}
