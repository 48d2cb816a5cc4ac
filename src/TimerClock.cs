using UnityEngine;

/// <summary>
/// The level clock: counts myTimer down and shows it in whole seconds on the label on this object.
/// Running out fails the level; setting it to 0 from outside stops it without a failure.
/// </summary>
public class TimerClock : MonoBehaviour {

	public float myTimer = 300f;

	public static TimerClock clock;

	private UILabel timerLabel;

	void Awake () {
		clock = this;
		timerLabel = GetComponent<UILabel>();
	}

	void Update () {
		if (myTimer > 0) {
			myTimer -= Time.deltaTime;
			if (myTimer <= 0) {
				myTimer = 0;
				GameControler.instanceControler.LevelFailed();
			}
		}
		timerLabel.text = "" + Mathf.CeilToInt(myTimer);
	}
}
