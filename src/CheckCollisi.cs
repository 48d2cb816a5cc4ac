/*
 * Mirrors contact of the object named CollisionR into the shared isCollisionRight flag, setting it
 * on enter and clearing it on exit.
 */
using UnityEngine;

public class CheckCollisi : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D coll)
    {
        if(this.gameObject.name=="CollisionR"){

           PlayerControllerStates.Instance.isCollisionRight = true;
		    
	    }
        
		// Logs every collision, whatever the object's name.
		Debug.Log("Collision");
		
    }
	void OnCollisionExit2D(Collision2D coll)
	{
		if(this.gameObject.name == "CollisionR"){
           PlayerControllerStates.Instance.isCollisionRight = false;
		    
	    }
	        
		
	}
}
