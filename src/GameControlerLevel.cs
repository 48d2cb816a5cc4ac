/*
 * Shows the season score total saved in PlayerPrefs "ScoreTotalLevel" on a tagged label, and
 * returns to the "Seasson" scene on escape or the back button.
 */
using UnityEngine;

public class GameControlerLevel : MonoBehaviour {

	private UILabel scoresLevel ;

	private float saveScoresLevel;
	// Use this for initialization
	void Start () {
		scoresLevel = GameObject.FindGameObjectWithTag("ScoresLevel").GetComponent<UILabel>();
		
		// This is read once; Update only shows the cached value again each frame.
		saveScoresLevel = PlayerPrefs.GetFloat("ScoreTotalLevel");
	}
	
	// Update is called once per frame
	void Update () {
		scoresLevel.text = ""+ saveScoresLevel;
		if (Input.GetKeyDown("escape")){
			Application.LoadLevel("Seasson");
		}
	}
	
	public void ClickBackSeason() {
		Application.LoadLevel("Seasson");
	}
}
