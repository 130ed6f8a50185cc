/*
 * Xunit tests drive scenes through the static helpers of Game. Every test opens a level or the
 * menu, feeds scripted commands to Do (sends, waits and mouse moves), and then checks PlayerPrefs,
 * component state, positions or enemy counts. The progress keys "ClearedLevels" and
 * "SelectedLevel" carry the player's progress between levels.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests {
	[Fact]
	public void ClearingLevel1ThenNextPlaysLevel2() {
		Level(1);
		// Holding Shoot for 15 seconds must clear level 1 and produce the win text.
		Assert.Contains("You Win", Do("send LevelHandler Shoot true", "wait 15"));
		Assert.Equal(1, PlayerPrefs.GetInt("ClearedLevels", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedLevel", 0));
		// The Next button must load level 2, with its controller enabled and the player placed at
		// x = 20.
		Do("send btnNext OnClick", "wait 1.5");
		Assert.True(Get<Level2Controller>("LevelHandler").enabled);
		Assert.Equal(20, Obj("Player").transform.position.x);
	}

	[Fact]
	public void ReplayingAnEarlierLevelLeavesClearedLevelsWhereItWas() {
		// The setup lambda presets progress before the scene opens. Cleared progress at 25 is
		// above selection 19, so winning must change neither key.
		Open(3, () => { PlayerPrefs.SetInt("SelectedLevel", 19); PlayerPrefs.SetInt("ClearedLevels", 25); });
		Assert.Contains("You Win", Do("wait 5.5"));
		Assert.Equal(25, PlayerPrefs.GetInt("ClearedLevels", 0));
		Assert.Equal(19, PlayerPrefs.GetInt("SelectedLevel", 0));
	}

	[Fact]
	public void ABodyShotKillsWithoutScoreOrLabel() {
		Level(1);
		Do("wait 0.1");
		// The target is the zombie with the lowest z.
		GameObject zombie = Enemies().OrderBy(e => e.transform.position.z).First();
		// The pointer drops from y 240 to 190 and is released, setting the aim for a body shot
		// rather than a head shot.
		Do("mouse 400 240 0", "wait 0.1", "mouse 400 190 0", "wait 0.1", "mouse 400 190");
		Do("send LevelHandler Shoot true", "wait 0.8", "send LevelHandler Shoot false");
		// A killed zombie loses its tag even though no score or HeadShot label appears.
		Assert.Equal("Untagged", zombie.tag);
		Assert.Equal(0, Get<ScoreScript>("LevelHandler").myScore);
		Assert.False(Shown("HeadShot"));
	}

	[Fact]
	public void ADeadZombieNeitherBitesNorCounts() {
		Level(1);
		Do("wait 5");
		PlayerHealth health = Get<PlayerHealth>("Player");
		Assert.True(health.healthValue < 1);
		// Every enemy is sent Dead, and health must then hold still for 1.5 seconds.
		foreach (GameObject zombie in Enemies()) zombie.SendMessage("Dead", 0);
		Assert.Empty(Enemies());
		float left = health.healthValue;
		Do("wait 1.5");
		Assert.Equal(left, health.healthValue);
	}

	[Theory]
	[InlineData(3, 8)]
	[InlineData(9, 9)]
	[InlineData(10, 9)]
	public void WavesStopAfterTheirCount(int level, int total) {
		Level(level);
		int seen = 0;
		for (int i = 0; i < 12; i++) {
			// Each counted zombie is untagged, so it is not counted again on the next pass. The 12
			// passes cover the waves: level 3 stops at 8, and levels 9 and 10 stop at 9.
			foreach (GameObject zombie in Enemies()) { zombie.tag = "Untagged"; seen++; }
			Do("wait 1");
		}
		Assert.Equal(total, seen);
	}

	[Theory]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(6)]
	[InlineData(7)]
	[InlineData(9)]
	[InlineData(12)]
	public void TheLastEnemyKindSpawnsToo(int level) {
		GameObject crawler = Engine.MakePrefab(new GameObject("Crawler"));
		int crawlers = 0;
		for (int i = 0; i < 12; i++) {
			Level(level);
			Component script = Obj("LevelHandler").GetComponent(Scenes.LevelScripts[level - 1]);
			var kinds = script.GetType().GetField("myEnemy");
			// The first enemy kind is kept and the last is swapped for the Crawler prefab.
			// Crawlers are summed over 12 openings, so one appearance passes.
			kinds.SetValue(script, new[] { ((GameObject[])kinds.GetValue(script))[0], crawler });
			Do("wait 0.1");
			crawlers += Engine.Roots().Count(g => g.name == "Crawler");
		}
		Assert.True(crawlers > 0);
	}

	[Fact]
	public void RightDragPansTheMenuCamera() {
		Open(1);
		// Dragging the right button (button 1) from y 240 to 400 must raise the camera above 5.5.
		Do("mouse 400 240 1", "wait 0.1", "mouse 400 400 1", "wait 0.5", "mouse 400 400");
		Assert.True(Obj("Main Camera").transform.position.y > 5.5f);
	}

	[Fact]
	public void PagesStillTurnAfterReturningToTheSelection() {
		Open(2);
		Do("send btnRight OnClick", "send LevelHandler Next", "send LevelHandler Back", "wait 0.1", "send MenuHandler Play", "wait 0.1");
		Do("send LevelHandler Next");
		Assert.True(Shown("btnLeft") && Get<Animation>("LevelsPanel").IsPlaying("anim_p1"));
		Do("send LevelHandler Previous", "send btnRight OnClick");
		Assert.True(Shown("btnLeft") && Get<Animation>("LevelsPanel").IsPlaying("anim_p1"));
	}
}
