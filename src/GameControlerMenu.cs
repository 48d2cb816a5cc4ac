/*
 * Main-menu buttons: play loads the "Seasson" scene, the leaderboard button uses the
 * GooglePlayService component found in Start, and the market button opens the game's Google Play
 * store page.
 */
using UnityEngine;

public class GameControlerMenu : MonoBehaviour {
	
	private GooglePlayService GooglePlay;
	
	private string package = "com.lanvaria.superpinocchio";
	
	void Awake () {
		
	}
	
	// Use this for initialization
	void Start () {
		// The object named "GooglePlayServices" must exist when Start runs, or ButtonShowLeadboard
		// has no component to call.
		GooglePlay = GameObject.Find("GooglePlayServices").GetComponent<GooglePlayService>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void LoginPlay() {
	
	}
	
	
	public void  ButtonPlayMenu() {
		Application.LoadLevel("Seasson");
		
	}
	
	public void ButtonShowLeadboard() {
		GooglePlay.showLeaderBoardUI();
	}
	
	
	public void ButtonMarket() {
		Application.OpenURL("https://play.google.com/store/apps/details?id="+ package);
	}
}
