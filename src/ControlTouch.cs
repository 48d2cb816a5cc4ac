using UnityEngine;

public class ControlTouch : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	

	/// <summary>
	/// EasyTouch callback that reacts only to single-finger touches.
	/// </summary>
	public void On_TouchStart(Gesture gesture)
	{
		if (gesture.touchCount ==1 )
		{
		}
	}
}
