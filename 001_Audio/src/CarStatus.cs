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
		CarRigidbody = GetComponent<Rigidbody>();
		CarInfo = ManagerCarInfo.Instance.GetCarInfoByCarID(carID);
	}

	/// <summary>
	/// true holds the body still (no velocity, kinematic); false lets it move again.
	/// </summary>
	public void StopRigidbody(bool action)
	{
		if (action)
		{
			CarRigidbody.velocity = Vector3.zero;
			CarRigidbody.angularVelocity = Vector3.zero;
		}
		CarRigidbody.isKinematic = action;
	}

	protected virtual void OnEnable()
	{
	}

	protected virtual void OnDisable()
	{
	}

	public void ApplyColor(Color _color)
	{
		if (colorMesh == null)
		{
			FindColorMesh();
		}
		colorMesh.material.color = _color;
	}

	/// <summary>
	/// The body is the car's first renderer.
	/// </summary>
	public void FindColorMesh()
	{
		colorMesh = GetComponentInChildren<Renderer>();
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

	/// <summary>
	/// The map the car drives on, as the paint-garage doors name it: "offroad", "city" or "airport"
	/// for the zone of the sector the player is in; empty off the maps.
	/// </summary>
	public string MapSceneTag
	{
		get
		{
			switch (GameplayData_SO.zone)
			{
			case Zone.Forest:
				return "offroad";
			case Zone.City:
				return "city";
			case Zone.Airport:
				return "airport";
			default:
				return string.Empty;
			}
		}
	}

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
