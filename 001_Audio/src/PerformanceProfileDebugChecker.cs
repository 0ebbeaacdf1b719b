using UnityEngine;

public class PerformanceProfileDebugChecker : MonoBehaviour
{
    public void Start()
    {
        if (!Core.Instance.IsCheatsActived())
        {
            // Only this component is disabled; the GameObject stays active.
            this.enabled = false;
            
        }
    }
}
