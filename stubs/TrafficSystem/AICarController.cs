// Stand-in for the AI car controller of the traffic-system asset (AICarController): the component
// that drives an AI car while enabled.
using System.Collections;
using UnityEngine;

public class AICarController : MonoBehaviour
{
    // Waits the given seconds, then turns the AI driving back on.
    public IEnumerator EnableAIBehaviorAfter(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        enabled = true;
    }
}
