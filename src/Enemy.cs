/*
 * Walks an enemy horizontally, with its direction set by the sign of its x scale.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	public float speed;
	public float HP = 2f;

	void Start () {
		// Turns off collisions between layer 14 and itself, and between layer 14 and layers 16, 12
		// and 19.
		Physics2D.IgnoreLayerCollision (14, 14);
		Physics2D.IgnoreLayerCollision (14, 16);
		Physics2D.IgnoreLayerCollision (14, 12);
		Physics2D.IgnoreLayerCollision (14, 19);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate(){

		// A positive scale moves the enemy left: scale.x 1 and speed 2 give an x velocity of -2,
		// and Flip reverses it.
		rigidbody2D.velocity = new Vector2 (-transform.localScale.x * speed, rigidbody2D.velocity.y);
	}
	public void Flip(){
		Vector3 temp = transform.localScale;
		temp.x *= -1f;
		transform.localScale = temp;
	}
}
