/*
 * Drives the Animator's Run and Jump booleans each frame from the shared PlayerControllerStates
 * flags.
 */
using UnityEngine;

public class AnimationPlayer : MonoBehaviour {

	private Animator _Anim;

	void Start () {

		_Anim = GetComponent<Animator>();
	}

	void Update () {

		if(PlayerControllerStates.Instance.isMoveLeft||PlayerControllerStates.Instance.isMoveRight){
			_Anim.SetBool("Run", true);
		}
		else if(PlayerControllerStates.Instance.isMoveLeft==false&&PlayerControllerStates.Instance.isMoveRight==false){
			_Anim.SetBool("Run", false);
		}
		if(PlayerControllerStates.Instance.isJump){
			_Anim.SetBool("Jump",true);
			// Consuming the flag here keeps Jump true for only one frame, because the next Update
			// sets it false.
			PlayerControllerStates.Instance.isJump = false;
		}
		else
		{
            _Anim.SetBool("Jump", false); 
		}
	}
}
