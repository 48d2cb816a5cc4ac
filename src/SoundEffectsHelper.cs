using UnityEngine;

/// <summary>
/// Plays each of the game's sounds once through the AudioSource on this object.
/// </summary>
public class SoundEffectsHelper : MonoBehaviour {

	public AudioClip jumpSound;
	public AudioClip monsterSound;
	public AudioClip earFurSound;
	public AudioClip waterSound;
	public AudioClip failedLevelSound;
	public AudioClip winSound;

	public static SoundEffectsHelper Instance;

	/// <summary>
	/// The helper that wakes last takes Instance. Each level scene makes one.
	/// </summary>
	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// Needs an AudioSource on this object. PlayOneShot lets sounds overlap.
	/// </summary>
	public void SoundJump () {
		audio.PlayOneShot(jumpSound);
	}

	public void SoundMonster () {
		audio.PlayOneShot(monsterSound);
	}

	public void SoundEarFur () {
		audio.PlayOneShot(earFurSound);
	}

	public void SoundWater () {
		audio.PlayOneShot(waterSound);
	}

	public void SoundFailedLevel () {
		audio.PlayOneShot(failedLevelSound);
	}

	public void SoundWin () {
		audio.PlayOneShot(winSound);
	}
}
