using UnityEngine;

/// <summary>
/// Shows or hides this steering input's visual elements.
/// </summary>
public class AIM_SteerControl : MonoBehaviour
{
	public GameObject[] visualElements;

	/// <summary>
	/// The car this control steers; null leaves the steering to the control's event alone.
	/// </summary>
	protected AIM_CarInput carInput;

	/// <summary>
	/// A hidden control also stops sending its steering.
	/// </summary>
	public void EnableSteerControl(bool enable)
	{
		foreach (GameObject visualElement in visualElements)
		{
			visualElement.SetActive(enable);
		}
		enabled = enable;
	}

	public void Show()
	{
		EnableSteerControl(true);
	}

	public void Hide()
	{
		EnableSteerControl(false);
	}

	public void SetCarInput(AIM_CarInput carInput)
	{
		this.carInput = carInput;
	}

	/// <summary>
	/// Hands a steer value on to the car given.
	/// </summary>
	protected void SendSteer(float value)
	{
		if (carInput != null)
		{
			carInput.Steer_Update(value);
		}
	}
}
