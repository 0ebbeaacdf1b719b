using UnityEngine;

/// <summary>
/// The destructible props of a destruction challenge.
/// </summary>
public static class Destructible
{
	/// <summary>
	/// Root of the destructibles of the challenge being played.
	/// </summary>
	public static Transform DestructibleParent;
}
