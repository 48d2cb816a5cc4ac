using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in and the game's scripts keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each job of the game's scripts, then the rules the jobs rest on,
/// played through the example's scenes with the engine stand-in.
/// </summary>
public class GameTests {
	/// <summary>
	/// Receives everything the game writes to Console once the constructor redirects output here;
	/// Logged searches it.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	/// <summary>
	/// Registers the scenes once for the class, while the instance constructor below runs before
	/// each test because xUnit builds a new instance per test.
	/// </summary>
	static GameTests () {
		Scenes.Register();
	}

	public GameTests () {
		Engine.Reset();
		PlayerControl.life = 3;
		PlayerControl.ruongVang = 0;
		GameControler.flag = true;
		// From here on, console lines such as "Sound: jump" land in log instead of the test
		// output.
		Console.SetOut(log);
	}

	// A level is reached from the menu, whose music object it looks up.
	static GameObject Level (string name) {
		Engine.Load("Menu");
		Engine.Load(name);
		// Find returns the first live object named Player, or null when none is live.
		return GameObject.Find("Player");
	}

	/// <summary>
	/// The controller the level's scripts registered; it changes when a scene reloads, which the
	/// replay test checks with NotSame.
	/// </summary>
	static GameControler Control { get { return GameControler.instanceControler; } }
	static bool Shown (string name) { return GameObject.Find(name) != null; }
	static string Label (string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }
	static void Put (GameObject obj, float x, float y) { obj.transform.position = new Vector3(x, y, 0); }
	/// <summary>
	/// Counts whole lines equal to the text. Splitting on '\n' leaves a trailing '\r' where lines
	/// end in "\r\n", which TrimEnd removes; a line that only contains the text does not count.
	/// </summary>
	int Logged (string line) { return log.ToString().Split('\n').Count(l => l.TrimEnd() == line); }

	/// <summary>
	/// A bare collider object named after its tag, on layer 0 (Default) unless one is given. It has
	/// no Rigidbody2D, so a solid one is a floor bodies can land on, and a trigger one sends
	/// trigger messages.
	/// </summary>
	static GameObject Thing (string tag, float x, float y, bool trigger = false, int layer = 0) {
		GameObject obj = new GameObject(tag) { tag = tag, layer = layer };
		Put(obj, x, y);
		obj.AddComponent<BoxCollider2D>().isTrigger = trigger;
		return obj;
	}

	[Fact]
	public void WalkMovesTheHeroAndFlipsHim () {
		GameObject hero = Level("Level1");
		Engine.Frames(10, KeyCode.RightArrow);
		// Ten frames of right arrow bring the hero to x 1 and the animator's Speed to 1; the 3
		// means three decimal places.
		Assert.Equal(1f, hero.transform.position.x, 3);
		Assert.Equal(1f, hero.GetComponent<Animator>().GetFloat("Speed"));
		Engine.Frames(1, KeyCode.LeftArrow);
		Assert.False(hero.GetComponent<PlayerControl>().facingRight);
		// One frame of left arrow turns him: the facing flag, a negative x scale and the ray
		// direction all switch together.
		Assert.Equal(-1f, hero.transform.localScale.x);
		Assert.Equal(-1f, hero.GetComponent<RaycastPlayer>().directRaycast);
	}

	[Fact]
	public void JumpFromTheGroundThenOnceMoreInTheAir () {
		GameObject hero = Level("Level1");
		Rigidbody2D body = hero.GetComponent<Rigidbody2D>();
		// One frame lets the physics land him, so Ground is set before the first jump.
		Engine.Frames(1);
		Assert.True(hero.GetComponent<Animator>().GetBool("Ground"));
		hero.SendMessage("JumpPlayer");
		Assert.Equal(10f, body.velocity.y, 3);
		Engine.Frames(5);
		// Five frames later he is in the air. After JumpHandlerUI, a second JumpPlayer sets the
		// vertical speed to 10 again and clones the double-jump effect.
		hero.GetComponent<PlayerControl>().JumpHandlerUI();
		hero.SendMessage("JumpPlayer");
		Assert.Equal(10f, body.velocity.y, 3);
		Assert.True(Shown("DoubleEffect(Clone)"));
		Engine.Frames(5);
		float rising = body.velocity.y;
		hero.SendMessage("JumpPlayer");
		// A third jump in the air leaves the velocity as gravity made it.
		Assert.Equal(rising, body.velocity.y);
		Assert.Equal(3, Logged("Sound: jump"));
		Engine.Frames(100);
		// After 100 frames he has landed, and JumpHandlerUI alone gives the full jump speed again.
		hero.GetComponent<PlayerControl>().JumpHandlerUI();
		Assert.Equal(10f, body.velocity.y, 3);
	}

	[Fact]
	public void ShootFiresARocketTheWayTheHeroFaces () {
		GameObject hero = Level("Level1");
		// Holding Space for one frame clones a rocket moving right at 20 while the hero faces
		// right.
		Engine.Frames(1, KeyCode.Space);
		GameObject rocket = GameObject.Find("Rocket(Clone)");
		Assert.Equal(0.8f, rocket.transform.position.x, 3);
		Assert.Equal(20f, rocket.GetComponent<Rigidbody2D>().velocity.x);
		Engine.Frames(1, KeyCode.LeftArrow);
		hero.SendMessage("ShotBullet");
		rocket = Engine.Live().Last(o => o.name == "Rocket(Clone)");
		Assert.Equal(-20f, rocket.GetComponent<Rigidbody2D>().velocity.x);
		// Facing left, the rocket flies at -20 and is turned 180 degrees about z. Last picks the
		// newest clone, since the first rocket may still be live.
		Assert.Equal(180f, rocket.transform.rotation.eulerAngles.z);
	}

	[Fact]
	public void PickUpsAddLifeChestsTimeAndScore () {
		GameObject hero = Level("Level1");
		PlayerControl.life = 2;
		// Each Put moves the hero onto a pickup placed in Level1 at that x, and one frame lets the
		// overlap send its trigger.
		Put(hero, 6, 0.5f);
		Engine.Frames(1);
		Assert.Equal(3, PlayerControl.life);
		Assert.False(Shown("Heart"));
		Put(hero, 9, 0.5f);
		Engine.Frames(1);
		Assert.Equal(1, PlayerControl.ruongVang);
		Assert.True(Shown("Star11") && Shown("RuongEffect(Clone)"));
		float clock = TimerClock.clock.myTimer;
		Put(hero, 12, 0.5f);
		Engine.Frames(1);
		// The time pickup adds 60 seconds, less the one step the clock ran down in that frame; the
		// three pickups score 150 in all.
		Assert.Equal(clock + 60 - Engine.Step, TimerClock.clock.myTimer, 3);
		Assert.Equal(150f, Control.scoresTotal);
		Assert.Equal(3, Logged("Sound: pick-up"));
	}

	[Fact]
	public void HeartCapsLifeAtThreeButStillScores () {
		GameObject hero = Level("Level1");
		Put(hero, 6, 0.5f);
		Engine.Frames(1);
		// Life stays at 3 although the heart was taken, yet its 50 points are still added.
		Assert.Equal(3, PlayerControl.life);
		Assert.Equal(50f, Control.scoresTotal);
	}

	[Fact]
	public void CheckpointsStoreWhereTheHeroRestarts () {
		GameObject hero = Level("Level1");
		Engine.Frames(1);
		// The first frame records the start point (2, 1), which SetPosInit later returns the hero
		// to.
		Assert.Equal(2f, PlayerPrefs.GetFloat("InitX3"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("InitY3"));
		Thing("Save1", 20, 1, true);
		Put(hero, 20, 0.5f);
		Engine.Frames(1);
		Assert.Equal(20f, PlayerPrefs.GetFloat("PosPlayerX3"));
		// A Save1 trigger stores x 20 but leaves Save at 0. The checkpoint at x 48 sets Save to 5,
		// stores x 48 and enables the moving Save platform.
		Assert.Equal(0, PlayerPrefs.GetInt("Save"));
		Put(hero, 48, 0.5f);
		Engine.Frames(1);
		Assert.Equal(5, PlayerPrefs.GetInt("Save"));
		Assert.Equal(48f, PlayerPrefs.GetFloat("PosPlayerX3"));
		Assert.True(GameObject.Find("Save").GetComponent<BackAndForthPlatform>().enabled);
		hero.GetComponent<PlayerControl>().SetPosInit();
		Assert.Equal(2f, hero.transform.position.x);
	}

	[Fact]
	public void RestartPlacesTheHeroBySavePos () {
		// With SavePos 5, the hero starts at InitX3 = 2 and Save becomes 4. SavePos 10 starts him
		// at x 0, and once Save is 5 he starts at the stored x 48.
		PlayerPrefs.SetFloat("InitX3", 2);
		PlayerPrefs.SetFloat("PosPlayerX3", 48);
		PlayerPrefs.SetInt("SavePos", 5);
		Assert.Equal(2f, Level("Level1").transform.position.x);
		Assert.Equal(4, PlayerPrefs.GetInt("Save"));
		PlayerPrefs.SetInt("SavePos", 10);
		Assert.Equal(0f, Level("Level1").transform.position.x);
		PlayerPrefs.SetInt("Save", 5);
		Assert.Equal(48f, Level("Level1").transform.position.x);
	}

	[Fact]
	public void HazardsHideTheHeroOrDropHimThrough () {
		GameObject hero = Level("Level1");
		PlayerControl player = hero.GetComponent<PlayerControl>();
		player.AddItemSheild();
		// FallMonster hides the shield and sets gravity scale 2. The colliders turn into triggers
		// only after some frames, which the six frames cover, and UnFallMonster makes them solid
		// again with gravity scale 5.
		player.FallMonster();
		Assert.False(player.itemSheild.active);
		Assert.Equal(2f, hero.GetComponent<Rigidbody2D>().gravityScale);
		Assert.False(hero.collider.isTrigger);
		Engine.Frames(6);
		Assert.True(hero.GetComponents<Collider2D>().All(c => c.isTrigger));
		player.UnFallMonster();
		Assert.True(hero.GetComponents<Collider2D>().All(c => !c.isTrigger));
		Assert.Equal(5f, hero.GetComponent<Rigidbody2D>().gravityScale);

		Put(hero, 3, 0.5f);
		// A Chong object on the hero hides him without the failed dialog. Putting him at x -6
		// hides him, shows the dialog and stops the camera following.
		Thing("Chong", 3, 0.5f);
		Engine.Frames(1);
		Assert.False(hero.active || Shown("LevelFailedDialog"));
		hero.SetActive(true);
		Put(hero, -6, 0.5f);
		Engine.Frames(1);
		Assert.False(hero.active);
		Assert.True(Shown("LevelFailedDialog"));
		Assert.False(GameObject.Find("Main Camera").GetComponent<CameraFollow>().enabled);
	}

	[Fact]
	public void ShieldKeepsEnemiesOffForThreeSeconds () {
		GameObject hero = Level("Level1");
		PlayerControl player = hero.GetComponent<PlayerControl>();
		player.AddItemSheild();
		// With the shield up and its removal scheduled, touching Enemy1 scores nothing. After 140
		// frames the shield is still on, and 20 more frames remove it.
		player.DelayRemoveItemSheild();
		Engine.Frames(1);
		Put(hero, GameObject.Find("Enemy1").transform.position.x, 0.5f);
		Engine.Frames(1);
		Assert.Equal(0f, Control.scoresTotal);
		Put(hero, 0, 0.5f);
		Engine.Frames(140);
		Assert.True(player.itemSheild.active);
		Engine.Frames(20);
		Assert.False(player.itemSheild.active);
	}

	[Fact]
	public void Enemy1SideContactCostsALifeAndLiftsTheHero () {
		GameObject hero = Level("Level1");
		// A side contact costs one life, adds 10 points, throws the hero up to about y 5.5 (one
		// decimal place) and turns the shield on.
		Put(hero, GameObject.Find("Enemy1").transform.position.x, 0.5f);
		Engine.Frames(1);
		Assert.Equal(10f, Control.scoresTotal);
		Assert.Equal(2, PlayerControl.life);
		Assert.Equal(5.5f, hero.transform.position.y, 1);
		Assert.True(hero.GetComponent<PlayerControl>().itemSheild.active);
	}

	static Enemy1[] Enemies () { return Engine.Live().Select(o => o.GetComponent<Enemy1>()).Where(e => e != null).ToArray(); }

	// Drops the hero onto the enemy from just above its sight lines.
	static void Stomp (GameObject hero, Enemy1 enemy) {
		Put(hero, enemy.transform.position.x, 1.6f);
		hero.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -10);
		Engine.Frames(1);
	}

	[Fact]
	public void Enemy1StompTakesHitPointsAndSparesTheHeroOnceHPIsOne () {
		GameObject hero = Level("Level1");
		Enemy1 enemy = GameObject.Find("Enemy1").GetComponent<Enemy1>();
		Stomp(hero, enemy);
		// One stomp leaves HP at 1, makes the body kinematic and sets Die. Touching the enemy
		// afterwards costs no life and scores a further 10.
		Assert.Equal(1f, enemy.HP);
		Assert.True(enemy.rigidbody2D.isKinematic);
		Assert.True(enemy.anim.GetBool("Die"));
		Put(hero, 0, 0.5f);
		Engine.Frames(1);
		Put(hero, enemy.transform.position.x, 0.5f);
		Engine.Frames(1);
		Assert.Equal(3, PlayerControl.life);
		Assert.Equal(20f, Control.scoresTotal);
		// With one life left and callDead set, the same touch fails the level and hides the hero.
		PlayerControl.life = 1;
		enemy.callDead = true;
		Put(hero, 0, 0.5f);
		Engine.Frames(1);
		Put(hero, enemy.transform.position.x, 0.5f);
		Engine.Frames(1);
		Assert.True(Shown("LevelFailedDialog"));
		Assert.False(hero.active);
	}

	[Fact]
	public void Enemy1DiesToStompsAndBulletsAndTurnsAtHitCheck () {
		GameObject hero = Level("Level1");
		Enemy1[] enemies = Enemies();
		// Stomping enemies[1] turns off the monster's shooting, disables that enemy's collider and
		// zeroes its gravity.
		Stomp(hero, enemies[1]);
		Assert.False(LineCastMonster.linecastInstance.checkShoot);
		Assert.False(enemies[1].GetComponent<Collider2D>().enabled);
		Assert.Equal(0f, enemies[1].rigidbody2D.gravityScale);
		// With HP set to 1, one rocket fired from x 8 kills enemies[0] within 60 frames: its
		// collider becomes a trigger and the score reaches 20. After 90 more frames both dead
		// enemies are hidden.
		enemies[0].HP = 1;
		Put(hero, 8, 0.5f);
		Engine.Frames(1, KeyCode.Space);
		Engine.Frames(60);
		Assert.Equal(0f, enemies[0].HP);
		Assert.True(enemies[0].GetComponent<Collider2D>().isTrigger);
		Assert.Equal(20f, Control.scoresTotal);
		Engine.Frames(90);
		Assert.False(enemies[0].gameObject.active || enemies[1].gameObject.active);

		hero = Level("Level1");
		enemies = Enemies();
		// In a fresh load, a rocket fired from x 25 is gone within 20 frames, leaving its hit
		// effect. An enemy put at 13.5 turns round, with x scale -1 and speed +1.
		Put(hero, 25, 0.5f);
		Engine.Frames(1, KeyCode.Space);
		Engine.Frames(20);
		Assert.False(Shown("Rocket(Clone)"));
		Assert.True(Shown("BulletEffect(Clone)"));
		Put(enemies[0].gameObject, 13.5f, 0.5f);
		Engine.Frames(2);
		Assert.Equal(-1f, enemies[0].transform.localScale.x);
		Assert.Equal(1f, enemies[0].rigidbody2D.velocity.x);
	}

	[Fact]
	public void WalkersMoveAgainstTheirScale () {
		Level("Level1");
		Enemy walker = GameObject.Find("Enemy").GetComponent<Enemy>();
		Engine.Frames(1);
		// The walker moves at 0.5 against its x scale: -0.5 at first and +0.5 after Flip.
		Assert.Equal(-0.5f, walker.rigidbody2D.velocity.x);
		walker.Flip();
		Engine.Frames(1);
		Assert.Equal(0.5f, walker.rigidbody2D.velocity.x);
	}

	[Fact]
	public void LineCastMonsterFiresAtTheHeroInSight () {
		GameObject hero = Level("Level1");
		LineCastMonster monster = LineCastMonster.linecastInstance;
		// checkShoot gates firing. While it is false, no bullet appears for five frames; once it
		// is true, exactly one bullet flies at -5 toward the hero at x 28 within ten frames.
		monster.checkShoot = false;
		Put(hero, 28, 0.5f);
		Engine.Frames(5);
		Assert.False(Shown("MonsterBullet(Clone)"));
		monster.checkShoot = true;
		Engine.Frames(10);
		Assert.Equal(-5f, GameObject.Find("MonsterBullet(Clone)").GetComponent<Rigidbody2D>().velocity.x, 3);
		Assert.Single(Engine.Live(), o => o.name == "MonsterBullet(Clone)");
	}

	[Fact]
	public void PlatformsTurnAtTheirBounds () {
		GameObject hero = Level("Level1");
		BackAndForthPlatform2D platform = GameObject.Find("Platform2D").GetComponent<BackAndForthPlatform2D>();
		Engine.Frames(1);
		// After one frame the platform is at 42.02. Put at 44.5, it turns back to 43.98, and
		// ParentOnStand returns its own transform.
		Assert.Equal(42.02f, platform.transform.position.x, 3);
		Put(platform.gameObject, 44.5f, 2.5f);
		Engine.Frames(1);
		Assert.Equal(43.98f, platform.transform.position.x, 3);
		Assert.Same(platform.transform, platform.ParentOnStand(null));

		GameObject save = GameObject.Find("Save");
		BackAndForthPlatform moving = save.GetComponent<BackAndForthPlatform>();
		// With speed -2, the enabled Save platform moves left. Put at 46, it turns to +2 and sits
		// at x 47, while the hero stays below x 1.
		moving.speed = -2;
		moving.enabled = true;
		Engine.Frames(1);
		Assert.Equal(-2f, save.GetComponent<Rigidbody2D>().velocity.x);
		Put(save, 46, 1);
		Engine.Frames(1);
		Assert.Equal(2f, save.GetComponent<Rigidbody2D>().velocity.x);
		Assert.Equal(47f, save.transform.position.x);
		Assert.True(hero.transform.position.x < 1);
	}

	[Fact]
	public void CameraLeadsTheHeroWithinItsClamps () {
		GameObject hero = Level("Level1");
		Transform camera = GameObject.Find("Main Camera").transform;
		hero.GetComponent<Rigidbody2D>().isKinematic = true;
		Engine.Frames(1);
		Assert.Equal(5f, camera.position.x);
		Assert.Equal(3f + (0.5f - 3f) * 0.16f, camera.position.y, 3);
		// Far out of range, the camera ends clamped to x 60, y 10 on one side and x -10, y 0 on
		// the other.
		Put(hero, 70, 20);
		Engine.Frames(100);
		Assert.Equal(60f, camera.position.x);
		Assert.Equal(10f, camera.position.y);
		Put(hero, -30, -20);
		Engine.Frames(100);
		Assert.Equal(-10f, camera.position.x);
		Assert.Equal(0f, camera.position.y);
	}

	[Fact]
	public void HudShowsScoreLevelCoinsLifeAndDelaysTheButtons () {
		Level("Level1");
		Control.scoresTotal = 70;
		Control.AddScore();
		PlayerControl.life = 2;
		Engine.Frames(1);
		// The labels read in order: score 70, level 01, coins 1, bullets 0, lives 2. Only two
		// hearts show, and the buttons appear after 150 more frames.
		Assert.Equal(new[] { "70", "01", "1", "0", "2" }, new[] { "ScoresLabel", "LabelLevel", "CoinsLabel", "BulletsLabel", "LifeLabel" }.Select(Label));
		Assert.True(Shown("Heart2") && !Shown("Heart3") && !Shown("JumpButton"));
		Engine.Frames(150);
		Assert.True(Shown("JumpButton") && Shown("BackButton") && Shown("ForwardButton") && Shown("ShotButton"));
		// With level 12 set, the label reads 10.
		Control.level = 12;
		Engine.Frames(1);
		Assert.Equal("10", Label("LabelLevel"));
	}

	[Fact]
	public void PauseAndResumeOnceEachAndByEscape () {
		Level("Level1");
		Engine.Frames(160);
		// Pausing or resuming twice acts like once, and Escape toggles between the two.
		Control.ButtonPause();
		Control.ButtonPause();
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Shown("JumpButton"));
		Control.ButtonResume();
		Control.ButtonResume();
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Shown("JumpButton"));
		Engine.Frames(1, KeyCode.Escape);
		Assert.Equal(0f, Time.timeScale);
		Engine.Frames(1, KeyCode.Escape);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void LevelFailedShowsTheDialogThenAnAd () {
		Level("Level1");
		Control.LevelFailed();
		Assert.True(Shown("LevelFailedDialog"));
		Assert.Equal(1, Logged("Sound: level failed"));
		// The dialog disables the pause button's collider, and the ad is logged between frame 70
		// and frame 80.
		Assert.False(GameObject.Find("Pause").collider.enabled);
		Engine.Frames(70);
		Assert.False(Shown("JumpButton"));
		Assert.Equal(0, Logged("Ad: interstitial shown"));
		Engine.Frames(10);
		Assert.Equal(1, Logged("Ad: interstitial shown"));
	}

	[Fact]
	public void LevelCompletedShowsStarsScoreAndSavesThem () {
		GameObject hero = Level("Level1");
		Engine.Frames(101);
		// After 101 frames, with three chests and 120 points, reaching x 55 ends the level. The
		// clock stops at 0, three stars show, and score and stars are saved. 80 frames later the
		// hero is hidden and the ad shown, and the win sound follows 25 frames after that.
		PlayerControl.ruongVang = 3;
		Control.scoresTotal = 120;
		Put(hero, 55, 1);
		Engine.Frames(1);
		Assert.Equal(0f, TimerClock.clock.myTimer);
		Assert.True(Shown("Star1") && Shown("Star2") && Shown("Star3") && !Shown("JumpButton"));
		Assert.Equal("120", Label("FinalScores"));
		Assert.False(GameObject.Find("ScriptManager").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "star_1", "star_2", "star_3", "completed" }.Select(f => PlayerPrefs.GetInt("Level1_" + f)));
		Assert.Equal(new[] { 120f, 120f, 3f, 3f }, new[] { "ScoresPlay3", "ScoreTotalLevel", "StarLevel3", "StarWorld" }.Select(PlayerPrefs.GetFloat));
		Engine.Frames(80);
		Assert.False(hero.active);
		Assert.Equal(1, Logged("Ad: interstitial shown"));
		Assert.Equal(0, Logged("Sound: win"));
		Engine.Frames(25);
		Assert.Equal(1, Logged("Sound: win"));
	}

	[Fact]
	public void StarsFollowTheChestCount () {
		// The engine is fresh each round. Zero, one or two chests give that many stars and that
		// StarWorld, star 3 never shows, and completed is stored only with at least one chest.
		for (int chests = 0; chests < 3; chests++) {
			Engine.Reset();
			Level("Level1");
			PlayerControl.ruongVang = chests;
			Control.LevelCompleted();
			Assert.Equal(new[] { chests >= 1, chests >= 2, false }, new[] { "Star1", "Star2", "Star3" }.Select(Shown));
			Assert.Equal(new[] { chests >= 1 ? 1 : 0, chests >= 2 ? 1 : 0, chests >= 1 ? 1 : 0 }, new[] { "star_1", "star_2", "completed" }.Select(f => PlayerPrefs.GetInt("Level1_" + f)));
			Assert.Equal(chests, PlayerPrefs.GetFloat("StarWorld"));
		}
	}

	[Fact]
	public void BestScoreAndStarsRiseOnlyWithABetterResult () {
		PlayerPrefs.SetFloat("ScoresPlay3", 300);
		PlayerPrefs.SetFloat("ScoreTotalLevel", 1000);
		PlayerPrefs.SetFloat("StarLevel3", 1);
		PlayerPrefs.SetFloat("StarWorld", 5);
		Level("Level1");
		// Traced: best 300 becomes 450, and the total rises by the 150 gained to 1150. The level's
		// stars go from 1 to 3, and StarWorld rises by the same 2 to 7. The worse run after it,
		// 200 points and one chest, changes none of the four.
		Control.scoresTotal = 450;
		PlayerControl.ruongVang = 3;
		Control.LevelCompleted();
		Assert.Equal(new[] { 450f, 1150f, 3f, 7f }, new[] { "ScoresPlay3", "ScoreTotalLevel", "StarLevel3", "StarWorld" }.Select(PlayerPrefs.GetFloat));
		Level("Level1");
		Control.scoresTotal = 200;
		PlayerControl.ruongVang = 1;
		Control.LevelCompleted();
		Assert.Equal(new[] { 450f, 1150f, 3f, 7f }, new[] { "ScoresPlay3", "ScoreTotalLevel", "StarLevel3", "StarWorld" }.Select(PlayerPrefs.GetFloat));
	}

	[Fact]
	public void ReplayNextLevelAndMenuResetTheRun () {
		Level("Level1");
		PlayerControl.life = 1;
		PlayerControl.ruongVang = 2;
		Control.AddScore();
		Control.ButtonPause();
		Control.ButtonReplay();
		Assert.Equal(1f, Time.timeScale);
		// Replay sets time back to 1 and resets the run: SavePos 10, lives 3, chests 0, coins 0.
		// The new controller and scene come 80 frames later.
		Assert.Equal(new[] { 10, 3, 0 }, new[] { PlayerPrefs.GetInt("SavePos"), PlayerControl.life, PlayerControl.ruongVang });
		Assert.Equal(0f, Control.coinsItem);
		GameControler before = Control;
		Engine.Frames(80);
		Assert.NotSame(before, Control);
		Assert.Equal("Level1", Application.loadedLevelName);

		// Next level loads Level2 with Seasson 3 and SavePos 5. Menu plays the menu music, stops
		// the level music and opens LevelSelect 80 frames later.
		Control.ButtonNextLevel();
		Engine.Frames(1);
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Equal(new[] { 3, 5 }, new[] { PlayerPrefs.GetInt("Seasson"), PlayerPrefs.GetInt("SavePos") });

		Engine.Frames(101);
		Control.ButtonMenu();
		Assert.True(GameObject.Find("ScriptsMenu").GetComponent<AudioSource>().isPlaying);
		Assert.False(GameObject.Find("ScriptManager").GetComponent<AudioSource>().isPlaying);
		Engine.Frames(80);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}

	[Fact]
	public void ClockCountsDownAndFailsOnlyWhenItRunsOut () {
		Level("Level1");
		Engine.Frames(60);
		// 60 frames bring the label to 299. After completion the clock shows 0 and no failure
		// follows, while 0.03 seconds left runs out within two frames and fails the level.
		Assert.Equal("299", Label("TimerLabel"));
		Control.LevelCompleted();
		Engine.Frames(5);
		Assert.False(Shown("LevelFailedDialog"));
		Assert.Equal("0", Label("TimerLabel"));
		Level("Level1");
		TimerClock.clock.myTimer = 0.03f;
		Engine.Frames(2);
		Assert.True(Shown("LevelFailedDialog"));
	}

	[Fact]
	public void WallSensorsSeeWallsAhead () {
		GameObject hero = Level("Level1");
		RaycastPlayer ray = hero.GetComponent<RaycastPlayer>();
		// A Ground-layer wall beside the grounded hero at y 0.5 is not reported. With the hero
		// held kinematic at y 3, a wall at (1, 3) is.
		Thing("Wall", 1, 0.5f, false, LayerMask.NameToLayer("Ground"));
		Engine.Frames(2);
		Assert.False(ray.hitBody);
		hero.GetComponent<Rigidbody2D>().isKinematic = true;
		Put(hero, 0, 3);
		Thing("Wall", 1, 3, false, LayerMask.NameToLayer("Ground"));
		Engine.Frames(2);
		Assert.True(ray.hitBody);

		// A solid Block overlapping him sets isCollisionRight and logs one Collision line; moving
		// him to y 6 clears the flag.
		Thing("Block", 0.5f, 3);
		Engine.Frames(1);
		Assert.True(PlayerControllerStates.Instance.isCollisionRight);
		Assert.Equal(1, Logged("Collision"));
		Put(hero, 0, 6);
		Engine.Frames(1);
		Assert.False(PlayerControllerStates.Instance.isCollisionRight);
	}

	[Fact]
	public void ControlStatesFollowTheHeldKeys () {
		GameObject hero = Level("Level1");
		Animator anim = hero.GetComponent<Animator>();
		PlayerControllerStates states = PlayerControllerStates.Instance;
		// Held keys map to states and animator flags. Right plus up sets Run and Jump, left alone
		// clears right and Jump, and no keys clears Run; ResetMove returns to idle.
		Engine.Frames(1, KeyCode.RightArrow, KeyCode.UpArrow);
		Assert.True(states.isMoveRight && anim.GetBool("Run") && anim.GetBool("Jump"));
		Engine.Frames(1, KeyCode.LeftArrow);
		Assert.True(states.isMoveLeft && !states.isMoveRight && anim.GetBool("Run") && !anim.GetBool("Jump"));
		Engine.Frames(1);
		Assert.False(anim.GetBool("Run"));
		states.isJump = true;
		states.ResetMove();
		Assert.True(states.isIdle && !states.isJump);
	}

	[Fact]
	public void MenuMusicStaysAcrossScenesAndLevelMusicStartsLate () {
		Engine.Load("Menu");
		AudioSource menu = GameObject.Find("ScriptsMenu").GetComponent<AudioSource>();
		Assert.True(menu.isPlaying);
		// Loading Menu again leaves one ScriptsMenu. That kept object lasts into Level1, silent,
		// and the level music starts between frames 95 and 105. DelayMusic then plays the menu
		// music again.
		Engine.Load("Menu");
		Engine.Frames(1);
		Assert.Single(Engine.Live(), o => o.name == "ScriptsMenu");
		Engine.Load("Level1");
		Assert.Same(menu, GameObject.Find("ScriptsMenu").GetComponent<AudioSource>());
		Assert.False(menu.isPlaying);
		AudioSource level = GameObject.Find("ScriptManager").GetComponent<AudioSource>();
		Engine.Frames(95);
		Assert.False(level.isPlaying);
		Engine.Frames(10);
		Assert.True(level.isPlaying);
		Control.DelayMusic();
		Assert.True(menu.isPlaying);
	}

	[Fact]
	public void SoundsAndEffectsPlayOnceAndFade () {
		Level("Level1");
		SoundEffectsHelper sounds = SoundEffectsHelper.Instance;
		// Each helper call logs its own clip exactly once.
		foreach (Action play in new Action[] { sounds.SoundJump, sounds.SoundMonster, sounds.SoundEarFur, sounds.SoundWater, sounds.SoundFailedLevel, sounds.SoundWin })
			play();
		Assert.All(new[] { "jump", "monster hit", "pick-up", "water", "level failed", "win" }, clip => Assert.Equal(1, Logged("Sound: " + clip)));
		// The effects appear at the given point and are gone after 101 frames.
		SpecialEffect.Instance.BulletEffect(new Vector3(3, 4, 0));
		SpecialEffect.Instance.WaterEffect(new Vector3(3, 4, 0));
		Assert.Equal(4f, GameObject.Find("BulletEffect(Clone)").transform.position.y);
		Assert.True(Shown("WaterEffect(Clone)"));
		Engine.Frames(101);
		Assert.False(Shown("BulletEffect(Clone)") || Shown("WaterEffect(Clone)"));
	}

	[Fact]
	public void RunnerRunsJumpsAndReachesTheFlag () {
		GameObject hero = Level("Level2");
		Animator anim = hero.GetComponent<Animator>();
		// The runner covers 4 units in 50 frames with no keys held. Space gives an upward speed of
		// 6, and five frames later the animator is in Jumping; reaching x 30 completes the level.
		Engine.Frames(50);
		Assert.Equal(4f, hero.transform.position.x, 2);
		Assert.False(anim.GetBool("Jumping"));
		Engine.Frames(1, KeyCode.Space);
		Assert.Equal(6f, hero.GetComponent<Rigidbody2D>().velocity.y, 3);
		Assert.True(anim.GetBool("Jump"));
		Engine.Frames(5);
		Assert.True(anim.GetBool("Jumping"));
		Put(hero, 30, 1);
		Engine.Frames(1);
		Assert.True(Shown("LevelCompletedDialog"));
	}

	[Fact]
	public void RunnerFailsInWaterAndBelowFive () {
		GameObject hero = Level("Level2");
		// Water at (21, -1) fails the level with the water sound and effect. After a reload, y -6
		// fails too, and by then the log holds four level-failed lines.
		Put(hero, 21, -1);
		Engine.Frames(1);
		Assert.True(Shown("LevelFailedDialog") && Shown("WaterEffect(Clone)"));
		Assert.Equal(1, Logged("Sound: water"));
		Level("Level2");
		Put(GameObject.Find("Player"), 10, -6);
		Engine.Frames(3);
		Assert.Equal(4, Logged("Sound: level failed"));
	}

	[Fact]
	public void MainMenuButtons () {
		Engine.Load("Menu");
		GameObject menu = GameObject.Find("MenuControler");
		// The leaderboard logs the stored best score, 0 on a fresh start. ButtonMarket opens one
		// URL, and ButtonPlayMenu loads Seasson on the next frame.
		menu.GetComponent<GameControlerMenu>().ButtonShowLeadboard();
		Assert.Equal(1, Logged("Leaderboard: best score 0"));
		menu.SendMessage("ButtonMarket");
		Assert.Equal(1, Logged("OpenURL https://play.google.com/store/apps/details?id=com.lanvaria.superpinocchio"));
		menu.SendMessage("ButtonPlayMenu");
		Engine.Frames(1);
		Assert.Equal("Seasson", Application.loadedLevelName);
	}

	[Fact]
	public void LeaderboardTakesTheTotalAndUnlocksItsBand () {
		Engine.Load("Menu");
		GooglePlayService play = GameObject.Find("GooglePlayServices").GetComponent<GooglePlayService>();
		// Each band holds a total score, the achievements it unlocks and the best score sent as a
		// whole number. 1000 unlocks nothing, 1000.5 unlocks cap1 and is sent as 1000, and 20001
		// unlocks cap5.
		var bands = new[] { Tuple.Create(1000f, "", 1000L), Tuple.Create(1000.5f, "cap1", 1000L), Tuple.Create(5000f, "cap1", 5000L),
			Tuple.Create(20000f, "cap4", 20000L), Tuple.Create(20001f, "cap5", 20001L) };
		foreach (var band in bands) {
			play.unlocked.Clear();
			PlayerPrefs.SetFloat("ScoreTotalLevel", band.Item1);
			Engine.Frames(1);
			Assert.Equal(band.Item2, string.Join(",", play.unlocked));
			Assert.Equal(band.Item3, play.bestScore);
		}
		ScoresLeaderboard.leaderboardInstance.ButtonShowLeadboard();
		Assert.Equal(1, Logged("Leaderboard: best score 20001"));
	}

	[Fact]
	public void LevelSelectShowsTheTotalAndGoesBack () {
		// The label keeps the 450 read at load, not the 900 set afterwards. Both ClickBackSeason
		// and Escape return to Seasson.
		PlayerPrefs.SetFloat("ScoreTotalLevel", 450);
		Engine.Load("LevelSelect");
		PlayerPrefs.SetFloat("ScoreTotalLevel", 900);
		Engine.Frames(1);
		Assert.Equal("450", Label("ScoresLevel"));
		GameObject.Find("GameControlerLevel").SendMessage("ClickBackSeason");
		Engine.Frames(1);
		Assert.Equal("Seasson", Application.loadedLevelName);
		Engine.Load("LevelSelect");
		Engine.Frames(1, KeyCode.Escape);
		Assert.Equal("Seasson", Application.loadedLevelName);
	}
}
