using UnityEngine;

/// <summary>
/// The menu music. The first one keeps playing across scene loads; a later copy removes itself.
/// </summary>
public class PlayingMusic : MonoBehaviour {

	private static PlayingMusic instance;

	void Awake () {
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		audio.Play();
	}
}
