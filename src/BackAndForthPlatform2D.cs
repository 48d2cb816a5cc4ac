/*
 * Gives a Platform2D the same bounded back-and-forth motion, setting the inherited velocity in
 * DoStart and DoUpdate instead of a rigidbody's.
 */
using UnityEngine;

public class BackAndForthPlatform2D : Platform2D {

	public float leftBound;
	public float rightBound;
	public float speed;

    protected override void DoStart()
    {
        if (speed < 0f)
        {
            velocity = new Vector3(speed, 0, 0);
            speed = speed * -1f;
        }
        else
        {
            velocity = new Vector3(speed, 0, 0);
        }
	}
	
    protected override void DoUpdate()
    {
        // Clamping the position back onto the bound keeps x inside the range even when one frame's
        // step overshoots it.
        if (myTransform.position.x >= rightBound)
        {
            myTransform.position = new Vector3(rightBound, myTransform.position.y, myTransform.position.z);
            velocity = new Vector3(-1f * speed, 0, 0);
		}
        else if (myTransform.position.x <= leftBound)
        {
            myTransform.position = new Vector3(leftBound, myTransform.position.y, myTransform.position.z);
            velocity = new Vector3(speed, 0, 0);
		}
	}

    /// <summary>
    /// Hands a standing character this platform's own transform.
    /// </summary>
    public override Transform ParentOnStand(PlayerControl character)
    {
        return myTransform;
    }

}
