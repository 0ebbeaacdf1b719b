using UnityEngine;

public class AmazonGameobjectSwitcher : MonoBehaviour
{
    public GameObject[] androidGameObjects;
    public GameObject[] amazonGameObjects;

    private void Awake()
    {
    }

    private void Start()
    {
    }
}
