/*
 * Casts six short horizontal rays from the player's box collider toward the facing side every
 * frame. hitBody is set when a ray meets the collision mask while the player is airborne, and
 * PlayerControl reads it to stop sideways movement into walls. PlayerControl negates directRaycast
 * on each flip so the rays follow the facing side.
 */
using UnityEngine;

[RequireComponent (typeof (BoxCollider2D))]
public class RaycastPlayer : MonoBehaviour {
	
	int collisionDivisionsX = 6;
	float skin = 0.005f;
	float posYRay = 4;
	
	public LayerMask collisionMask;
	public bool countHP = true;
	public bool hitHead;
 	public bool hitBody;
	public float directRaycast = 1;
	BoxCollider2D collider;
	Vector3 s;
	Vector3 c;
	Ray2D ray;
	RaycastHit2D hit;
	Animator anim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		collider = GetComponent<BoxCollider2D>();
		// Size and center are read only once, so later changes to the collider do not move the
		// rays.
		s = collider.size;
		c = collider.center;


	}
	
	// Update is called once per frame
	void Update () {

		CheckRaycastX ();
		
	}
	
	void CheckRaycastY()
	{
		
		//build all raycast y
		Vector2 p = transform.position;
		
		hitHead = false;
		
		for(int i = 0 ; i < collisionDivisionsX ; i ++ )
		{
			
			float posX = p.x + c.x - s.x + ((s.x / 2 ) / (collisionDivisionsX-1)) * i;
			float posY = p.y  + c.y + s.y/4;

			ray = new Ray2D(new Vector2(posX,posY), new Vector2(0,1));
			Debug.DrawRay(ray.origin, ray.direction);

			hit = Physics2D.Raycast(ray.origin, ray.direction, 1, collisionMask);
			
			
			if(hit)
			{
				hitHead = true;
				break;
			}
		}
	}



	void CheckRaycastX()
	{
		
		//build all raycast x
		Vector2 p = transform.position;
		
		hitBody = false;
		for(int i = 0 ; i < collisionDivisionsX ; i ++ )
		{
			
			// Rays are spread evenly from the bottom edge to the top edge; a collider 1 unit tall
			// centered at 0 gives origins at p.y -0.5, -0.3, -0.1, 0.1, 0.3 and 0.5.
			float posY = p.y + c.y - s.y/2 + (s.y) / (collisionDivisionsX -1) * i  ;
			float posX = p.x  + c.x + s.x/-4 ;
			
			ray = new Ray2D(new Vector2(posX,posY), new Vector2(1*directRaycast,0));
			Debug.DrawRay(ray.origin, ray.direction);
			
			hit = Physics2D.Raycast(ray.origin, ray.direction, 1, collisionMask);
			
			if(hit)
			{
				// A hit while grounded is ignored, so walking into an obstacle on the ground never
				// sets hitBody, though the loop still stops at the first hit.
				if(PlayerControl.grounded == false)
				{
					hitBody = true;
				}

				break;
			}
		}
	}


}
