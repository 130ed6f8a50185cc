/*
 * Builds a bare LevelHandler by hand with SelectedLevel 2. It checks that ScriptEnabler starts the
 * disabled Level2Controller, which moves the player to newPosition and spawns a first wave of two
 * zombies.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScriptEnablerTests {
	[Fact]
	public void ScriptEnablerStartsLevel2WhichPlacesThePlayerAndSpawnsItsWave() {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("SelectedLevel", 2);
		GameObject zombie = Engine.MakePrefab(new GameObject("Zombie") { tag = "Enemy" });
		GameObject handler = new GameObject("LevelHandler");
		LevelHandler level = handler.AddComponent<LevelHandler>();
		level.Player = new GameObject("Player");
		handler.AddComponent<ScriptEnabler>().classesName = new[] { "Level1Spawner", "Level2Controller" };
		Level2Controller script = handler.AddComponent<Level2Controller>();
		script.enabled = false;
		script.newPosition = new GameObject("start");
		script.newPosition.transform.position = new Vector3(5, 0, 3);
		script.allEnemiesPositions = Enumerable.Range(0, 4).Select(i => new GameObject("point" + i)).ToArray();
		script.myEnemy = script.myEnem22 = zombie;
		Engine.Frames(0.1f);
		Assert.Equal(new Vector3(5, 0, 3), level.Player.transform.position);
		Assert.Equal(2, Game.Enemies().Length);
		// After one zombie is destroyed, 2.5 seconds must leave three alive.
		Object.Destroy(Game.Enemies()[0]);
		Engine.Frames(2.5f);
		Assert.Equal(3, Game.Enemies().Length);
	}
}
