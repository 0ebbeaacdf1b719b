/*
 * Removes only this component, not its GameObject, when debug cheats are off or on iPhone;
 * otherwise forceFPS just disables it.
 */
using UnityEngine;

public class FPSChecker : MonoBehaviour
{
    public bool forceFPS;
    void Start()
    {
        if (!ManagerDebug.IsDebugModuleActived(DebugFeatures.DebugCheats) || Application.platform == RuntimePlatform.IPhonePlayer)
            Destroy(this);
        else
        {
            if (forceFPS)
                enabled = false;
        }
    }
}
