// Stand-in for the game's Google Play games service (sign-in, leaderboard and achievements), which
// is not rebuilt: it keeps the best score and the unlocked achievements here and logs the board.
using System.Collections.Generic;
using UnityEngine;

public class GooglePlayService : MonoBehaviour {
	public string cap1 = "cap1", cap2 = "cap2", cap3 = "cap3", cap4 = "cap4", cap5 = "cap5";
	public long bestScore;
	public readonly List<string> unlocked = new List<string>();

	public void addScoreLeaderBoard (long score) {
		if (score > bestScore) bestScore = score;
	}

	public void unlockAchievements (string id) {
		if (unlocked.Contains(id)) return;
		unlocked.Add(id);
		Debug.Log("Achievement unlocked: " + id);
	}

	public void showLeaderBoardUI () { Debug.Log("Leaderboard: best score " + bestScore); }
}
