// The game's four scenes, built in code in place of Unity's scene files: only the objects and values
// that the scripts look up, with blank placeholders for the art (clips, images).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>Registers the scenes in the build order that the scripts' LoadLevel calls fix, and the med kit resource.</summary>
	public static void Register() {
		Engine.AddScene(0, "Splash", Splash);
		Engine.AddScene(1, "Menu", Menu);
		Engine.AddScene(2, "LevelSelection", Selection);
		Engine.AddScene(3, "Gameplay", Gameplay);
		// The med kit is made before any scene is loaded and is taken out of the scene list at
		// once, so Load's unloading never destroys it and Resources.Load can hand it out in any
		// scene.
		Engine.AddResource("med_kit", Engine.MakePrefab(new GameObject("med_kit")));
	}

	/// <summary>
	/// The position is set after the parent, so x, y and z are local: Make("Head", zombie, 0, 1.7f,
	/// 0) sits 1.7 above the zombie's origin wherever the zombie stands.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged") {
		GameObject g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Deactivating during a scene build only clears the flag; Load's waking of the roots skips the
	/// object's scripts, which wake only when SetActive(true) is called later.
	/// </summary>
	static GameObject Hidden(GameObject g) { g.SetActive(false); return g; }

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// Each scene that plays sounds gets a SoundHandler whose listener is a child object with its
	/// own AudioSource; the clips are named but empty.
	/// </summary>
	static void Sounds(GameObject on) {
		SoundHandler sounds = on.AddComponent<SoundHandler>();
		sounds.listnerr = Make("Listener", on);
		sounds.listnerr.AddComponent<AudioSource>();
		sounds.buttonSound = Clip("button");
		sounds.enemyFireSound = Clip("enemy fire");
		sounds.enemyDeathSound = Clip("enemy death");
	}

	static void Splash() {
		GameObject splash = Make("Splash");
		Image filler = Make("Filler", splash).AddComponent<Image>();
		filler.fillAmount = 0;
		splash.AddComponent<SplashScript>().filler = filler;
	}

	static void Menu() {
		GameObject handler = Make("MenuHandler");
		MenuHandler menu = handler.AddComponent<MenuHandler>();
		Sounds(handler);
		menu.MainMenuPanel = Make("MainMenuPanel");
		menu.SoundOnBtn = Make("SoundOnBtn", menu.MainMenuPanel);
		menu.SoundOffBtn = Hidden(Make("SoundOffBtn", menu.MainMenuPanel));
		menu.MusicOnBtn = Make("MusicOnBtn", menu.MainMenuPanel);
		menu.MusicOffBtn = Hidden(Make("MusicOffBtn", menu.MainMenuPanel));
		menu.ExitDialogPanel = Hidden(Make("ExitDialogPanel"));
		menu.myAudioSource = Make("Music");
		menu.myAudioSource.AddComponent<AudioSource>();
		GameObject camera = Make("Main Camera", null, 0, 5, -10, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraSmoothiness>();
		GameObject person = Make("Person", null, 0, 0, 5);
		person.AddComponent<MenuPersonAI>().speed = 1;
		person.AddComponent<Animator>();
	}

	static void Selection() {
		GameObject handler = Make("LevelHandler");
		SelectionHandler selection = handler.AddComponent<SelectionHandler>();
		Sounds(handler);
		handler.AddComponent<AudioSource>();
		selection.levelsPanel = Make("LevelsPanel");
		Animation pages = selection.levelsPanel.AddComponent<Animation>();
		pages.AddClip(new AnimationClip(), "anim_p1");
		pages.AddClip(new AnimationClip(), "anim_leftp1");
		// Level n's button is named n and its lock is allLocks[n - 1]: button 1 pairs with
		// allLocks[0], and button 30 with allLocks[29].
		selection.allLocks = new GameObject[30];
		for (int n = 1; n <= 30; n++) {
			GameObject button = Make(n.ToString(), selection.levelsPanel);
			button.AddComponent<LevelbuttonClicks>();
			selection.allLocks[n - 1] = Make("Lock", button);
		}
		selection.rightArrowButton = Make("btnRight");
		selection.rightArrowButton.AddComponent<ArrowButtons>();
		selection.leftArrowButton = Hidden(Make("btnLeft"));
		selection.leftArrowButton.AddComponent<ArrowButtons>();
		GameObject loading = Hidden(Make("Loading"));
		selection.loadingSp = loading.AddComponent<Text>();
		selection.loadingSp.text = "Loading...";
	}

	/// <summary>The level scripts in level order, as ScriptEnabler names them.</summary>
	public static readonly string[] LevelScripts = Enumerable.Range(1, 30).Select(n =>
		"Level" + n + (n == 1 || n == 10 ? "Spawner" : n >= 7 && n <= 9 ? "" : "Controller")).ToArray();

	static GameObject Zombie() {
		// The zombie is built once as a prefab with the Enemy tag and handed to every level
		// script; its animation clips are registered under the names that the AI and status
		// scripts are given below.
		GameObject zombie = Make("Zombie", null, 0, 0, 0, "Enemy");
		zombie.AddComponent<NavMeshAgent>().speed = 1;
		Animation clips = zombie.AddComponent<Animation>();
		foreach (string clip in new[] { "walk", "run", "attack", "hit", "death" }) clips.AddClip(new AnimationClip(), clip);
		ZombieAIWithoutMecanimController ai = zombie.AddComponent<ZombieAIWithoutMecanimController>();
		ai.walkAnimationName = "walk";
		ai.runAnimationName = "run";
		ai.attackAnimationName = "attack";
		ai.miniMumattackDistance = 2;
		status_withOutMecanim status = zombie.AddComponent<status_withOutMecanim>();
		status.deathAnimationName = new[] { "death" };
		status.getHitAnimationName = new[] { "hit" };
		zombie.AddComponent<hitBodyWithoutMecanim>().HitSound = Clip("flesh hit");
		Collider body = zombie.AddComponent<Collider>();
		body.center = new Vector3(0, 1, 0);
		body.radius = 0.45f;
		// The head is a separate child with the Head tag and its own smaller collider 1.7 above
		// the feet, so a ray can strike it apart from the body collider centred at height 1.
		Make("Head", zombie, 0, 1.7f, 0, "Head").AddComponent<Collider>().radius = 0.25f;
		return Engine.MakePrefab(zombie);
	}

	static GameObject Panel(string name, params string[] buttons) {
		GameObject panel = Make(name);
		// Every button gets its own ButtonClicksForGamePlay, and the panel is returned hidden, so
		// none of its scripts wake until the panel is shown.
		foreach (string button in buttons) Make(button, panel).AddComponent<ButtonClicksForGamePlay>();
		return Hidden(panel);
	}

	static void Gameplay() {
		GameObject zombie = Zombie();
		GameObject handler = Make("LevelHandler");
		LevelHandler level = handler.AddComponent<LevelHandler>();
		handler.AddComponent<ScoreScript>();
		Sounds(handler);
		// ScriptEnabler receives the same names, in the same order, as the scripts added below.
		handler.AddComponent<ScriptEnabler>().classesName = LevelScripts;
		GameObject points = Make("LevelPoints");
		for (int n = 1; n <= 30; n++) {
			// The script type is looked up by name in the game's assembly: level 1 gives
			// Level1Spawner, level 2 Level2Controller, level 7 plain Level7 and level 10
			// Level10Spawner.
			MonoBehaviour script = (MonoBehaviour)handler.AddComponent(typeof(LevelHandler).Assembly.GetType(LevelScripts[n - 1]));
			// Levels are laid 20 units apart on x: level 3 starts at x = 40, and its five spawn
			// points sit at z = 10, 14, 18, 22 and 26.
			float x = 20 * (n - 1);
			Set(script, "newPosition", Make("Level" + n + " start", points, x));
			Set(script, "allEnemiesPositions", Enumerable.Range(0, 5).Select(i => Make("Level" + n + " spawn" + (i + 1), points, x, 0, 10 + 4 * i)).ToArray());
			Set(script, "myEnemy", zombie);
			// Both enemy fields are tried because Set skips any field that a script lacks, so each
			// script gets whichever of the two it declares.
			Set(script, "myEnem22", zombie);
			// The scripts are added during the build and woken after it: a disabled one gets Awake
			// but no OnEnable, Start or Update until it is enabled.
			script.enabled = false;
		}
		// Deactivating the holder after all points are made keeps GameObject.Find from finding the
		// points; the scripts reach them only through the references set above.
		points.SetActive(false);

		GameObject player = Make("Player", null, 0, 0, 0, "Player");
		PlayerHealth health = player.AddComponent<PlayerHealth>();
		GunHanddle guns = player.AddComponent<GunHanddle>();
		FPSController fps = player.AddComponent<FPSController>();
		player.AddComponent<FPSInputController>();
		Collider collider = player.AddComponent<Collider>();
		collider.center = new Vector3(0, 1, 0);
		collider.radius = 1;
		// The camera is a child at eye height 1.6, so it moves and turns with the player.
		GameObject camera = Make("Main Camera", player, 0, 1.6f, 0, "MainCamera");
		camera.AddComponent<Camera>();
		fps.FPSCamera = camera;
		level.Player = player;
		level.fpsMain = camera;
		level.gunView = Make("gunView", camera);
		// The M24 is listed first and shown, and the shotgun second and hidden; GunHanddle shoots
		// with whichever is active, and switching moves to the next one in this order, wrapping
		// round.
		level.myGUn = Make("M24", level.gunView, 0, 0, 0, "myGuns");
		level.myGUn.AddComponent<Gun>();
		GameObject shotgun = Hidden(Make("Shotgun", level.gunView, 0, 0, 0, "myGuns"));
		Gun second = shotgun.AddComponent<Gun>();
		second.Damage = 50;
		second.FireInterval = 0.6f;
		level.myAllWeapons = guns.Guns = new[] { level.myGUn, shotgun };

		level.HudPanel = Make("HudPanel");
		foreach (string button in new[] { "btnPause", "btnFire", "btnSwitchGun" }) Make(button, level.HudPanel).AddComponent<ButtonClicksForGamePlay>();
		Make("btnJump", level.HudPanel).AddComponent<JumpScript>().Player = player;
		GameObject crosshair = Make("Crosshair", level.HudPanel);
		crosshair.AddComponent<ColliderDetection>().whiteCrossHair = crosshair.AddComponent<Image>();
		health.healthBar = Make("HealthBar", level.HudPanel);
		health.healthBar.AddComponent<Image>();
		health.healthLabel = Make("HealthLabel", level.HudPanel).AddComponent<Text>();
		level.myScoreLabel = Make("Score", level.HudPanel).AddComponent<Text>();
		GameObject headShot = Make("HeadShot", level.HudPanel);
		level.HeadShotLabel = headShot.AddComponent<Text>();
		headShot.AddComponent<FadoutTexttScript>();
		// HeadShot and RedBlood are hidden only after their components are added; since the scene
		// is still being built, none of those scripts wake until the objects are shown.
		Hidden(headShot);
		level.redBloodSp = Make("RedBlood", level.HudPanel);
		level.redBloodSp.AddComponent<Image>().color = Color.red;
		level.redBloodSp.AddComponent<FadoutScript>().myTexture = level.redBloodSp;
		Hidden(level.redBloodSp);

		level.PausePanel = Panel("PausePanel", "btnResume", "btnReplay", "btnHome");
		level.MissionCompletePanel = Panel("MissionCompletePanel", "btnNext", "btnHome", "btnMore");
		level.FailedPanel = Panel("FailedPanel", "btnRetry", "btnHome");
	}

	/// <summary>Sets a level script's field as the inspector would, where the script has it.</summary>
	static void Set(MonoBehaviour script, string field, object value) {
		var f = script.GetType().GetField(field);
		// An array field given one object gets it wrapped: if a script declares myEnemy as
		// GameObject[], it receives a one-element array that holds the zombie.
		if (f != null) f.SetValue(script, f.FieldType == typeof(GameObject[]) && value is GameObject g ? new[] { g } : value);
	}
}
