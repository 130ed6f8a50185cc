/*
 * Checks the game's features end to end by resetting the engine and PlayerPrefs and loading a
 * scene through Open or Level: 0 fills the loading bar, 1 is the menu, 2 the level selection and 3
 * the gameplay. Each test then drives the scene with host commands through Do, which sends
 * messages, gives key and mouse input and advances time by waits. It asserts on scene objects,
 * components, stored prefs, the loaded level, the time scale and the text the host printed; static
 * state such as AudioListener.volume and Time.timeScale is shared, so the tests run one at a time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>One test a job of shared/JOBS.md, through the host's scenes.</summary>
public class JobTests {
	[Fact]
	public void SplashFillerFollowsTheLoadThenTheMenuLoads() {
		Open(0);
		Engine.Frames(0.04f);
		// Part-way means the load is still running at 0.04 s; by 0.14 s in all the menu, scene 1,
		// must have replaced the splash.
		Assert.InRange(Get<Image>("Filler").fillAmount, 0.1f, 0.9f);
		Engine.Frames(0.1f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MenuRestoresStoredSettings() {
		// Stored zeros must show both off buttons and mute both the listener and the Music source,
		// and the menu must leave WinningMassage stored as an empty string, not remove it, or the
		// default "unset" would come back.
		Open(1, () => { PlayerPrefs.SetFloat("SoundValue", 0); PlayerPrefs.SetFloat("MusicValue", 0); PlayerPrefs.SetString("WinningMassage", "won"); });
		Assert.True(Shown("SoundOffBtn") && !Shown("SoundOnBtn") && Shown("MusicOffBtn") && !Shown("MusicOnBtn"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, Get<AudioSource>("Music").volume);
		Assert.Equal("", PlayerPrefs.GetString("WinningMassage", "unset"));
	}

	[Fact]
	public void SoundOnAndOff() {
		Open(1);
		// Sending SoundOn mutes: the defaults passed to GetFloat (1 here, 0 below) are the
		// opposite of the expected values, so the checks only pass when the handler really stored
		// the key.
		Do("send MenuHandler SoundOn");
		Assert.True(Shown("SoundOffBtn") && !Shown("SoundOnBtn"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetFloat("SoundValue", 1));
		Do("send MenuHandler SoundOff");
		Assert.True(Shown("SoundOnBtn") && Played("button"));
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1, PlayerPrefs.GetFloat("SoundValue", 0));
	}

	[Fact]
	public void MusicOffIsHonouredByTheLevelSelection() {
		Open(1);
		Do("send MenuHandler MusicOn");
		Assert.True(Shown("MusicOffBtn") && !Shown("MusicOnBtn"));
		Assert.Equal(0, Get<AudioSource>("Music").volume);
		Assert.Equal(0, PlayerPrefs.GetFloat("MusicValue", 1));
		// The wait lets the selection scene come up; its LevelHandler music source must take the 0
		// that the menu stored.
		Do("send MenuHandler Play", "wait 0.1");
		Assert.Equal(0, Get<AudioSource>("LevelHandler").volume);
		Do("send LevelHandler Back", "wait 0.1", "send MenuHandler MusicOff");
		Assert.Equal(1, Get<AudioSource>("Music").volume);
		Assert.Equal(1, PlayerPrefs.GetFloat("MusicValue", 0));
	}

	[Fact]
	public void PlayOpensTheLevelSelection() {
		Open(1);
		Do("send MenuHandler Play", "wait 0.1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Played("button"));
	}

	[Fact]
	public void MoreOpensTheStore() {
		Open(1);
		// The host prints OpenURL calls, so the store link is checked in the captured output, once
		// from the menu and once from the complete panel of level 19, forced on here.
		Assert.Contains("OpenURL: https://play.google.com/store", Do("send MenuHandler More"));
		Level(19);
		Obj("MissionCompletePanel").SetActive(true);
		Assert.Contains("OpenURL: https://play.google.com/store", Do("wait 0.1", "send btnMore OnClick"));
	}

	[Fact]
	public void ExitDialogWithAdsRestartAndQuit() {
		Open(1);
		// Do returns what the host printed, so the ad is seen as its printed line; Escape reopens
		// the dialog with the other ad kind.
		Assert.Contains("AdMob interstitial shown", Do("send MenuHandler Exit"));
		Assert.True(Shown("ExitDialogPanel") && !Shown("MainMenuPanel"));
		Do("send MenuHandler RestartApp");
		Assert.True(!Shown("ExitDialogPanel") && Shown("MainMenuPanel"));
		Assert.Contains("Unity ad shown", Do("key Escape", "wait 0.1"));
		Assert.True(Shown("ExitDialogPanel"));
		Do("send MenuHandler QuitM");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void MenuPersonWalksAwayAndTheCameraDriftsAndOrbits() {
		Open(1);
		Do("wait 1");
		// After 1 s the menu person must stand near z = 6 while the camera has drifted to negative
		// x.
		Assert.InRange(Obj("Person").transform.position.z, 5.9f, 6.1f);
		Transform camera = Obj("Main Camera").transform;
		Assert.True(camera.position.x < 0);
		// Drags from the screen centre, 400, 240 of the 800 by 480 screen: the rightward one with
		// 0 as third argument must turn the camera toward +x, and the upward one with 2 must move
		// it over 0.5 from (x, 5, -10).
		Do("mouse 400 240 0", "wait 0.1", "mouse 600 240 0", "wait 0.5", "mouse 600 240");
		Assert.True(camera.forward.x > 0.01f);
		Do("mouse 400 240 2", "wait 0.1", "mouse 400 400 2", "wait 0.5", "mouse 400 400");
		Assert.True(Vector3.Distance(camera.position, new Vector3(camera.position.x, 5, -10)) > 0.5f);
		// With the earlier 1.2 s of waits this reaches 25 s in all; by 26 s the person is
		// destroyed and the camera's x still grows.
		Do("wait 22.7");
		float x = camera.position.x;
		Do("wait 1");
		Assert.Null(Obj("Person"));
		Assert.True(camera.position.x > x);
	}

	[Fact]
	public void SelectionHidesTheLocksOfClearedLevels() {
		Open(2, () => PlayerPrefs.SetInt("ClearedLevels", 3));
		Do("wait 0.1");
		// With 3 levels cleared, locks 0 to 3 are hidden, that is cleared + 1 = 4 open levels, and
		// lock 4 still shows.
		Assert.Equal(4, Get<SelectionHandler>("LevelHandler").allLocks.Count(l => !l.activeSelf));
		Assert.True(Shown("4") && !Get<SelectionHandler>("LevelHandler").allLocks[3].activeSelf && Get<SelectionHandler>("LevelHandler").allLocks[4].activeSelf);
		Assert.Equal(1, Get<AudioSource>("LevelHandler").volume);
		Open(2, () => { PlayerPrefs.SetInt("ClearedLevels", 30); PlayerPrefs.SetFloat("MusicValue", 0); });
		Do("wait 0.1");
		Assert.True(Get<SelectionHandler>("LevelHandler").allLocks.All(l => !l.activeSelf) && Get<AudioSource>("LevelHandler").volume == 0);
	}

	[Fact]
	public void ArrowsAndHandlerTurnThePages() {
		Open(2);
		Do("send btnRight OnClick", "wait 0.1");
		Assert.True(Shown("btnLeft") && !Shown("btnRight"));
		Assert.True(Get<Animation>("LevelsPanel").IsPlaying("anim_p1"));
		Do("send btnLeft OnClick");
		Assert.True(Shown("btnRight") && !Shown("btnLeft"));
		Assert.True(Get<Animation>("LevelsPanel").IsPlaying("anim_leftp1"));
		Do("send LevelHandler Next");
		Assert.True(Shown("btnLeft") && Get<Animation>("LevelsPanel").IsPlaying("anim_p1"));
		Do("send LevelHandler Previous");
		Assert.True(Shown("btnRight") && Get<Animation>("LevelsPanel").IsPlaying("anim_leftp1"));
	}

	[Fact]
	public void AnUnlockedLevelLoadsTheGameplayAndALockedOneDoesNothing() {
		Open(2);
		// With no prefs only level 1 is open, so clicking 2 prints nothing, keeps scene 2 and
		// stores no SelectedLevel.
		Assert.Equal("", Do("send 2 OnClick 2", "wait 0.1"));
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedLevel", 0));
		Assert.Contains("AdMob interstitial shown", Do("send 1 OnClick 1"));
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedLevel", 0));
	}

	[Fact]
	public void BackReturnsToTheMenu() {
		Open(2);
		Assert.Contains("AdMob interstitial shown", Do("send LevelHandler Back"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void EachLevelRunsItsOwnScriptAlone() {
		for (int n = 1; n <= 30; n++) {
			Level(n);
			Do("wait 0.1");
			GameObject handler = Obj("LevelHandler");
			// Only the nth script of Scenes.LevelScripts may be enabled; for n = 5 the player must
			// stand at x = 20 * 4 = 80, and levels past 18 put the player at 0 with no enemies.
			for (int k = 1; k <= 30; k++) Assert.Equal(k == n, ((Behaviour)handler.GetComponent(Scenes.LevelScripts[k - 1])).enabled);
			Assert.Equal(n <= 18 ? 20 * (n - 1) : 0, Obj("Player").transform.position.x);
			Assert.Equal(n <= 18, Enemies().Length > 0);
		}
	}

	[Fact]
	public void ZombiesWalkRunAndBite() {
		Level(1);
		Do("wait 0.1");
		GameObject zombie = Enemies()[0];
		// At 1.3 s the zombie must run; by 5.3 s it must bite from within 2 units, lowering the
		// health from its full 1.
		Do("wait 1.2");
		Assert.True(zombie.animation.IsPlaying("run"));
		Do("wait 4");
		Assert.True(zombie.animation.IsPlaying("attack"));
		Assert.True(zombie.GetComponent<NavMeshAgent>().remainingDistance <= 2);
		Assert.True(Get<PlayerHealth>("Player").healthValue < 1);
		Assert.True(Get<Image>("HealthBar").fillAmount < 1);
	}

	[Fact]
	public void AnimatorZombieGoesForTheCameraAndBites() {
		Level(19);
		GameObject zombie = new GameObject("Walker") { tag = "Enemy" };
		// Level 19 puts the player at x = 0, so at speed 1 the walker covers the 8 units well
		// inside the 9 s wait.
		zombie.transform.position = new Vector3(0, 0, 8);
		zombie.AddComponent<NavMeshAgent>().speed = 1;
		zombie.AddComponent<Animator>();
		zombie.AddComponent<ZombieAI>();
		Do("wait 9");
		Assert.True(zombie.GetComponent<Animator>().GetBool("isAttack"));
		Assert.True(Get<PlayerHealth>("Player").healthValue < 1);
	}

	[Fact]
	public void FireAndSwitchGun() {
		Level(1);
		Do("wait 0.1");
		status_withOutMecanim nearest = Enemies().OrderBy(e => e.transform.position.z).First().GetComponent<status_withOutMecanim>();
		Do("send btnFire OnClick");
		// One shot takes the nearest zombie from its start to 75 and a second to 50, so each shot
		// costs 25.
		Assert.Equal(75, nearest.hp);
		GameObject tap = new GameObject("btnFire");
		tap.AddComponent<ButtonClicks>();
		Do("wait 0.2");
		// A new object named btnFire fires on OnClick after a 0.2 s wait; renamed to btnSwitchGun
		// below, the same ButtonClicks switches guns, so its action follows the object's name.
		tap.SendMessage("OnClick");
		Assert.Equal(50, nearest.hp);
		Do("send LevelHandler Shoot true", "wait 0.2", "send LevelHandler Shoot false");
		Assert.True(nearest.hp < 50);
		Do("send btnSwitchGun OnClick");
		Assert.True(Shown("Shotgun") && !Shown("M24"));
		Do("send LevelHandler GunSwtich");
		Assert.True(Shown("M24") && !Shown("Shotgun"));
		tap.name = "btnSwitchGun";
		tap.SendMessage("OnClick");
		Assert.True(Shown("Shotgun"));
	}

	[Fact]
	public void HeadShotKillsScoreAndTheBodyGoes() {
		Level(1);
		Do("wait 0.1");
		GameObject zombie = Enemies().OrderBy(e => e.transform.position.z).First();
		// Holding fire for 0.8 s kills the nearest zombie with a headshot: untagged, death
		// animation, score 10 and the headshot text.
		Do("send LevelHandler Shoot true", "wait 0.8", "send LevelHandler Shoot false");
		Assert.Equal("Untagged", zombie.tag);
		Assert.True(zombie.animation.IsPlaying("death"));
		Assert.Equal(10, Get<ScoreScript>("LevelHandler").myScore);
		Assert.True(Shown("HeadShot"));
		Assert.Equal("+10 Headshot", Get<Text>("HeadShot").text);
		Vector3 at = zombie.transform.position;
		Do("wait 1");
		// The dead body must stay put for a second and be destroyed by 4 s after the kill;
		// Assert.False relies on a destroyed object testing false.
		Assert.Equal(at, zombie.transform.position);
		Do("wait 3");
		Assert.False(zombie);
	}

	[Fact]
	public void TerrorHitPlaysItsAudioAndPushesTheBody() {
		Level(19);
		GameObject terror = new GameObject("Terror");
		// The target stands in front of the player at z = 5 with gravity off, so a larger z
		// afterwards can only come from the hit's push.
		terror.transform.position = new Vector3(0, 1.6f, 5);
		terror.AddComponent<Collider>();
		terror.AddComponent<Status_TerrorL2>();
		terror.AddComponent<Rigidbody>().useGravity = false;
		terror.AddComponent<HitBody_TerrorL2>().HitSound = new AudioClip { name = "terror hit" };
		Assert.Contains("sds", Do("send btnFire OnClick", "wait 0.1"));
		Assert.True(Played("terror hit"));
		Assert.True(terror.transform.position.z > 5);
	}

	[Fact]
	public void MedKitDropsAtAZombieNowAndThen() {
		Level(1);
		Do("wait 0.1");
		GameObject zombie = Enemies()[0];
		// The kit drop is random: 100 calls must give between 1 and 50 kits at the zombie's
		// position, and none more once no object is tagged Enemy.
		for (int i = 0; i < 100; i++) zombie.SendMessage("MedicalKitGenerator");
		GameObject[] kits = Engine.Roots().Where(g => g.name == "med_kit").ToArray();
		Assert.InRange(kits.Length, 1, 50);
		Assert.Equal(zombie.transform.position, kits[0].transform.position);
		foreach (GameObject e in Enemies()) e.tag = "Untagged";
		for (int i = 0; i < 100; i++) zombie.SendMessage("MedicalKitGenerator");
		Assert.Equal(kits.Length, Engine.Roots().Count(g => g.name == "med_kit"));
	}

	[Fact]
	public void CrosshairIsRedOnANearEnemyOnly() {
		Level(1);
		Do("wait 0.1");
		Assert.Equal(Color.red, Get<Image>("Crosshair").color);
		// At the start an enemy lies under the crosshair, so it is red; turning 180 degrees away
		// makes it white.
		Get<FPSController>("Player").Aim(new Vector2(180, 0));
		Do("wait 0.1");
		Assert.Equal(Color.white, Get<Image>("Crosshair").color);
	}

	[Fact]
	public void HealthFallsAndAtZeroTheMissionFailsInSilence() {
		Level(1);
		Do("send Player DecreasePlayerHealth 0.25");
		Assert.Equal(0.75f, Get<Image>("HealthBar").fillAmount, 3);
		Assert.True(Shown("RedBlood"));
		// 0.75 - 0.8 takes health below zero, which must mute the listener and fail the mission;
		// one of the two ads prints within 5.5 s before the failed panel.
		Do("send Player DecreasePlayerHealth 0.8");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Get<ScoreScript>("LevelHandler").isMissionFailed);
		Assert.Matches("AdMob interstitial shown|Unity ad shown", Do("wait 5.5"));
		Assert.True(Shown("FailedPanel") && !Shown("HudPanel"));
		Do("send btnRetry OnClick");
		Assert.True(Application.loadedLevel == 3 && !Shown("FailedPanel") && Shown("HudPanel"));
	}

	[Fact]
	public void WinUnlocksTheNextLevelAndShowsTheCompletePanel() {
		Open(3, () => { PlayerPrefs.SetInt("SelectedLevel", 19); PlayerPrefs.SetInt("MyTotalScore", 40); });
		Do("wait 1.1");
		Assert.Equal("40", Get<Text>("Score").text);
		// After 1.1 s the Score text shows the stored 40; the stored total then follows myScore,
		// 50, not 40 + 50.
		Get<ScoreScript>("LevelHandler").myScore = 50;
		Do("wait 1");
		Assert.Equal(50, PlayerPrefs.GetInt("MyTotalScore", 0));
		Get<Gun>("M24").Zooming = true;
		// Winning must print You Win, hide the HUD, end zooming and store 19 as cleared; the ad
		// and complete panel follow within 1.5 s.
		Assert.Contains("You Win", Do("wait 3"));
		Assert.True(!Shown("HudPanel") && !Get<Gun>("M24").Zooming);
		Assert.Equal(19, PlayerPrefs.GetInt("ClearedLevels", 0));
		Assert.Matches("AdMob interstitial shown|Unity ad shown", Do("wait 1.5"));
		Assert.True(Shown("MissionCompletePanel"));
		Do("send btnHome OnClick");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void HudButtonsPauseResumeReplayAndHome() {
		Level(19);
		Do("send btnPause OnClick");
		// The pause button stops time at once, hides the HUD and disables the player's input.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("PausePanel") && !Shown("HudPanel") && !Get<FPSInputController>("Player").enabled);
		Do("wait 0.1", "send btnResume OnClick");
		Assert.Equal(1, Time.timeScale);
		Assert.True(!Shown("PausePanel") && Shown("HudPanel") && Shown("M24"));
		// Resuming 0.5 s after a LevelHandler Pause must cancel its delayed stop, so time still
		// runs a second later.
		Do("send LevelHandler Pause", "wait 0.5", "send LevelHandler Resume", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Do("send LevelHandler Pause");
		// A LevelHandler Pause shows the panel at once but stops time only within the next 1.1 s.
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("PausePanel"));
		Do("wait 1.1");
		Assert.Equal(0, Time.timeScale);
		Do("send LevelHandler Resume", "send LevelHandler Replay");
		Assert.Equal(19, PlayerPrefs.GetInt("SelectedLevel", 0));
		Assert.Equal(3, Application.loadedLevel);
		Do("send LevelHandler Next", "wait 0.1");
		Assert.Equal(20, PlayerPrefs.GetInt("SelectedLevel", 0));
		Do("send btnPause OnClick", "wait 0.1", "send btnReplay OnClick", "wait 0.1");
		Assert.True(Shown("HudPanel") && Time.timeScale == 1);
		Do("send LevelHandler Pause", "wait 1.1", "send LevelHandler Home");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void JumpLiftsThePlayerWhileHeld() {
		Level(19);
		Do("send btnJump OnPress true", "wait 0.2");
		Assert.True(Obj("Player").transform.position.y > 0.5f);
		Do("send btnJump OnPress false", "wait 2");
		// Released, the player falls back to exactly y = 0 within 2 s.
		Assert.Equal(0, Obj("Player").transform.position.y);
	}

	[Fact]
	public void FadesHideAndCleanUp() {
		Level(19);
		Obj("RedBlood").SetActive(true);
		Obj("HeadShot").SetActive(true);
		Do("wait 1.5");
		// At 1.5 s both fades are part-way; by 2.1 s both objects are hidden, and showing RedBlood
		// again resets its alpha to 1.
		Assert.InRange(Get<Image>("RedBlood").color.a, 0.1f, 0.9f);
		Assert.InRange(Get<Text>("HeadShot").color.a, 0.1f, 0.9f);
		Do("wait 0.6");
		Assert.True(!Shown("RedBlood") && !Shown("HeadShot"));
		Obj("RedBlood").SetActive(true);
		Assert.Equal(1, Get<Image>("RedBlood").color.a);
		GameObject blood = new GameObject("Blood");
		blood.AddComponent<Blood>();
		GameObject shell = new GameObject("Shell");
		shell.AddComponent<AutoDestroy>();
		Do("send Blood DisAbleMySelf", "wait 1.9");
		Assert.False(blood.activeSelf);
		// The shell must outlive 1.9 s yet be destroyed by 2.1 s, while the blood is disabled
		// within 1.9 s.
		Assert.True(shell);
		Do("wait 0.2");
		Assert.False(shell);
	}

	[Fact]
	public void EnemySightSeesThePlayerInFront() {
		Level(19);
		GameObject eye = new GameObject("Eye");
		eye.transform.position = new Vector3(0, 1, 10);
		eye.transform.LookAt(new Vector3(0, 1, 0));
		eye.AddComponent<EnemySight>().player = Obj("Player");
		string seen = Do("wait 0.04");
		// One 0.04 s frame is enough for the eye, 10 units in front of the player at the origin
		// and facing it, to print the player's name and that it is in front.
		Assert.Contains("Player", seen);
		Assert.Contains("its in front", seen);
		eye.transform.LookAt(new Vector3(0, 1, 20));
		Assert.DoesNotContain("its in front", Do("wait 0.04"));
	}

	[Fact]
	public void SoundHandlerPlaysItsClips() {
		Level(19);
		Do("send LevelHandler PlayEnemyFireSound", "send LevelHandler PlayEnemyDeathSound");
		Assert.True(Played("enemy fire") && Played("enemy death") && !Played("button"));
		Do("send LevelHandler PlayHelpSound");
		// PlayHelpSound plays the clip named button, which the two enemy sounds must not have
		// played.
		Assert.True(Played("button"));
	}
}
