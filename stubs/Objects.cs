// Stands in for the Unity engine's API: the objects and components of a scene. Only the members
// that the game's scripts and the host program call are here.
using System.Collections;
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Base of all that the engine owns. A destroyed object compares equal to null, as in the engine.
	/// </summary>
	public class Object {
		internal bool destroyed;

		public string name { get; set; }

		public static implicit operator bool(Object obj){
			return obj != null;
		}

		public static bool operator ==(Object a, Object b){
			bool aIsNull = (object) a == null || a.destroyed;
			bool bIsNull = (object) b == null || b.destroyed;
			return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b){
			return !(a == b);
		}

		public static T FindObjectOfType<T>() where T : Object {
			return Engine.objects.SelectMany(obj => obj.GetComponents<T>()).FirstOrDefault();
		}

		/// <summary>
		/// Keeps the object across scene loads; given a component, its whole GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj){
			GameObject gameObject = obj as GameObject ?? ((Component) obj).gameObject;
			gameObject.kept = true;
		}

		public static void Destroy(Object obj){
			obj.destroyed = true;
			if (obj is GameObject gameObject) {
				Engine.objects.Remove(gameObject);
				foreach (Component component in gameObject.components) {
					component.destroyed = true;
				}
			}
		}
	}

	/// <summary>
	/// An object of the loaded scene, registered with the engine when it is created.
	/// </summary>
	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public string tag = "Untagged";

		public Transform transform { get; private set; }

		public GameObject(string name){
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T GetComponent<T>(){
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>(){
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// A Transform, such as the RectTransform of a UI object, replaces the object's transform.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			if (component is Transform newTransform) {
				components.Remove(transform);
				transform = newTransform;
			}
			components.Add(component);
			return component;
		}

		public static GameObject FindGameObjectWithTag(string tag){
			return Engine.objects.FirstOrDefault(obj => obj.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>(){
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	/// <summary>
	/// Base of the game's scripts. The frame loop calls their Awake, Start, Update and OnGUI.
	/// </summary>
	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		/// <summary>
		/// Runs the coroutine to its first yield; the frame loop resumes it when its wait is over.
		/// </summary>
		public void StartCoroutine(IEnumerator routine){
			Engine.Resume(this, routine);
		}
	}

	public class Font : Object {
	}

	public class Texture : Object {
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class TextAsset : Object {
		public string text { get; internal set; }
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
		public Color color = new Color(0, 0, 0, 1);
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}
}
