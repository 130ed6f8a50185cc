// The console host: loads scene 0 and reads commands from standard input until quit, the game's own
// Application.Quit, or the end of input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	const string Usage = "commands: send OBJECT MESSAGE [ARG] | key NAME | mouse X Y [BUTTON...] | wait SECONDS | look | quit";

	/// <summary>
	/// Scenes must be registered before Load(0) looks scene 0 up. The loop tests QuitRequested
	/// before it reads, so a Quit made by the game during one command ends the run without waiting
	/// for another line.
	/// </summary>
	public static void Main() {
		Scenes.Register();
		Engine.Load(0);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && Run(line)) { }
	}

	/// <summary>Carries out one command; false on quit.</summary>
	public static bool Run(string line) {
		// Splitting with RemoveEmptyEntries turns a blank line into an empty array, so
		// FirstOrDefault gives null and the command does nothing.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (w.FirstOrDefault()) {
				case null: break;
				case "quit": return false;
				// Frames runs one 0.02-second step per frame, so wait 1 runs 50 frames.
				case "wait": Engine.Frames(Number(w[1])); break;
				case "key": Engine.PressKey(Enum.Parse<KeyCode>(w[1], true)); break;
				// The words after X and Y are the numbers of the held buttons: mouse 100 200 0
				// holds the left button, and a bare mouse 100 200 releases all three.
				case "mouse": Engine.SetMouse(Number(w[1]), Number(w[2]), w.Skip(3).Select(int.Parse).ToArray()); break;
				case "look": Look(); break;
				case "send":
					GameObject target = GameObject.Find(w[1]);
					if (target == null) { Console.WriteLine("no active object " + w[1]); break; }
					object arg = w.Length > 3 ? Arg(w[3]) : null;
					Engine.Frame(() => target.SendMessage(w[2], arg));
					break;
				default: Console.WriteLine(Usage); break;
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException) {
			Console.WriteLine(Usage);
		}
		return true;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>The active object of that name, else a bool, else a number.</summary>
	static object Arg(string s) {
		GameObject g = GameObject.Find(s);
		if (g != null) return g;
		if (bool.TryParse(s, out bool b)) return b;
		// A word with a dot is read as a float (0.5), any other as an int (3); a word that is
		// neither throws FormatException, which Run turns into the usage line.
		return s.Contains('.') ? Number(s) : int.Parse(s);
	}

	static void Look() {
		Console.WriteLine("scene " + Application.loadedLevel + " " + Application.loadedLevelName + ", time " + Time.time.ToString("0.00") +
			", timeScale " + Time.timeScale + ", AudioListener.volume " + AudioListener.volume);
		foreach (GameObject root in Engine.Roots()) Look(root, "  ");
	}

	static void Look(GameObject g, string indent) {
		if (!g.activeSelf) return;
		string line = indent + g.name + (g.tag != "Untagged" ? " [" + g.tag + "]" : "") + " at " + g.transform.position;
		if (g.GetComponent<Text>() is Text t) line += ", text \"" + t.text + "\" " + t.color;
		if (g.GetComponent<Image>() is Image i) line += ", fill " + i.fillAmount.ToString("0.00") + " " + i.color;
		if (g.GetComponent<AudioSource>() is AudioSource a) line += ", volume " + a.volume;
		Console.WriteLine(line);
		foreach (Transform child in g.transform) Look(child.gameObject, indent + "  ");
	}
}
