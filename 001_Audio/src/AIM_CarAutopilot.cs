using UnityEngine;

/// <summary>
/// Autopilot of the player car: while playAutomatically is set the car drives itself and the garage
/// triggers let it pass.
/// </summary>
public class AIM_CarAutopilot : MonoBehaviour
{
	public bool playAutomatically;
}
