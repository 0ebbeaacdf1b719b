using UnityEngine;

public class ShadowProjector : MonoBehaviour
{
	private void Start()
	{
		this.projector = base.GetComponent<Projector>();
		this.projMat = this.projector.material;
		this._parent = base.transform.parent;
		this.maxAspectRatio = this.projector.aspectRatio;
		this.height = base.transform.position.y - this._parent.position.y;
	}

	/// <summary>
	/// Keeps the projector straight above its parent, looking down along the parent's heading; the
	/// shadow narrows as the parent rolls and widens as it pitches, up to the starting aspect ratio.
	/// </summary>
	private void Update()
	{
		base.transform.position = this._parent.position + Vector3.up * this.height;
		base.transform.rotation = Quaternion.Euler(90f, this._parent.eulerAngles.y, 0f);
		Vector3 right = this._parent.right;
		Vector3 forward = this._parent.forward;
		float width = new Vector2(right.x, right.z).magnitude;
		float length = Mathf.Max(new Vector2(forward.x, forward.z).magnitude, 0.01f);
		this.projector.aspectRatio = Mathf.Min(this.maxAspectRatio * width / length, this.maxAspectRatio);
	}

	private Projector projector;

	private Material projMat;

	private Transform _parent;

	private float maxAspectRatio;

	private float height;

	private int _Light_rtID;
}
