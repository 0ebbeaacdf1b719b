using UnityEngine;

public class PerformanceProfileDebugChecker : MonoBehaviour
{
    public void Start()
    {
        if (!ManagerDebug.IsDebugModuleActived(DebugFeatures.DebugCheats))
        {
            // The whole debug object is switched off, not only this component.
            this.gameObject.SetActive(false);
            
        }
    }
}
