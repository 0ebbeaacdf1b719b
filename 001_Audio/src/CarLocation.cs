using UnityEngine;

/// <summary>
/// A place the car can be sent back to: the scene (as its number and as a Scenes value) and the
/// pose in it.
/// </summary>
public class CarLocation
{
	public int sceneSelected;

	public Scenes SceneSelectedEnum;

	public Vector3 LocationPosition;

	public Quaternion LocationRotation;
}
