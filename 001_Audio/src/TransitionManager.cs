using UnityEngine;

/// <summary>
/// Tells whether a screen transition is running; the back key waits while one is.
/// </summary>
public class TransitionManager : Singleton<TransitionManager>
{
	public bool IsTransition { get; set; }
}
