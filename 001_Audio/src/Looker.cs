using UnityEngine;

/// <summary>
/// Looks up objects of the loaded scenes.
/// </summary>
public static class Looker
{
	public static class CharacterMovement
	{
		/// <summary>
		/// The car autopilot of the loaded scenes; null when there is none.
		/// </summary>
		public static AIM_CarAutopilot LookAutopilot
		{
			get
			{
				return Object.FindObjectOfType<AIM_CarAutopilot>();
			}
		}
	}
}
