/*
 * Every frame reads the saved total score, posts it to the Google Play leaderboard and unlocks the
 * achievement for its score band.
 */
using UnityEngine;

public class ScoresLeaderboard : MonoBehaviour {

	private GooglePlayService GooglePlay; 
	public static ScoresLeaderboard leaderboardInstance;
	private float tempScores;
	// Use this for initialization
	void Start () {
		GooglePlay = GameObject.Find("GooglePlayServices").GetComponent<GooglePlayService>();
		leaderboardInstance = this;
	}
	
	// Update is called once per frame
	void Update () {
		ShowBestScores();
	}

	public void ButtonShowLeadboard()
	{
		GooglePlay.showLeaderBoardUI();
	}

	public void ShowBestScores()
	{
		tempScores = PlayerPrefs.GetFloat("ScoreTotalLevel");
		GooglePlay.addScoreLeaderBoard((long)tempScores);
		Unlock_Achievements();
	}
	void Unlock_Achievements()
	{
		float scoreTotal = PlayerPrefs.GetFloat("ScoreTotalLevel");
		
		
		// Each band excludes its lower bound and includes its upper, so exactly one band matches
		// above 1000: 5000 unlocks cap1, 5000.5 unlocks cap2, and 1000 or less unlocks nothing.
		if(scoreTotal > 1000 && scoreTotal <= 5000 )
		{
			GooglePlay.unlockAchievements(GooglePlay.cap1);
		}
		if(scoreTotal > 5000 && scoreTotal <= 10000)
		{
			GooglePlay.unlockAchievements (GooglePlay.cap2);
		}
		if(scoreTotal > 10000 && scoreTotal <= 15000)
		{
			GooglePlay.unlockAchievements(GooglePlay.cap3);
		}
		
		if(scoreTotal > 15000 && scoreTotal <= 20000)
		{
			GooglePlay.unlockAchievements(GooglePlay.cap4);
		}
		if(scoreTotal > 20000)
		{
			GooglePlay.unlockAchievements(GooglePlay.cap5);
		}
		
		
	}
}
