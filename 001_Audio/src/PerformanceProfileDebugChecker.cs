using UnityEngine;

public class PerformanceProfileDebugChecker : MonoBehaviour
{
    public void Start()
    {
        if (!ManagerDebug.IsDebugModuleActived(DebugFeatures.DebugCheats))
        {
            // Only this component is disabled; the GameObject stays active.
            this.enabled = false;
            
        }
    }
}
