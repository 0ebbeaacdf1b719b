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

	/// <summary>
	/// Garage_ID of the paint garage the car last entered; 0 for none.
	/// </summary>
	public int IDPaintGarageGatred { get; private set; }

	/// <summary>
	/// Where the car goes back to from the paint garage; null until set.
	/// </summary>
	public CarLocation LastLocation { get; private set; }

	public void ChangeIDPaintGarageGatred(int id)
	{
		this.IDPaintGarageGatred = id;
	}

	public void ChangePreviousLocation(Scenes scene, Vector3 position, Quaternion rotation)
	{
		this.LastLocation = new CarLocation
		{
			sceneSelected = (int)scene,
			SceneSelectedEnum = scene,
			LocationPosition = position,
			LocationRotation = rotation
		};
	}
}
