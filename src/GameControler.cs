/*
 * Runs one gameplay level's HUD and end-of-level flow. Awake caches scene objects by name and
 * hides the touch buttons for three seconds, and each Update refreshes the score, coin, bullet and
 * life labels, the hearts and the collected-star icons, and watches the escape key. Outside code
 * calls LevelCompleted or LevelFailed to show the result dialog. On completion the stars lit from
 * PlayerControl.ruongVang set starCount, and starCount and the score are saved to the level
 * profile and PlayerPrefs only when they improve. The pause, resume, replay, next-level and menu
 * buttons change Time.timeScale, reset static player state and load scenes after short delays.
 */
using UnityEngine;


public class GameControler : MonoBehaviour {
	GameObject levelFailed ;
    GameObject levelCompleted ;
	
	GameObject pauseDialog ;
    GameObject timer ;
    GameObject pauseDisable ;
    GameObject introDialog;
	
	GameObject star1 ;
    GameObject star2 ;
    GameObject star3 ;
	
	GameObject star11;
    GameObject star22;
    GameObject star33;
	
	GameObject heart1;
	GameObject heart2;
	GameObject heart3;
	
    GameObject backButton;
    GameObject forwardButton;
    GameObject shootButton;
    GameObject jumpButton;
	
	public float coinsItem;
	public float starCount;
	public float minusStar;
	
	public float minusScoreTotal;
	public float level;

	/// <summary>
	/// Being static, this keeps its value across scene loads; EscapeHandle flips it so that each
	/// escape press alternates between pause and resume.
	/// </summary>
	public static bool flag = true;
	
	public float bulletItem;
	
	public float scoresTotal;
	public static bool buttonPressed;
	public static bool unLockLevel;
	public static bool saveFlag;
	/// <summary>
	/// While true, completing a level plays the win sound two seconds later.
	/// </summary>
	public static bool turnOffWin = true;
	
	
	public static bool checkMusicPlayGame;
	
	
	private GameObject player;
	
	private PauseGameScripts pause;
	private PlayerControl players;
	private ControlTouch  touch;
	private PlayingMusic destroyMusic;
	private DelayTurnOnMusic turnOnOffMusic;


	private bool completed;
	
	private UILabel finalScores;
    private UILabel ScoresLabel;
    private UILabel labelLevel;
	private UILabel coinsLabel;
	private UILabel bulletLabel;
	private UILabel lifeLabel;
	
	
	
	
	private ScrollScript scroll;

	public static GameControler instanceControler;
	
	

    /// <summary>
    /// The order matters: the Find methods fill the fields that SetFalseButton and the music stop
    /// use. GameObject.Find only returns active objects, so the dialogs and stars must start active
    /// in the scene, and Start hides them afterwards.
    /// </summary>
    void Awake() {
		instanceControler = this;
		// The scene's build index; ShowScores derives the displayed level number from it, and it
		// suffixes the PlayerPrefs keys for per-level score and stars.
		level = Application.loadedLevel;
		
		FindObjectGUI();
        FindLabel();
		FindGameObject();
	
        destroyMusic.audio.Stop();
		
		
		SetFalseButton();
		
		// Invoke runs on scaled time, so the buttons reappear after three seconds of unpaused
		// play.
		Invoke("SetTrueButton" , 3f);
		
    }
	
	void Start () {
		
		SetFalseGameObject();
			
	}
	
	void SetFalseGameObject(){
		star1.SetActive(false);
		star2.SetActive(false);
		star3.SetActive(false);
		star11.SetActive(false);
		star22.SetActive(false);
		star33.SetActive(false);
		levelFailed.SetActive(false);
		levelCompleted.SetActive(false);
	}

    void FindLabel() {
        ScoresLabel = GameObject.Find("ScoresLabel").GetComponent<UILabel>();
        labelLevel = GameObject.Find("LabelLevel").GetComponent<UILabel>();
		coinsLabel = GameObject.Find("CoinsLabel").GetComponent<UILabel>();
		bulletLabel = GameObject.Find("BulletsLabel").GetComponent<UILabel>();
		finalScores = GameObject.Find("FinalScores").GetComponent<UILabel>();
		lifeLabel = GameObject.Find("LifeLabel").GetComponent<UILabel>();
		
    }

    void FindObjectGUI() {
        levelFailed = GameObject.Find("LevelFailedDialog");
        levelCompleted = GameObject.Find("LevelCompletedDialog");
		pauseDialog = GameObject.Find("PauseDialog");
        pauseDisable = GameObject.Find("Pause");
		introDialog = GameObject.Find("IntroDialog");
		
		
		star1 = GameObject.Find("Star1");
        star2 = GameObject.Find("Star2");
        star3 = GameObject.Find("Star3");
		
		star11 = GameObject.Find("Star11");
        star22 = GameObject.Find("Star22");
        star33 = GameObject.Find("Star33");
		
		heart1 = GameObject.Find("Heart1");
		heart2 = GameObject.Find("Heart2");
		heart3 = GameObject.Find("Heart3");
		
		backButton = GameObject.Find("BackButton");
		forwardButton = GameObject.Find("ForwardButton");
		shootButton = GameObject.Find("ShotButton");
		jumpButton = GameObject.Find("JumpButton");
		player = GameObject.Find("Player");
		
		

    }
	
	
	void FindGameObject(){
		turnOnOffMusic = GameObject.Find("ScriptManager").GetComponent<DelayTurnOnMusic>();
		destroyMusic = GameObject.Find("ScriptsMenu").GetComponent<PlayingMusic>();
		players = GameObject.Find ("Player").GetComponent<PlayerControl>();
	}

    void Update() {
        ShowRuongVang();
		LifeUI();
        ShowScores();
        EscapeHandle();
    }
	
	void ShowScores() {
        ScoresLabel.text = "" + scoresTotal;
		
		// For example, scene index 5 gives level 3, shown as "03"; index 12 gives 10, shown as
		// "10".
		float levelNumber = level-2;
		labelLevel.text = "0" + levelNumber;
		if(levelNumber == 10){
			labelLevel.text = "" + levelNumber;
		}
		coinsLabel.text = "" + coinsItem;
		bulletLabel.text = "" + bulletItem;
		lifeLabel.text = "" + PlayerControl.life;
		
		
    }
	
	void FixedUpdate(){
		
	}
	
	public void SetFalseButton(){
		
		backButton.SetActive(false);
		forwardButton.SetActive(false);
		shootButton.SetActive(false);
		jumpButton.SetActive(false);
	}
	public void SetTrueButton(){
		backButton.SetActive(true);
		forwardButton.SetActive(true);
		shootButton.SetActive(true);
		jumpButton.SetActive(true);
	}
	
	void PlayerFall(){
		if(PlayerControl.instancePlayer.transform.position.y < -10){
			PlayerControl.instancePlayer.gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// Shows as many hearts as there are lives, up to three; for example, life 2 hides heart3 and
    /// shows heart1 and heart2, and life 0 hides all three.
    /// </summary>
    void LifeUI() {
       if (PlayerControl.life < 3) {
            heart3.SetActive(false);
        } else {
           heart3.SetActive(true);
        }

        if (PlayerControl.life < 2) {
            heart2.SetActive(false);
        } else {
            heart2.SetActive(true);
        }

        if (PlayerControl.life < 1) {

            heart1.SetActive(false);
        } else {
            heart1.SetActive(true);
        }
    }
	
	void ShowAdmob() {
		GoogleMobileAdsDemoScriptCustom.InstanceAdmob.ShowInterstitial();
	}
	
	/// <summary>
	/// Reached through SendMessage from LevelFailed and LevelCompleted; the interstitial appears
	/// 1.5 seconds later.
	/// </summary>
	void DelayShowAdmob() {
		Invoke("ShowAdmob",1.5f);
	}
	
	
    /// <summary>
    /// Lights the result dialog's stars from ruongVang. A value of 0 or less matches no branch and
    /// leaves all three as Start set them (hidden), and any value of 3 or more lights all three.
    /// </summary>
    void SetStars() {
        if (PlayerControl.ruongVang == 1) {
            star1.SetActive(true);
            star2.SetActive(false);
            star3.SetActive(false);
        }

        if (PlayerControl.ruongVang == 2) {
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(false);
        }

        if (PlayerControl.ruongVang >= 3) {
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
        }


    }
	
	/// <summary>
	/// Only switches HUD icons on; Start hides them, so once lit they stay lit for the rest of the
	/// scene. Values above 3 match no branch.
	/// </summary>
	void ShowRuongVang() {
		if(PlayerControl.ruongVang == 1) {
			star11.SetActive(true);
		}
		if(PlayerControl.ruongVang == 2){
			star11.SetActive(true);
			star22.SetActive(true);
		}
		if(PlayerControl.ruongVang == 3) {
			star11.SetActive(true);
			star22.SetActive(true);
			star33.SetActive(true);
		}
	}
	
    void EscapeHandle() {
        if (flag &&  Input.GetKeyDown ("escape")) {
			ButtonPause();
            flag = false;
        } else if (!flag && Input.GetKeyDown("escape") ) {
			ButtonResume();
            flag = true;
        }
    }
	
	public void ButtonPause(){
		
		PauseGame();
		SetFalseButton();
		
	}
	
	public void ButtonResume() {
		ResumeGame();
		SetTrueButton();
	}
	
	void DelayEasyTouch() {
		EasyTouch.SetEnabled(true);
	}
	
	/// <summary>
	/// Disabling the Pause object's collider keeps the pause button from being used over the
	/// failure dialog.
	/// </summary>
	public void LevelFailed(){
		SendMessage("DelayShowAdmob");
		levelFailed.SetActive(true);
		SoundEffectsHelper.Instance.SoundFailedLevel();
		pauseDisable.collider.enabled = false;
		SetFalseButton();
	}

    /// <summary>
    /// SetStars must run before LoadStarLevel, which reads the stars' active states, and
    /// LoadStarLevel must run before GetStarSeason, which uses the starCount it sets.
    /// </summary>
    public void LevelCompleted() {
		
		SendMessage("DelayShowAdmob");
		
        TimerClock.clock.myTimer = 0;
		
        SetFalseButton();
		SetStars();
		
        pauseDisable.collider.enabled = false;
        levelCompleted.SetActive(true);
		
		
		checkMusicPlayGame = true;
		if(turnOnOffMusic.audio.isPlaying){
			turnOnOffMusic.audio.Stop();
			
		}
		if(turnOffWin){
			Invoke("DelaySoundWin", 2f);
		}

		// The player is hidden 1.5 seconds after the dialog appears.
		Invoke("DelayActivePlayer" , 1.5f);
		
        LoadStarLevel();
		finalScores.text = "" + scoresTotal;
		GetStarSeason();
		GetcoinsItemLevel();
    }
	
	void DelayActivePlayer() {
		player.SetActive(false);
	}
	public void GetcoinsItemLevel() {
		// Only an improvement is saved. For example, a stored best of 120 and a new total of 150
		// give 30, so 150 is stored and 30 is added to ScoreTotalLevel; a total of 100 gives -30
		// and nothing changes. A missing key reads as 0, so the first completion adds the whole
		// score.
		minusScoreTotal = scoresTotal - PlayerPrefs.GetFloat("ScoresPlay" + level);
		if(minusScoreTotal > 0) {
			PlayerPrefs.SetFloat("ScoresPlay" + level, scoresTotal);
			// Xuat diem season
			PlayerPrefs.SetFloat("ScoreTotalLevel", PlayerPrefs.GetFloat("ScoreTotalLevel") + minusScoreTotal);
		}
		
	}
	
	void GetStarSeason() {
		// Works like the score update: a stored 1 star with starCount 3 stores 3 and adds 2 to
		// StarWorld.
		minusStar = starCount - PlayerPrefs.GetFloat("StarLevel" + level);
		if(minusStar > 0){
			PlayerPrefs.SetFloat("StarLevel" + level , starCount);
			// Ngoi sao Season
			PlayerPrefs.SetFloat("StarWorld", PlayerPrefs.GetFloat("StarWorld") + minusStar);
		}
	}
	
	
	public void DelayMusic () {
		destroyMusic.audio.Play();
	}
	
	void DelaySoundWin(){
		SoundEffectsHelper.Instance.SoundWin();
	}

    public void ButtonReplay() {
    	saveFlag = true;
		coinsItem = 0;
		// Resuming must happen before the delayed load, because Invoke timers do not advance while
		// Time.timeScale is 0.
		ResumeGame();
        Invoke("DelayLoadLevel",1.5f);
		savePos = 10;
		PlayerControl.ruongVang = 0 ; 
		PlayerPrefs.SetInt("SavePos" , savePos );
		PlayerControl.life = 3;
    }
	
	void DelayLoadLevel() {
		Application.LoadLevel(Application.loadedLevel);
	}

    public void ButtonNextLevel() {
		PlayerControl.life = 3;
		coinsItem = 0 ; 
		MadLevelManager.MadLevel.LoadNext();
		checkMusicPlayGame = false;
		// Stores the current build index under "Seasson" while the next level is requested.
		PlayerPrefs.SetInt("Seasson" , Application.loadedLevel);
		savePos = 5;
		PlayerPrefs.SetInt("SavePos" , savePos );
		PlayerControl.ruongVang = 0 ; 
    }
	
	public void AddScore() {
		coinsItem ++;
	}

    public void ButtonMenu() {
		coinsItem = 0;
		checkMusicPlayGame = false;
		destroyMusic.audio.Play();
		if(turnOnOffMusic.audio.isPlaying){
			turnOnOffMusic.audio.Stop();
		}
		Invoke("DelayMenu" , 1.5f);
        ResumeGame();
		savePos = 5;
		checkScene = true;
		PlayerPrefs.SetInt("SavePos" , savePos );
		PlayerControl.life = 3;
		PlayerControl.ruongVang = 0 ; 
    }
	
	void DelayMenu() {
		Application.LoadLevel("LevelSelect");
	}



    /// <summary>
    /// If no star is lit, no branch matches, so starCount keeps its current value and the level is
    /// not marked completed.
    /// </summary>
    void LoadStarLevel() {
        if (star1.active && !star2.active && !star3.active) {
            LoadStar1();
			starCount = 1;
        } else if (star1.active && star2.active && !star3.active) {
            LoadStar2();
			starCount = 2;
        } else if (star1.active && star2.active && star3.active) {
            LoadStar3();
			starCount = 3;
        }
    }

    void LoadStar1() {
        EarnStar("star_1");
        MarkLevelCompleted();
    }

    void LoadStar2() {
        EarnStar("star_1");
        EarnStar("star_2");
        MarkLevelCompleted();
    }

    void LoadStar3() {
        EarnStar("star_1");
        EarnStar("star_2");
        EarnStar("star_3");
        MarkLevelCompleted();
    }

    /// <summary>
    /// Sets a named boolean for the current level in the level profile; LoadStar1 to LoadStar3
    /// write "star_1" up to "star_3".
    /// </summary>
    void EarnStar(string name) {
        MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, name, true);
    }

    void MarkLevelCompleted() {
        MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
        completed = true;
    }
	
	/// <summary>
	/// The isPaused guard makes repeated calls harmless. A timeScale of 0 freezes physics, scaled
	/// time and pending Invoke calls until ResumeGame sets it back to 1.
	/// </summary>
	public void PauseGame() {
        if (isPaused == false) {
			Time.timeScale = 0;
            isPaused = true;
        }
    }

    public void ResumeGame() {
        if (isPaused == true) {
        	Time.timeScale = 1;
			isPaused = false;

        }
    }
	
	public bool isPaused;
	
	public bool checkScene;
	
	public int savePos;

}
