/*
 * Runs an auto-moving character. FixedUpdate pushes it along transform.right each physics step,
 * tests ground with a linecast, derives a Run or Jump state from that test, and sets the Jumping
 * animator bool from the state, in that order. Space asks for a jump, which only adds force from
 * the ground. Dropping below y -5 or entering Water fails the level through GameControler, and a
 * Flag trigger completes it. LateUpdate refills jumpcount while grounded.
 */
using UnityEngine;

public class Players : MonoBehaviour {


	private enum CharacterStates
	{
		Run,
		Jump,

	}
	public float movementSpeed;
	public float jumpPower = 300f;

	public float jumpPower1;																 // Hệ số nhảy của player.



	public static bool isGrounded = false;
	public Transform groundCheck;

	public Animator playerAnimator;
	public Rigidbody2D playerBody2D;
	public int jumpcount;
	public int score;



	private GameControler gameControler;
	private CharacterStates currentCharacterState;
	private bool dblJump = true;
	/// <summary>
	/// Jumps allowed per landing; LateUpdate resets jumpcount to this value for as long as the
	/// player is grounded.
	/// </summary>
	private int maxjumpcount = 1;


	// Use this for initialization
	void Awake () {
		
		playerAnimator = GetComponent<Animator>();
		playerBody2D = GetComponent<Rigidbody2D>();
		gameControler = GameObject.Find("GameControler").GetComponent<GameControler>();
		
	}
	void Start () {
		
	}
		
	// Update is called once per frame
	void Update () {


		if(Input.GetKeyDown(KeyCode.Space))
		{
			Debug.Log("jump button");
			UpdateJumpHandler();

			
		}
		
		if(transform.position.y < -5)
		{
		
			gameControler.LevelFailed();
		}
		}

	void LateUpdate()
	{
		if(isGrounded)
			jumpcount = maxjumpcount ; 
	
	}
	void FixedUpdate()
	{
		UpdateMovementHandler();
		// Ground is tested before the state is derived, so the state and the animation always
		// reflect this step's check.
		UpdateLandHandler();
		UpdateEnumStatesHandler();
		UpdateAnimationHandler();
	}
	void UpdateEnumStatesHandler()
	{
		if (isGrounded)
		{
			currentCharacterState = CharacterStates.Run;
		}
		else if (!isGrounded)
		{
			currentCharacterState = CharacterStates.Jump;
		}
	}
	void UpdateAnimationHandler()
	{
		if(currentCharacterState == CharacterStates.Run)
		{
			playerAnimator.SetBool("Jumping",false);
		}
		// Chọn Jump animation nếu player nhảy.
		else if(currentCharacterState == CharacterStates.Jump)
		{

			playerAnimator.SetBool("Jumping",true);
		}
	}
	void UpdateLandHandler()
	{
		isGrounded = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground"));
	}

	void UpdateMovementHandler()
	{
		transform.position += transform.right * movementSpeed * Time.deltaTime;
	}
	void DelaySoundJump()
	{

		SoundEffectsHelper.Instance.SoundJump ();
	}
	public void UpdateJumpHandler()
	{
		
		playerAnimator.SetTrigger("Jump");
		// The Jump trigger is set on every press, even when the body is airborne and no force
		// follows.
		if (isGrounded) {
		
			JumpNormal();
		}	
		else if(jumpcount > 0 && !isGrounded ){
			
		}
	}

	void JumpNormal()
	{

		if (currentCharacterState == CharacterStates.Run)
		{
			jumpcount = jumpcount - 1 ;
			// Jump height scales with jumpPower, 300 by default, against the body's mass and
			// gravity.
			playerBody2D.AddForce(transform.up * jumpPower);
		}
	}
	void JumpAir(){
		jumpcount = jumpcount - 1 ;
		// Air jump at 40 percent of jumpPower1; with jumpPower1 500 the force is 200.
		playerBody2D.AddForce(transform.up * jumpPower1 * 0.4f);

	}

	void OnCollisionEnter2D (Collision2D coll)
	{
		if (coll.gameObject.tag == "Obs")
		{
			Debug.Log("Dead");
		}

	}
	void OnTriggerEnter2D(Collider2D other) {

		if (other.tag == "Water")
		{
			SoundEffectsHelper.Instance.SoundWater();
			Debug.Log ("Dead");
			gameControler.LevelFailed();
			SpecialEffect.Instance.WaterEffect(transform.position);
		}

		if (other.gameObject.tag == "Flag")
		{
			
			gameControler.LevelCompleted();
		}

	}
}
