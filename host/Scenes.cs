// Part of the host program, which stands in for the engine's player: the scene files are not in
// these sources, so each scene's objects are built here, with the fields that the inspector sets.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scenes. Builds the objects of each scene that the game loads.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Sets the screen, loads the scene and runs its first frame, as pressing Play on it would.
	/// </summary>
	public static void Start(string scene){
		Screen.width = Constants.DEFAULT_RESOLUTION_X;
		Screen.height = Constants.DEFAULT_RESOLUTION_Y;
		Screen.dpi = 0;
		Engine.sceneBuilder = Build;
		Engine.LoadScene(scene);
		Engine.Frame();
	}

	/// <summary>
	/// Every scene holds a MusicManager. Settings and Players hold nothing else: their scripts
	/// are not in these sources.
	/// </summary>
	public static void Build(string scene){
		MusicManager music = Script<MusicManager>(new GameObject("MusicManager"));
		music.gameObject.AddComponent<AudioSource>().clip = Art<AudioClip>("music");
		switch (scene) {
			case "Main":
				MainScene main = Script<MainScene>(new GameObject("MainScene"));
				main.player = UiImage("player", 0);
				main.ground = UiImage("ground", 0);
				main.ground2 = UiImage("ground2", 300);
				main.background = UiImage("background", 300);
				Label("TapText");
				break;
			case "Levels":
				Script<LevelsScene>(new GameObject("LevelsScene"));
				Label("LevelsText");
				Label("NewLevelsText");
				for (int i = 1; i <= Constants.NUM_SCENES; i++) {
					Label(Constants.LEVEL_TEXT_TAG + i + "_name");
					Label(Constants.LEVEL_TEXT_TAG + i);
					UiImage(Constants.PADLOCK_TAG + i, 0).tag = Constants.PADLOCK_TAG + i;
				}
				break;
			case "Level_1":
			case "Level_2":
			case "Level_3":
			case "Level_4":
				GameObject car = new GameObject("car");
				car.AddComponent<Player>();
				CameraFollow cameraFollow = Script<CameraFollow>(new GameObject("camera"));
				cameraFollow.target = car;
				cameraFollow.backgroundObject = new GameObject("background");
				// FirstScene comes first on the HUD, so that the bars that it highlights are drawn
				// after it in the same frame.
				GameObject hud = new GameObject("HUD");
				if (scene == "Level_1") {
					Script<FirstScene>(hud).target = car;
				}
				Script<VelocityTurboBar>(hud).target = car;
				break;
			case "Win":
				WinScene win = Script<WinScene>(new GameObject("WinScene"));
				win.player = UiImage("player", 0);
				Label("GameWin");
				Label("Level_text_retry");
				UiImage("WinBackground", 0).tag = "WinBackground";
				UiImage("WinGround", 0).tag = "WinGround";
				break;
		}
	}

	/// <summary>
	/// Puts the car at x with that speed and turbo, as its own driving would; false when the
	/// scene has no car.
	/// </summary>
	public static bool Car(float x, float speed, float turbo){
		Player player = Object.FindObjectOfType<Player>();
		if (!player) {
			return false;
		}
		player.transform.position = new Vector3(x, player.transform.position.y, player.transform.position.z);
		player.speedX = speed;
		player.stateValueTurbo = turbo;
		return true;
	}

	/// <summary>
	/// Adds the script, each of its art and sound fields set to a placeholder named after the field.
	/// </summary>
	private static T Script<T>(GameObject obj) where T : MonoBehaviour, new() {
		T script = obj.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields()) {
			if (field.FieldType != typeof(GameObject) && typeof(Object).IsAssignableFrom(field.FieldType)) {
				Object art = (Object) System.Activator.CreateInstance(field.FieldType);
				art.name = field.Name;
				field.SetValue(script, art);
			}
		}
		return script;
	}

	private static T Art<T>(string name) where T : Object, new() {
		T art = new T();
		art.name = name;
		return art;
	}

	/// <summary>
	/// A UI object at that x, showing a placeholder sprite named after it.
	/// </summary>
	private static GameObject UiImage(string name, float x){
		GameObject obj = new GameObject(name);
		obj.AddComponent<RectTransform>().anchoredPosition = new Vector2(x, 0);
		obj.AddComponent<Image>().sprite = Art<Sprite>(name);
		return obj;
	}

	private static void Label(string tag){
		GameObject obj = new GameObject(tag);
		obj.tag = tag;
		obj.AddComponent<Text>();
	}
}
