// Stands in for the Unity engine's API: its frame loop, scene loading, input, screen, saved
// preferences, resources, GUI and sound. There is no window, renderer or sound device: what would
// be drawn, played or opened is kept for the host program to print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// The engine's frame loop and the objects now loaded. The host program and the tests drive it.
	/// </summary>
	public static class Engine {
		public const double FRAME_TIME = 1.0 / 60;

		public static readonly List<GameObject> objects = new List<GameObject>();

		/// <summary>
		/// The sounds started and stopped, the addresses opened and the quit, oldest first.
		/// </summary>
		public static readonly List<string> log = new List<string>();

		/// <summary>
		/// Creates the objects of the named scene, as the engine loads them from the scene file.
		/// </summary>
		public static Action<string> sceneBuilder;

		public static double time;
		public static bool quit;

		internal static string pendingLevel;

		private static readonly List<(MonoBehaviour owner, IEnumerator routine, double resumeAt)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();

		/// <summary>
		/// Destroys every object not kept by DontDestroyOnLoad, then builds the named scene and
		/// wakes its behaviours.
		/// </summary>
		public static void LoadScene(string name){
			foreach (GameObject obj in objects.ToArray()) {
				if (!obj.kept) {
					Object.Destroy(obj);
				}
			}
			Application.loadedLevelName = name;
			sceneBuilder(name);
			Awaken();
		}

		/// <summary>
		/// Runs one frame: Start for the behaviours new in the scene, Update, the due coroutines,
		/// OnGUI, and last a pending LoadLevel. The given keys are down for this frame.
		/// </summary>
		public static void Frame(params KeyCode[] keysDown){
			time += FRAME_TIME;
			Input.keysDown = keysDown;
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started)) {
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours()) {
				Send(behaviour, "Update");
			}
			foreach (var coroutine in coroutines.Where(c => time >= c.resumeAt).ToList()) {
				coroutines.Remove(coroutine);
				Resume(coroutine.owner, coroutine.routine);
			}
			GUI.drawn.Clear();
			foreach (MonoBehaviour behaviour in Behaviours()) {
				Send(behaviour, "OnGUI");
			}
			Input.keysDown = new KeyCode[0];
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		/// <summary>
		/// Runs the coroutine on to its next yield, unless its behaviour is gone.
		/// </summary>
		internal static void Resume(MonoBehaviour owner, IEnumerator routine){
			if (owner && routine.MoveNext()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				coroutines.Add((owner, routine, time + (wait == null ? 0 : wait.seconds)));
			}
		}

		private static void Awaken(){
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.awoken)) {
				behaviour.awoken = true;
				Send(behaviour, "Awake");
			}
		}

		/// <summary>
		/// The behaviours of the objects now loaded.
		/// </summary>
		public static List<MonoBehaviour> Behaviours(){
			return objects.SelectMany(obj => obj.GetComponents<MonoBehaviour>()).ToList();
		}

		/// <summary>
		/// Calls the behaviour's method of that name, private or not, as the engine finds it.
		/// </summary>
		private static void Send(MonoBehaviour behaviour, string message){
			if (behaviour) {
				behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
			}
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Loads the scene once the current frame ends.
		/// </summary>
		public static void LoadLevel(string name){
			Engine.pendingLevel = name;
		}

		public static void Quit(){
			Engine.quit = true;
			Engine.log.Add("quit");
		}

		/// <summary>
		/// Opens nothing: the address is only reported.
		/// </summary>
		public static void OpenURL(string url){
			Engine.log.Add("opened address " + url);
		}
	}

	/// <summary>
	/// Set by the host. A dpi of 0 means that the density is unknown.
	/// </summary>
	public static class Screen {
		public static int width;
		public static int height;
		public static float dpi;
	}

	public static class Input {
		internal static KeyCode[] keysDown = new KeyCode[0];

		/// <summary>
		/// True during the one frame in which the key is pressed.
		/// </summary>
		public static bool GetKeyDown(KeyCode key){
			return keysDown.Contains(key);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Saved preferences, kept in PlayerPrefs.txt in the working folder, one key=value a line. The
	/// file is read at first use and written by Save.
	/// </summary>
	public static class PlayerPrefs {
		private const string FILE_NAME = "PlayerPrefs.txt";
		private static Dictionary<string, int> values;

		private static Dictionary<string, int> Values(){
			if (values == null) {
				values = new Dictionary<string, int>();
				if (File.Exists(FILE_NAME)) {
					foreach (string[] pair in File.ReadAllLines(FILE_NAME).Where(line => line.Contains('=')).Select(line => line.Split('=', 2))) {
						values[pair[0].Trim()] = int.Parse(pair[1]);
					}
				}
			}
			return values;
		}

		public static bool HasKey(string key){
			return Values().ContainsKey(key);
		}

		public static int GetInt(string key){
			return Values().TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value){
			Values()[key] = value;
		}

		public static void Save(){
			File.WriteAllLines(FILE_NAME, Values().Select(pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll(){
			values = new Dictionary<string, int>();
		}
	}

	public static class Resources {
		/// <summary>
		/// Loads a text asset from the Resources folder beside the program; the path leaves out
		/// the file's extension. Null when there is no such file.
		/// </summary>
		public static T Load<T>(string path) where T : Object {
			string file = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").FirstOrDefault();
			return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) } as T;
		}
	}

	/// <summary>
	/// The stand-in renderer: it keeps what the last frame drew, each label's text or texture's
	/// name with its Rect and the alpha of GUI.color.
	/// </summary>
	public static class GUI {
		public static readonly List<(string what, Rect position, float alpha)> drawn = new List<(string, Rect, float)>();

		public static int depth;
		public static Color color = Color.white;

		public static void Label(Rect position, string text, GUIStyle style){
			drawn.Add((text, position, color.a));
		}

		public static void DrawTexture(Rect position, Texture image){
			drawn.Add((image.name, position, color.a));
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode){
			DrawTexture(position, image);
		}
	}

	public class GUIStyle {
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public TextClipping clipping;
		public bool wordWrap;
	}

	/// <summary>
	/// No sound device: what starts and stops goes to the engine's log.
	/// </summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;

		public void Play(){
			Engine.log.Add("sound started: " + clip.name + (loop ? " (loop)" : ""));
		}

		public void Stop(){
			Engine.log.Add("sound stopped: " + clip.name);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale){
			Engine.log.Add("sound started: " + clip.name + " at volume " + volumeScale);
		}
	}
}
