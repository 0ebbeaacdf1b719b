using System;

/// <summary>
/// Raised when the player's control type changes.
/// </summary>
public static class ControlsManager
{
	public static Action ControlsChangedEvent;
}
