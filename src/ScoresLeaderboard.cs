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
		// Submits the score and checks achievements on every frame.
		ShowBestScores();
	}

	public void ButtonShowLeadboard()
	{
		GooglePlay.showLeaderBoardUI();
	}

	public void ShowBestScores()
	{
		tempScores = PlayerPrefs.GetFloat("ScoreTotalLevel");
		// The cast truncates, so 1234.9 becomes 1234.
		long temp = (long)tempScores;
		GooglePlay.addScoreLeaderBoard(temp);
		Unlock_Achievements();
	}
	void Unlock_Achievements()
	{
		float temp = PlayerPrefs.GetFloat("ScoreTotalLevel");
		
		
		// Bands exclude the lower bound and include the upper one. A score of exactly 1000 unlocks
		// nothing, and 12000 unlocks only cap3.
		if(temp > 1000 && temp <= 5000 )
		{
			GooglePlay.unlockAchievements(GooglePlay.cap1);
		}
		if(temp > 5000 && temp <= 10000)
		{
			GooglePlay.unlockAchievements (GooglePlay.cap2);
		}
		if(temp > 10000 && temp <= 15000)
		{
			GooglePlay.unlockAchievements(GooglePlay.cap3);
		}
		
		if(temp > 15000 && temp <= 20000)
		{
			GooglePlay.unlockAchievements(GooglePlay.cap4);
		}
		if(temp > 20000)
		{
			GooglePlay.unlockAchievements(GooglePlay.cap5);
		}
		
		
	}
}
