using UnityEngine;

public class CheatsChecker : MonoBehaviour
{
    public bool forceCheats;
    void Start()
    {
        // forceCheats keeps the object whatever the cheats flag says; only this component is
        // disabled.
        if (forceCheats)
        enabled = false;
        else if(!ManagerDebug.IsDebugModuleActived(DebugFeatures.DebugCheats))
        Destroy(gameObject);
    }
}
