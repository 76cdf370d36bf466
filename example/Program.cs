// The start: does the engine's part. It builds main_menu, then reads a line at a time:
// "script.method" or "script.method N" presses the button wired to that method of that script,
// "wait S" lets S seconds of game time pass; then it runs one frame and prints the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	const float frame = 0.02f;

	public static void Main () {
		Scenes.register ();
		Engine.Load ("main_menu");
		Engine.Frame (frame);
		show ();
		for (string line; (line = Console.ReadLine ()) != null;) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words [0] == "wait") Engine.Run (float.Parse (words [1], CultureInfo.InvariantCulture), frame);
			else press (line.Trim (), words);
			Engine.Frame (frame);
			show ();
		}
	}

	static void press (string line, string[] words) {
		string[] names = words [0].Split ('.');
		object script = Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).FirstOrDefault (c => c.GetType ().Name == names [0]);
		MethodInfo method = names.Length == 2 ? script?.GetType ().GetMethod (names [1], BindingFlags.Instance | BindingFlags.Public) : null;
		if (method == null) {
			Console.WriteLine ("> " + Engine.scene + " has no " + words [0]);
		} else if (Scenes.buttons.TryGetValue (line, out GameObject button) && !(button.activeInHierarchy && button.GetComponent<Button> ().interactable)) {
			Console.WriteLine ("> " + button.name + " can't be pressed now");
		} else {
			Console.WriteLine ("> " + line);
			object[] args = words.Skip (1).Select (w => (object) int.Parse (w)).ToArray ();
			Engine.safe (() => method.Invoke (script, args.Length > 0 ? args : null));
		}
	}

	static void show () {
		Console.WriteLine ("[" + Engine.scene + "]");
		foreach (GameObject g in Engine.objects.Where (g => g.activeInHierarchy)) {
			Text text = g.GetComponent<Text> ();
			Button button = g.GetComponent<Button> ();
			Animator walk = g.GetComponent<Animator> ();
			string shows = text != null ? " \"" + text.text + "\""
				: button != null ? (button.interactable ? " (button)" : " (button, disabled)")
				: walk != null ? " walking " + walk.GetBool ("is_walk") + " at " + g.transform.position
				: g.GetComponent<arrow_script> () != null ? " facing " + g.transform.forward
				: Scenes.panels.Contains (g) ? "" : null;
			if (shows != null) Console.WriteLine ("  " + g.name + shows);
		}
	}
}
