using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the scenes, starts from index 0, and reads one command a line
/// from standard input (# starts a comment):
///   frames N [KEY ...]     runs N frames holding the keys (KeyCode names), down on the first
///   click OBJECT METHOD    a tap on a button: sends METHOD to the object, then runs one frame
///   load SCENE             loads a scene by name (the level manager's own buttons)
/// After each command it prints the scene's name, the labels under "UI Root" as name=text, and
/// the other active objects there.
/// </summary>
public static class Program {

	public static void Main () {
		Scenes.Register();
		Engine.Load(0);
		Show();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + string.Join(" ", words));
			if (Run(words)) {
				Show();
			} else {
				Console.WriteLine("? " + string.Join(" ", words) + ": unknown command or object, skipped");
			}
		}
	}

	static bool Run (string[] words) {
		if (words[0] == "frames" && words.Length > 1 && int.TryParse(words[1], out int count)) {
			KeyCode[] keys = new KeyCode[words.Length - 2];
			for (int i = 0; i < keys.Length; i++)
				if (!Enum.TryParse(words[i + 2], true, out keys[i])) return false;
			Engine.Frames(count, keys);
			return true;
		}
		if (words[0] == "click" && words.Length == 3) {
			GameObject target = GameObject.Find(words[1]);
			if (target == null) return false;
			target.SendMessage(words[2]);
			Engine.Frames(1);
			return true;
		}
		if (words[0] == "load" && words.Length == 2) {
			Engine.Load(words[1]);
			return true;
		}
		return false;
	}

	static bool Under (GameObject obj, GameObject root) {
		Transform parent = obj.transform.parent;
		return parent != null && (parent.gameObject == root || Under(parent.gameObject, root));
	}

	static void Show () {
		GameObject root = GameObject.Find("UI Root");
		var shown = Engine.Live().Where(o => root != null && Under(o, root)).ToList();
		var labels = shown.Where(o => o.GetComponent<UILabel>() != null).Select(o => o.name + "=" + o.GetComponent<UILabel>().text);
		var others = shown.Where(o => o.GetComponent<UILabel>() == null).Select(o => o.name);
		Console.WriteLine("[" + Application.loadedLevelName + "] " + string.Join(" ", labels) + " | " + string.Join(" ", others));
	}
}
