using UnityEngine;

/// <summary>
/// Base of the platforms that move their own transform: the subclass sets velocity in DoStart and
/// DoUpdate, and each Update then moves the transform by it.
/// </summary>
public class Platform2D : MonoBehaviour {

	protected Transform myTransform;
	protected Vector3 velocity;

	void Start () {
		myTransform = transform;
		DoStart();
	}

	void Update () {
		DoUpdate();
		myTransform.position += velocity * Time.deltaTime;
	}

	protected virtual void DoStart () {
	}

	protected virtual void DoUpdate () {
	}

	/// <summary>
	/// The transform a character standing here should follow; none by default.
	/// </summary>
	public virtual Transform ParentOnStand (PlayerControl character) {
		return null;
	}
}
