using UnityEngine;

/// <summary>
/// Brake light built on the front flare light behaviour.
/// </summary>
public class BrakeLight : FrontFlareLight
{
	public override void OnFrontLightsChanged(bool state)
	{
		base.OnFrontLightsChanged(state);
	}

	/// <summary>
	/// Lit while the car brakes, and with the front lights.
	/// </summary>
	protected override void Update()
	{
		base.SetLit(this.frontLightsOn || (this.carStatus != null && this.carStatus.IsBraking()));
	}
}
