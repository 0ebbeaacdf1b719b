using UnityEngine;

/// <summary>
/// Shows or hides this steering input's visual elements.
/// </summary>
public class AIM_SteerControl : MonoBehaviour
{
	public GameObject[] visualElements;

	public void EnableSteerControl(bool enable)
	{
	}
}
