using UnityEngine;

/// <summary>
/// Brake light built on the front flare light behaviour.
/// </summary>
public class BrakeLight : FrontFlareLight
{
	public override void OnFrontLightsChanged(bool state)
	{
		
	}

	protected override void Update()
	{
		
	}
}
