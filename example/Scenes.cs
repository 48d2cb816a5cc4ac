using UnityEngine;

/// <summary>
/// The game's scenes, built in code with the engine stand-in (the engine's scene files are not
/// written; sounds and art are blank placeholders). Names, tags and layers are those the scripts
/// look up. The ground's top is at y 0; the HUD sits far above play, under "UI Root".
/// </summary>
public static class Scenes {

	public static void Register () {
		Engine.Register(0, "Menu", Menu);
		// Seasson holds only an empty UI Root.
		Engine.Register(1, "Seasson", () => Make("UI Root", 0, 500));
		Engine.Register(2, "LevelSelect", LevelSelect);
		Engine.Register(3, "Level1", Level1);
		Engine.Register(4, "Level2", Level2);
	}

	static GameObject Make (string name, float x, float y, GameObject parent = null, string tag = "Untagged", int layer = 0) {
		GameObject obj = new GameObject(name) { tag = tag, layer = layer };
		// The parent is set first, so the x and y on the next line are relative to it; a root
		// object's x and y are world values.
		obj.transform.parent = parent == null ? null : parent.transform;
		obj.transform.localPosition = new Vector3(x, y, 0);
		return obj;
	}

	static GameObject Box (GameObject obj, float width, float height, bool trigger = false) {
		BoxCollider2D box = obj.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return obj;
	}

	static Rigidbody2D Body (GameObject obj, float gravityScale) {
		Rigidbody2D body = obj.AddComponent<Rigidbody2D>();
		body.gravityScale = gravityScale;
		return body;
	}

	static AudioSource Audio (GameObject obj, string clip) {
		AudioSource source = obj.AddComponent<AudioSource>();
		source.clip = new AudioClip(clip);
		return source;
	}

	static UILabel Label (string name, GameObject parent, float x) {
		return Make(name, x, 0, parent).AddComponent<UILabel>();
	}

	static void Menu () {
		Make("GooglePlayServices", 0, 0).AddComponent<GooglePlayService>();
		GameObject music = Make("ScriptsMenu", 0, 0);
		Audio(music, "menu music");
		music.AddComponent<PlayingMusic>();
		GameObject menu = Make("MenuControler", 0, 0);
		menu.AddComponent<GameControlerMenu>();
		menu.AddComponent<ScoresLeaderboard>();
		Make("UI Root", 0, 500);
	}

	static void LevelSelect () {
		Make("GameControlerLevel", 0, 0).AddComponent<GameControlerLevel>();
		Label("ScoresLevel", Make("UI Root", 0, 500), 0).gameObject.tag = "ScoresLevel";
	}

	/// <summary>The HUD, dialogs and helpers that both levels share.</summary>
	static void LevelCommon () {
		GameObject control = Make("GameControler", 0, 0);
		control.AddComponent<GameControler>();
		control.AddComponent<PlayerControllerStates>();
		SoundEffectsHelper sounds = control.AddComponent<SoundEffectsHelper>();
		Audio(control, "sounds");
		sounds.jumpSound = new AudioClip("jump");
		sounds.monsterSound = new AudioClip("monster hit");
		sounds.earFurSound = new AudioClip("pick-up");
		sounds.waterSound = new AudioClip("water");
		sounds.failedLevelSound = new AudioClip("level failed");
		sounds.winSound = new AudioClip("win");
		SpecialEffect effects = control.AddComponent<SpecialEffect>();
		effects.doubleEffect = Engine.Prefab(Make("DoubleEffect", 0, 0));
		effects.ruongEffect = Engine.Prefab(Make("RuongEffect", 0, 0));
		effects.waterEffect = Engine.Prefab(Make("WaterEffect", 0, 0));
		effects.bulletEffect = Engine.Prefab(Make("BulletEffect", 0, 0));
		control.AddComponent<GoogleMobileAdsDemoScriptCustom>();
		GameObject music = Make("ScriptManager", 0, 0);
		Audio(music, "level music");
		music.AddComponent<DelayTurnOnMusic>();

		GameObject ui = Make("UI Root", 0, 500);
		string[] labels = { "ScoresLabel", "LabelLevel", "CoinsLabel", "BulletsLabel", "LifeLabel" };
		for (int i = 0; i < labels.Length; i++)
			Label(labels[i], ui, i);
		Label("TimerLabel", ui, 5).gameObject.AddComponent<TimerClock>();
		foreach (string name in new[] { "Heart1", "Heart2", "Heart3", "Star11", "Star22", "Star33", "LevelFailedDialog",
				"BackButton", "ForwardButton", "ShotButton", "JumpButton" })
			Make(name, 0, 1, ui);
		Box(Make("Pause", 0, 2, ui), 1, 1);
		GameObject completed = Make("LevelCompletedDialog", 0, 3, ui);
		foreach (string name in new[] { "Star1", "Star2", "Star3" })
			Make(name, 0, 0, completed);
		Label("FinalScores", completed, 0);
	}

	static GameObject Ground (float left, float right) {
		// Centred between left and right, one unit tall, with its top at y 0. Ground(-15, 95) is a
		// box 110 wide centred on x 40.
		return Box(Make("Ground", (left + right) / 2, -0.5f, null, "Untagged", LayerMask.NameToLayer("Ground")), right - left, 1);
	}

	static GameObject Hero () {
		// At y 0.5 the hero's one-unit box rests on the ground's top at 0.
		GameObject hero = Make("Player", 0, 0.5f, null, "Player", LayerMask.NameToLayer("Player"));
		Box(hero, 1, 1);
		hero.AddComponent<Animator>();
		// 0.6 below the hero's centre, just under his feet at -0.5.
		Make("GroundCheck", 0, -0.6f, hero);
		return hero;
	}

	/// <summary>
	/// The hero's level. Walking right from the start meets each thing in turn; a Dead zone lies
	/// to the left.
	/// </summary>
	static void Level1 () {
		LevelCommon();
		Ground(-15, 95);
		Box(Make("DeadZone", -6, 1, null, "Dead"), 1, 4);

		GameObject hero = Hero();
		Body(hero, 2);
		PlayerControl player = hero.AddComponent<PlayerControl>();
		hero.AddComponent<AnimationPlayer>();
		player.speed = 5;
		player.jumpPower = 500;
		// Find returns the first live object with that name, and in this scene only the hero has a
		// GroundCheck.
		player.groundCheck = GameObject.Find("GroundCheck").transform;
		player.itemSheild = Make("itemSheild", 0, 0, hero);
		player.itemSheild.SetActive(false);
		player.bullet = Make("Gun", 0.8f, 0, hero);
		// A thin sensor on the hero's right edge, from x 0.4 to 0.5.
		Box(Make("CollisionR", 0.45f, 0, hero), 0.1f, 0.5f).AddComponent<CheckCollisi>();
		// Bit 10 is the Ground layer, so the hero's rays see only ground boxes (mask 1024).
		hero.GetComponent<RaycastPlayer>().collisionMask = 1 << LayerMask.NameToLayer("Ground");
		GameObject rocket = Engine.Prefab(Box(Make("Rocket", 0, 0, null, "Bullet"), 0.3f, 0.3f));
		// With gravity 0 a rocket flies level.
		player.rocket = Body(rocket, 0);

		CameraFollow camera = Make("Main Camera", 5, 3).AddComponent<CameraFollow>();
		camera.roadY = 60;
		// The camera stays between these corners: x from -10 to 60, y from 0 to 10.
		camera.minXAndY = new Vector2(-10, 0);
		camera.maxXAndY = new Vector2(60, 10);

		// The CheckInit reaches back over the start, so the hero stores it at once.
		Box(Make("CheckInit", 2, 1, null, "CheckInit"), 5, 2, true);
		Box(Make("Heart", 6, 0.25f, null, "Heart"), 0.5f, 0.5f);
		Box(Make("RuongVang", 9, 0.5f, null, "RuongVang"), 1, 1, true);
		Box(Make("SandTimer", 12, 0.25f, null, "SandTimer"), 0.5f, 0.5f);
		Monster(16, 1, 1);
		Enemy1 shooter = Monster(32, 2, 0);
		LineCastMonster gun = shooter.gameObject.AddComponent<LineCastMonster>();
		gun.sightStart = Make("SightStart", -0.6f, 0, shooter.gameObject).transform;
		// SightStart is just past the left edge and SightEnd 6 units out, so the shooter looks 5.4
		// units to its left.
		gun.sightEnd = Make("SightEnd", -6, 0, shooter.gameObject).transform;
		// Tagged Dead, like the DeadZone. Gravity 0 keeps the bullet level.
		gun.bullet = Body(Engine.Prefab(Box(Make("MonsterBullet", 0, 0, null, "Dead"), 0.3f, 0.3f)), 0);
		GameObject walker = Box(Make("Enemy", 38, 0.5f, null, "Monster", LayerMask.NameToLayer("Enemy")), 1, 1);
		Body(walker, 1);
		walker.AddComponent<Enemy>().speed = 0.5f;

		BackAndForthPlatform2D platform = Box(Make("Platform2D", 42, 2.5f), 3, 0.5f).AddComponent<BackAndForthPlatform2D>();
		platform.leftBound = 40;
		platform.rightBound = 44;
		platform.speed = 1;

		// These triggers bracket the monster at x 16, which turns back when it reaches one.
		foreach (float x in new[] { 13.5f, 18.5f })
			Box(Make("HitCheck", x, 1, null, "HitCheck"), 0.2f, 2, true);

		// The checkpoint's platform starts when the hero saves.
		GameObject save = Box(Make("Save", 48, 1, null, "Save"), 1, 2, true);
		// Kinematic, so gravity does not pull it and it never lands; it moves only by its
		// velocity.
		Body(save, 0).isKinematic = true;
		BackAndForthPlatform moving = save.AddComponent<BackAndForthPlatform>();
		moving.enabled = false;
		moving.leftBound = 47;
		moving.rightBound = 55;
		moving.speed = 2;
		Box(Make("Flag", 55, 1, null, "Flag"), 1, 2, true);
	}

	/// <summary>An Enemy1 with its three sight lines just above its head.</summary>
	static Enemy1 Monster (float x, int type, float speed) {
		GameObject obj = Box(Make("Enemy1", x, 0.5f, null, "Monster", LayerMask.NameToLayer("Enemy")), 1, 1);
		Body(obj, 1);
		obj.AddComponent<Animator>();
		Enemy1 enemy = obj.AddComponent<Enemy1>();
		enemy.typeMonster = type;
		enemy.speed = speed;
		// Each end is the next segment's start. This gives three linked segments from -0.5 to 0.5
		// at height 0.55, just over the box top at 0.5.
		enemy.sightStart = Make("Sight", -0.5f, 0.55f, obj).transform;
		enemy.sightEnd = enemy.sightStart1 = Make("Sight1", -0.2f, 0.55f, obj).transform;
		enemy.sightEnd1 = enemy.sightStart2 = Make("Sight2", 0.2f, 0.55f, obj).transform;
		enemy.sightEnd2 = Make("Sight3", 0.5f, 0.55f, obj).transform;
		return enemy;
	}

	/// <summary>The running level: a gap with water that a jump clears, then the Flag.</summary>
	static void Level2 () {
		LevelCommon();
		Ground(-5, 20);
		Ground(22, 50);
		// Fills the 2-unit gap between the grounds that end at 20 and start at 22.
		Box(Make("Water", 21, -1, null, "Water"), 2, 2, true);
		// Its top is at y -4, under everything from x -20 to 60.
		Box(Make("Bedrock", 20, -4.5f), 80, 1);
		GameObject hero = Hero();
		Body(hero, 1);
		Players runner = hero.AddComponent<Players>();
		runner.movementSpeed = 4;
		runner.groundCheck = GameObject.Find("GroundCheck").transform;
		Box(Make("Flag", 30, 1, null, "Flag"), 1, 2, true);
	}
}
