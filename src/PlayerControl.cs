/*
 * Drives the controllable player. Each frame it checks ground contact, moves and flips the
 * character from the horizontal axis, fires projectiles on space, and applies the shield state to
 * layer collisions. Collisions and triggers with tagged objects grant lives, score and time,
 * complete or fail the level, and write checkpoint positions to PlayerPrefs under keys that end in
 * the level index. Start reads those keys back to place the player. The static grounded flag is
 * shared with RaycastPlayer, which supplies hitBody and gets its ray direction reversed on every
 * flip.
 */
using UnityEngine;

[RequireComponent(typeof(RaycastPlayer))]
public class PlayerControl : MonoBehaviour
{

	public float speed; // The speed that the player will move at.
	public float jumpPower;
	/// <summary>
	/// Static so RaycastPlayer can read it; Update rewrites it every frame, and JumpHandlerUI
	/// clears it early after a jump.
	/// </summary>
	public static bool grounded = false;

	public Transform groundCheck; // A position marking where to check if the player is grounded.
	public static PlayerControl instancePlayer;
	private bool jumped = false;
	private bool doubleJump = false;
	private bool enableSheild = false;
	private bool save = false;
	private GameControler gameControler;
	public static int ruongVang;
	public GameObject itemSheild;
	//Save Posiotion 
	private MovingPlatform moving1,moving2;
	/// <summary>
	/// Index of the loaded scene, appended to every PlayerPrefs position key so each level keeps
	/// its own checkpoint; level 2 uses InitX2 and InitY2.
	/// </summary>
	private int saveLevel ;
	private CameraFollow camera;
	/// <summary>
	/// Static, so the value outlives this component; Heart pickups raise it but never above 3.
	/// </summary>
	public static int life = 3;
	//raycast player
	private RaycastPlayer ray;
	public bool facingRight = true;
	private string axisName = "Horizontal";

	//shot 
	public Rigidbody2D rocket;				// Prefab of the rocket.
	public float speedB = 20f;				// The speed the rocket will fire at.
	public GameObject bullet;
	public Animator anim;


	// Use this for initialization
	void Start()
	{


		anim = GetComponent<Animator>();
		ray = GetComponent<RaycastPlayer>();

		camera = GameObject.Find("Main Camera").GetComponent<CameraFollow>();
		saveLevel = Application.loadedLevel;
		// SavePos 5 restores the CheckInit checkpoint and sets Save to 4; SavePos 10 restores the
		// Save trigger position, but only when a Save trigger has set Save to 5.
		if (PlayerPrefs.GetInt("SavePos") == 5)
		{

			transform.position = new Vector2(PlayerPrefs.GetFloat("InitX" + saveLevel), PlayerPrefs.GetFloat("InitY" + saveLevel));
			PlayerPrefs.SetInt("Save", 4);
		}
		if (PlayerPrefs.GetInt("SavePos") == 10 && PlayerPrefs.GetInt("Save") == 5)
		{
			transform.position = new Vector2(PlayerPrefs.GetFloat("PosPlayerX" + saveLevel), PlayerPrefs.GetFloat("PosPlayerY" + saveLevel));
		}
		gameControler = GameObject.Find("GameControler").GetComponent<GameControler>();
		instancePlayer = this;
		Physics2D.IgnoreLayerCollision(8, 12);
		// Needs an object tagged Save with a MovingPlatform in the scene; the Save trigger enables
		// it later.
		moving1 = GameObject.FindGameObjectWithTag("Save").GetComponent<MovingPlatform>();

	}
	// Update is called once per frame
	void Update()
	{
		// A Ground-layer hit anywhere on the segment from the pivot to groundCheck counts as
		// grounded, so groundCheck must sit just below the feet.
		grounded = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground"));
		anim.SetBool("Ground",grounded);

		// Reapplied every frame: while the shield is on, layers 14 and 18 pass through the
		// player's layer 8, and turning it off restores those collisions.
		if(enableSheild)
		{
			Physics2D.IgnoreLayerCollision(8, 14, true);
			Physics2D.IgnoreLayerCollision(8, 18, true);
			
		}
		if(!enableSheild)
		{
			Physics2D.IgnoreLayerCollision(8, 14, false);
			Physics2D.IgnoreLayerCollision(8, 18, false);
		}
		if(Input.GetKeyDown("space"))
		{
			ShotBullet();
		}
		// Runs every frame even with zero input, which also brings the Speed animator parameter
		// back to 0.
		float h_axis = Input.GetAxis(axisName);
		UpdateMovementHandlerUI(h_axis);

	}
	void FixedUpdate()
	{

	}
	/// <summary>
	/// Moves one step left or right from the shared key flags, but only while RaycastPlayer reports
	/// no side hit in the facing direction.
	/// </summary>
	void UpdateMove()
	{
		if (PlayerControllerStates.Instance.isMoveLeft == true )
		{
			if(ray.hitBody == false){
				
				UpdateMovementHandlerUI(-1);
				ray.hitBody = false;
			} 



		}


		if (PlayerControllerStates.Instance.isMoveRight == true)
		{
			if(ray.hitBody == false){
				UpdateMovementHandlerUI(1);
				ray.hitBody = false;

			} 



		}

	}

	public void PlayerAnimDead()
	{
		//add animation dead
		anim.SetTrigger("Dead");
	}
	/// <summary>
	/// Spawns at the bullet object's position, rotated 0 or 180 degrees about z and sent along the
	/// facing side; with speedB 20 a left shot moves at -20 units per second.
	/// </summary>
	public void ShotBullet()
	{
		// If the player is facing right...
		if(facingRight)
		{
			// ... instantiate the rocket facing right and set it's velocity to the right. 
			Rigidbody2D bulletInstance = Instantiate(rocket, bullet.transform.position, Quaternion.Euler(new Vector3(0,0,0))) as Rigidbody2D;
			
			bulletInstance.velocity = new Vector2(speedB, 0);				
		}
		else
		{
			
			// Otherwise instantiate the rocket facing left and set it's velocity to the left.

			Rigidbody2D bulletInstance = Instantiate(rocket, bullet.transform.position, Quaternion.Euler(new Vector3(0,0,180f))) as Rigidbody2D;
			
			bulletInstance.velocity = new Vector2(-speedB, 0);
		}


	}
	
	public void GetPosInit()
	{
	}

	/// <summary>
	/// Returns to the checkpoint last stored by a CheckInit contact for this level; with nothing
	/// stored PlayerPrefs yields 0, which places the player at the origin.
	/// </summary>
	public void SetPosInit()
	{	
		transform.position = new Vector2(PlayerPrefs.GetFloat("InitX"+saveLevel), PlayerPrefs.GetFloat("InitY"+saveLevel));
	}
	public void AddItemSheild()
	{
		enableSheild = true;
		itemSheild.SetActive(true);

	}
	void RemoveItemSheild()
	{
		enableSheild = false;
		itemSheild.SetActive(false);
	}
	/// <summary>
	/// Removal is scheduled by method name, so renaming RemoveItemSheild stops the shield from
	/// expiring; each call schedules its own removal 3 seconds later.
	/// </summary>
	public void DelayRemoveItemSheild()
	{
		Invoke("RemoveItemSheild",3f);
	}

	/// <summary>
	/// After 0.1 seconds every attached collider becomes a trigger, so the player drops through
	/// everything under a lower gravity of 2; UnFallMonster makes them solid at once and sets
	/// gravity back to 5.
	/// </summary>
	public void FallMonster()
	{

		itemSheild.SetActive(false);
		Invoke("DelayIsTrigger",0.1f);
		rigidbody2D.gravityScale = 2;
	}

	public void UnFallMonster()
	{
		DelayIsTriggerFalse();
		rigidbody2D.gravityScale = 5;
	}
	void DelayIsTrigger()
	{
		Collider2D[] colliders = GetComponents<Collider2D>();
		foreach ( Collider2D collider in colliders)
		{	
			collider.isTrigger = true;
		}
	}
	void DelayIsTriggerFalse()
	{
		Collider2D[] colliders = GetComponents<Collider2D>();
		foreach ( Collider2D collider in colliders)
		{	
			collider.isTrigger = false;
		}
	}
	//handler player move  UI
	public void UpdateMovementHandlerUI(float direct)
	{
		// Only the magnitude is used, so left and right drive the same run animation.
		anim.SetFloat("Speed", Mathf.Abs(direct));
		// transform.right follows rotation, not the negative scale set by Flip, so the sign of
		// direct alone picks the direction; direct -1, speed 5 and a 0.02 s frame move the player
		// 0.1 units left.
		transform.position += transform.right * direct * speed * Time.deltaTime;
		if (direct > 0 && !facingRight)
			// ... flip the player.
			Flip();
		// Otherwise if the input is moving the player left and the player is facing right...
		else if (direct < 0 && facingRight)
			// ... flip the player.
			Flip();
	}
	
	
	private void Flip()
	{
		// Switch the way the player is labelled as facing.
		facingRight = !facingRight;
		// Keeps RaycastPlayer's side rays pointing the way the player now faces.
		ray.directRaycast = -ray.directRaycast;
		// Multiply the player's x local scale by -1.
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
	/// <summary>
	/// Single jump only; clearing grounded stops a repeat call in the same frame from adding force
	/// twice until Update recomputes it.
	/// </summary>
	public void JumpHandlerUI()
	{
		if (grounded)
		{
			rigidbody2D.AddForce(Vector2.up * jumpPower);
			grounded = false;
		}
	}

	public void setTriggerThrow()
	{
	}

	public void JumpPlayer()
	{
		SoundEffectsHelper.Instance.SoundJump();
		// If the jump button is pressed and the player is grounded then the player should jump.

		if(grounded)
		{	
			anim.SetBool("Ground",false);
			// Zeroing vertical velocity first gives every jump the same height, whether the body
			// was rising or falling.
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, 0);
			rigidbody2D.AddForce(new Vector2(0,jumpPower  ));
			// Arms one air jump, which the branch below consumes.
			doubleJump = true;
		}
		else if(doubleJump)
		{
			anim.SetBool("Ground",false);
			SpecialEffect.Instance.DoubleEffect(transform.position);
			doubleJump = false;
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, 0);
			rigidbody2D.AddForce(new Vector2(0,jumpPower  ));
		}
		
	}
	void OnCollisionEnter2D(Collision2D coll)
	{
		
		if (coll.gameObject.tag == "Monster")
		{

		}
		if (coll.gameObject.tag == "Chong")
		{

			gameObject.SetActive(false);
		}
		if (coll.gameObject.tag == "Flag")
		{
			gameControler.LevelCompleted();
			Invoke("DelayMove",0.3f);
			
		}
		if (coll.gameObject.tag == "Heart")
		{
			Debug.Log("Heart");
			life ++;
			GameControler.instanceControler.scoresTotal += 50;
			// Each Heart gives 50 points and one life, clamped to 3.
			if(life > 3)
			{
				life =3;
			}
			SoundEffectsHelper.Instance.SoundEarFur();
			Destroy(coll.gameObject);
			
		}
		if (coll.gameObject.tag == "SandTimer")
		{
			Debug.Log("Heart");
			SoundEffectsHelper.Instance.SoundEarFur();
			GameControler.instanceControler.scoresTotal += 50;
			TimerClock.clock.myTimer += 60; 
			Destroy(coll.gameObject);
			
		}
		// Fails the level, hides the player and turns off the camera follow so the view stays
		// where it was.
		if (coll.gameObject.tag == "Dead")
		{
			Debug.Log("Heart");
			gameControler.LevelFailed();
			gameObject.SetActive(false);
			camera.enabled = false;
			
		}
		// Stores the checkpoint that SetPosInit, and Start when SavePos is 5, restore.
		if (coll.gameObject.tag == "CheckInit")
		{
			Debug.Log("CheckInit");
			PlayerPrefs.SetFloat("InitX" + saveLevel,coll.transform.position.x);
			PlayerPrefs.SetFloat("InitY" + saveLevel,coll.transform.position.y);
			
		}
	}
	void OnTriggerEnter2D(Collider2D other)  {
		
		if (other.gameObject.tag == "Flag")
		{

			gameControler.LevelCompleted();
		}
		// Enables the tagged moving platform, sets Save to 5 so Start restores this spot when
		// SavePos is 10, and stores the trigger's position.
		if (other.gameObject.tag == "Save")
		{
			moving1.enabled = true;
			PlayerPrefs.SetInt("Save",5);
			PlayerPrefs.SetFloat("PosPlayerX" + saveLevel, other.transform.position.x);
			PlayerPrefs.SetFloat("PosPlayerY" + saveLevel, other.transform.position.y);
			
		}
		// Overwrites the stored position without setting Save, so Start uses it only if a Save
		// trigger set Save to 5 earlier.
		if (other.gameObject.tag == "Save1")
		{
			PlayerPrefs.SetFloat("PosPlayerX" + saveLevel, other.transform.position.x);
			PlayerPrefs.SetFloat("PosPlayerY" + saveLevel, other.transform.position.y);
			
		}
		
		// ruongVang is static, so the count carries over when another scene is loaded.
		if (other.gameObject.tag == "RuongVang")
		{
			ruongVang ++;
			SoundEffectsHelper.Instance.SoundEarFur();
			GameControler.instanceControler.scoresTotal += 50;
			SpecialEffect.Instance.RuongEffect(other.transform.position);
			Destroy(other.gameObject);
			
		}
		if (other.gameObject.tag == "CheckInit")
		{
			PlayerPrefs.SetFloat("InitX" + saveLevel,other.transform.position.x);
			PlayerPrefs.SetFloat("InitY" + saveLevel,other.transform.position.y);
			
		}
	}
}
