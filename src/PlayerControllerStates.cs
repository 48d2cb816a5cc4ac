/*
 * Holds the player's input as a singleton set of flags, refreshed every frame from the arrow keys,
 * so other scripts such as PlayerControl read Instance instead of polling input.
 */
using UnityEngine;

public class PlayerControllerStates : MonoBehaviour {
	public bool isMoveLeft;
	public bool isMoveRight;
	public bool isJump;
	public bool dbJump;
	public bool isIdle;

	public bool isCollisionLeft;
	public bool isCollisionRight;




	public static PlayerControllerStates Instance;
	
	/// <summary>
	/// Set in Awake so that scripts reading Instance in their own Start or Update find it already
	/// assigned.
	/// </summary>
	void Awake()
	{
		Instance = this;
	}
	// Use this for initialization
	void Start () {
		ResetMove();
	}
	
	// Update is called once per frame
	void Update () {
		MoveKey();
	}

	void MoveKey()
	{
		if (Input.GetKey(KeyCode.RightArrow))
		{
			isMoveRight = true;
		}
		else
		{
			isMoveRight = false;
		}
		
		if (Input.GetKey(KeyCode.LeftArrow))
		{
			isMoveLeft = true;
		}
		else
		{
			isMoveLeft = false;
		}
		
		if (Input.GetKey(KeyCode.UpArrow))
		{
			isJump = true;

		}
		else
		{
			isJump =false;
		}
	}




	void MoveButton()
	{
	}

	
	public void ResetMove()
	{

		isMoveLeft = isMoveRight = isJump = dbJump = false;
		isIdle =true;
	

	}
	
}
