// Stand-in for the traffic-system asset's event trigger base (TSEventTrigger): the car that owns
// the trigger's point, the point and the next one on its route, and the distance that the event
// recommends.
using System.Collections.Generic;
using UnityEngine;

public class TSEventTrigger : MonoBehaviour
{
    // A point of the road network: the speed of the cars leaving it and the points it leads to.
    public class HeuristicPoint
    {
        public float forwardVelocity;
        public List<HeuristicPoint> routes = new List<HeuristicPoint>();

        public bool ContainsRoute(HeuristicPoint point) => routes.Contains(point);
    }

    public GameObject pointCarReference;
    public HeuristicPoint heuristicPoint;
    public HeuristicPoint nextHeuristicPoint;
    public float recommendedDistance;

    public virtual void Awake() { }

    public virtual void InitializeMe() { }
}
