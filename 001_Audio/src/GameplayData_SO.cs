using UnityEngine;

/// <summary>
/// Gameplay data shared across scenes: the zone of the map sector the player is in.
/// </summary>
public class GameplayData_SO : ScriptableObject
{
	public static Zone zone;
}
