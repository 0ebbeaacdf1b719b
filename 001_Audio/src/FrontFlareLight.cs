using UnityEngine;

/// <summary>
/// A light of the car that is lit while the car's front lights are on.
/// </summary>
public class FrontFlareLight : MonoBehaviour
{
	/// <summary>
	/// The object shown while the light is lit (flare, glow or light).
	/// </summary>
	public GameObject lightObject;

	protected CarStatus_ActionPhase carStatus;

	protected bool frontLightsOn;

	protected virtual void OnEnable()
	{
		this.carStatus = base.GetComponentInParent<CarStatus_ActionPhase>();
		if (this.carStatus != null)
		{
			this.carStatus.FrontLightsChanged += this.OnFrontLightsChanged;
		}
	}

	protected virtual void OnDisable()
	{
		if (this.carStatus != null)
		{
			this.carStatus.FrontLightsChanged -= this.OnFrontLightsChanged;
		}
	}

	public virtual void OnFrontLightsChanged(bool state)
	{
		this.frontLightsOn = state;
		this.SetLit(state);
	}

	protected virtual void Update()
	{
	}

	protected void SetLit(bool lit)
	{
		if (this.lightObject.activeSelf != lit)
		{
			this.lightObject.SetActive(lit);
		}
	}
}
