using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state and the scripts' statics last across scene loads, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Gives each test a fresh start: empty PlayerPrefs, no object loaded (so that the next
/// MusicManager is the first) and a SaveStateHelper that reads the unlocked scene again.
/// </summary>
public abstract class GameTest {
	protected GameTest(){
		PlayerPrefs.DeleteAll();
		foreach (GameObject obj in Engine.objects.ToArray()) {
			Object.Destroy(obj);
		}
		Engine.log.Clear();
		Engine.quit = false;
		typeof(SaveStateHelper).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	/// <summary>
	/// Saves the given progress and settings, then starts the scene as the host does.
	/// </summary>
	protected static void Start(string scene, params (string key, int value)[] prefs){
		foreach (var pref in prefs) {
			PlayerPrefs.SetInt(pref.key, pref.value);
		}
		Scenes.Start(scene);
	}

	protected static void Frames(int count){
		for (int i = 0; i < count; i++) {
			Engine.Frame();
		}
	}

	protected static GameObject Named(string name){
		return Engine.objects.First(obj => obj.name == name);
	}

	protected static T Tagged<T>(string tag){
		return GameObject.FindGameObjectWithTag(tag).GetComponent<T>();
	}

	/// <summary>
	/// Puts the car at x with that speed and turbo, as the host's car command does, and runs a frame.
	/// </summary>
	protected static void Car(float x, float speed, float turbo){
		Assert.True(Scenes.Car(x, speed, turbo));
		Engine.Frame();
	}

	/// <summary>
	/// The labels that the last frame drew, leaving out the textures, all named "...Texture".
	/// </summary>
	protected static string[] Labels(){
		return GUI.drawn.Select(d => d.what).Where(what => !what.EndsWith("Texture")).ToArray();
	}

	protected static Rect Drawing(string texture){
		return GUI.drawn.First(d => d.what == texture).position;
	}
}
