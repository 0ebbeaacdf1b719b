using UnityEngine;

/// <summary>
/// Animates a prop's main object into its destroyed state and back to whole.
/// </summary>
public class AIM_MainObject_Animator : MonoBehaviour, AIM_IDestroyable
{
	public Animator animator;

	/// <summary>
	/// Animator bool that is true while the object shows as destroyed.
	/// </summary>
	public string destroyedParameter = "destroyed";

	public void DestroyObject()
	{
		this.animator.SetBool(this.destroyedParameter, true);
	}

	public void Reset()
	{
		this.animator.SetBool(this.destroyedParameter, false);
	}
}
