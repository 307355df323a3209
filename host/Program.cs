// The host program, which stands in for the engine's player: it starts a scene, then reads one
// command a line from standard input, runs frames, and prints the scene after each command.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Program {
	/// <summary>
	/// Starts at Main, or at the scene named by the first argument.
	/// </summary>
	static void Main(string[] args){
		string scene = args.Length > 0 ? args[0] : "Main";
		Scenes.Start(scene);
		Show(scene);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				continue;
			}
			scene = Application.loadedLevelName;
			if (Run(words)) {
				Show(scene);
			} else {
				Console.WriteLine("unknown command: " + line);
			}
		}
	}

	/// <summary>
	/// Runs the command and its frames; false when it is unknown.
	/// </summary>
	static bool Run(string[] words){
		switch (words[0]) {
			case "frames" when words.Length == 2 && int.TryParse(words[1], out int count):
				for (int i = 0; i < count && !Engine.quit; i++) {
					Engine.Frame();
				}
				return true;
			case "press" when words.Length == 2:
				// A button calls a public method of the scene's script.
				foreach (MonoBehaviour script in Engine.Behaviours()) {
					MethodInfo method = script.GetType().GetMethod(words[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, Type.EmptyTypes);
					if (method != null) {
						method.Invoke(script, null);
						Engine.Frame();
						return true;
					}
				}
				return false;
			case "key" when words.Length == 2 && words[1] == "escape":
				Engine.Frame(KeyCode.Escape);
				return true;
			case "car" when words.Length == 4 && Number(words[1], out float x) && Number(words[2], out float speed) && Number(words[3], out float turbo):
				if (!Scenes.Car(x, speed, turbo)) {
					return false;
				}
				Engine.Frame();
				return true;
		}
		return false;
	}

	/// <summary>
	/// Prints the scene. When the last frame loaded another scene than the given one, that scene's
	/// first frame runs before, as the engine runs it before it shows the scene.
	/// </summary>
	static void Show(string scene){
		if (Application.loadedLevelName != scene) {
			Engine.Frame();
		}
		Print();
	}

	static bool Number(string word, out float number){
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
	}

	/// <summary>
	/// Prints the scene's objects, what the last frame drew and what the engine logged since.
	/// </summary>
	static void Print(){
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (GameObject obj in Engine.objects) {
			RectTransform rectTransform = obj.GetComponent<RectTransform>();
			string line = "  " + obj.name + " at " + (rectTransform ? rectTransform.anchoredPosition.ToString() : obj.transform.position.ToString());
			Text text = obj.GetComponent<Text>();
			if (text) {
				line += " text \"" + text.text + "\" colour " + text.color;
			}
			Image image = obj.GetComponent<Image>();
			if (image) {
				line += " image " + image.sprite.name + (image.enabled ? " shown" : " hidden");
			}
			Console.WriteLine(line);
		}
		foreach (var drawing in GUI.drawn) {
			Console.WriteLine(FormattableString.Invariant($"  drew {drawing.what} at {drawing.position} alpha {drawing.alpha}"));
		}
		foreach (string entry in Engine.log) {
			Console.WriteLine("  " + entry);
		}
		Engine.log.Clear();
	}
}
