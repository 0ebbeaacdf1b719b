// Stand-in for the traffic-system asset's lane point (TSPoints): the type only.
using System;

[Serializable]
public class TSPoints
{
}
