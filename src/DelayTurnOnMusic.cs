using UnityEngine;

/// <summary>
/// The level music, turned on a few seconds after the level starts.
/// </summary>
public class DelayTurnOnMusic : MonoBehaviour {

	public float delay = 2f;

	void Start () {
		Invoke("TurnOnMusic", delay);
	}

	void TurnOnMusic () {
		audio.Play();
	}
}
