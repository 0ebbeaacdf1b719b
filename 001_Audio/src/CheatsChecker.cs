using UnityEngine;

public class CheatsChecker : MonoBehaviour
{
    public bool forceCheats;
    void Start()
    {
        // forceCheats only disables this component; the object is still destroyed when cheats are
        // off.
        if (forceCheats)
        enabled = false;
        if(!Core.Instance.IsCheatsActived())
        Destroy(gameObject);
    }
}
