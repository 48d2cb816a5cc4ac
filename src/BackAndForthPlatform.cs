/*
 * Moves a physics platform horizontally between leftBound and rightBound, reversing its velocity
 * at each bound.
 */
using UnityEngine;

public class BackAndForthPlatform : MovingPlatform {

	public float leftBound;
	public float rightBound;

	public float speed;

    void Start()
    {
        // A negative speed starts the platform moving left, and speed is then stored as its
        // magnitude, e.g. -3 gives velocity -3 and speed 3.
        if (speed < 0f)
        {
            rigidbody2D.velocity = new Vector3(speed, 0, 0);
            speed = speed * -1f;
        }
        else
        {
            rigidbody2D.velocity = new Vector3(speed, 0, 0);
        }
	}
	
	void Update () {
		
		if (transform.position.x >= rightBound) {
            transform.position = new Vector3(rightBound,transform.position.y,transform.position.z);
            rigidbody2D.velocity = new Vector3(-1f * speed, 0, 0);
		}
		else if (transform.position.x <= leftBound) {
            transform.position = new Vector3(leftBound,transform.position.y,transform.position.z);
            rigidbody2D.velocity = new Vector3(speed, 0, 0);
		}
	}
}
