using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the host's own scenes and commands for the tests.</summary>
static class Game {
	static Game() { Scenes.Register(); }

	/// <summary>A fresh run: no prefs but those set, scene n loaded.</summary>
	public static void Open(int scene, Action prefs = null) {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		prefs?.Invoke();
		Engine.Load(scene);
	}

	public static void Level(int n) { Open(3, () => PlayerPrefs.SetInt("SelectedLevel", n)); }

	/// <summary>Host commands; returns what they printed.</summary>
	public static string Do(params string[] commands) {
		TextWriter was = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { foreach (string c in commands) Program.Run(c); } finally { Console.SetOut(was); }
		return output.ToString();
	}

	static IEnumerable<GameObject> Tree(GameObject g) {
		return new[] { g }.Concat(g.transform.Cast<Transform>().SelectMany(t => Tree(t.gameObject)));
	}

	/// <summary>An object of the loaded scene by name, shown or not.</summary>
	public static GameObject Obj(string name) { return Engine.Roots().SelectMany(Tree).FirstOrDefault(g => g.name == name); }
	public static T Get<T>(string name) where T : class { return Obj(name).GetComponent<T>(); }
	public static bool Shown(string name) { return Obj(name) is GameObject g && g.activeInHierarchy; }
	public static GameObject[] Enemies() { return GameObject.FindGameObjectsWithTag("Enemy"); }
	public static bool Played(string clip) { return Engine.Played.Any(c => c.name == clip); }
}
