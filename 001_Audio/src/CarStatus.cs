using UnityEngine;

/// <summary>
/// Base car state; camera and colour members are virtual so the action-phase subclass can override
/// them.
/// </summary>
public class CarStatus : MonoBehaviour
{
	public CarInfo CarInfo { get; private set; }

	public Rigidbody CarRigidbody { get; private set; }

	protected virtual void Awake()
	{
	}

	public void StopRigidbody(bool action)
	{
	}

	protected virtual void OnEnable()
	{
	}

	protected virtual void OnDisable()
	{
	}

	public void ApplyColor(Color _color)
	{
	}

	public void FindColorMesh()
	{
	}

	public virtual void EnterGameplayCamera()
	{
	}

	public virtual void ExitGameplayCamera()
	{
	}

	public virtual void ToggleCurrentCamera(bool activate)
	{
	}

	/// <summary>
	/// Returns null here; callers must handle a car with no camera.
	/// </summary>
	public virtual Camera GetCurrentCamera()
	{
		return null;
	}

	public CarID carID;

	public Renderer colorMesh;
}
