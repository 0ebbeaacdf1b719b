using UnityEngine;

public class ShadowProjector : MonoBehaviour
{
	private void Start()
	{
	}

	/// <summary>
	/// Unity still calls this empty method every frame while enabled.
	/// </summary>
	private void Update()
	{
	}

	private Projector projector;

	private Material projMat;

	private Transform _parent;

	private float maxAspectRatio;

	private int _Light_rtID;
}
