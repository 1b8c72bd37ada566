// Stand-in for the Unity engine, not the engine itself: its objects and components, with only the
// members that the scripts in src/ and the host call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {

		public string name;

		// Copies a prefab with all its components and their field values into the live scene.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject prefab = (GameObject) original;
			GameObject copy = new GameObject (prefab.name);
			copy.tag = prefab.tag;
			copy.components.Clear ();
			foreach (Component c in prefab.components)
				copy.components.Add (c.Copy (copy));
			copy.transform.position = position;
			Engine.Print ("created: " + copy.name + " at " + position);
			return copy;
		}

		// The object is removed at the end of the frame and gets no more calls.
		public static void Destroy (Object obj) {
			GameObject o = obj as GameObject;
			if (o != null)
				o.destroyed = true;
		}

		public static void DontDestroyOnLoad (Object obj) {
			Component c = obj as Component;
			(c != null ? c.gameObject : (GameObject) obj).kept = true;
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		internal List<Component> components = new List<Component> ();
		internal bool destroyed;
		internal bool kept;

		// A prefab is not in the scene: it is only copied by Instantiate.
		public GameObject (string name, bool prefab = false) {
			this.name = name;
			AddComponent<Transform> ();
			if (!prefab)
				Engine.objects.Add (this);
		}

		public Transform transform {
			get { return GetComponent<Transform> (); }
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.name == name && !o.destroyed);
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T found)
					return found;
			}
			return default (T);
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public bool CompareTag (string tag) {
			return this.tag == tag;
		}
	}

	public class Component : Object {

		public GameObject gameObject;
		internal bool started;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal Component Copy (GameObject owner) {
			Component c = (Component) MemberwiseClone ();
			c.gameObject = owner;
			c.started = false;
			return c;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		// Runs the routine up to its first yield at once; the engine's frame runs the rest.
		public void StartCoroutine (IEnumerator routine) {
			Engine.StartCoroutine (this, routine);
		}
	}

	public class WaitForSeconds {

		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class SpriteRenderer : Component {
		public bool flipX;
		public Color color = new Color (1, 1, 1);
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class Animator : Behaviour {

		public Dictionary<string, bool> bools;

		public void SetTrigger (string name) {
			Engine.Print ("animator trigger: " + gameObject.name + " " + name);
		}

		public void SetBool (string name, bool value) {
			bools = bools ?? new Dictionary<string, bool> ();
			bools [name] = value;
		}
	}

	public class AudioSource : Behaviour {

		public AudioClip clip;
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
			Engine.Print ("sound played: " + Name (clip));
		}

		public void Stop () {
			isPlaying = false;
			Engine.Print ("sound stopped: " + Name (clip));
		}

		public void PlayOneShot (AudioClip clip, float volume = 1) {
			Engine.Print ("sound played: " + Name (clip));
		}

		static string Name (AudioClip clip) {
			return clip == null ? "none" : clip.name;
		}
	}

	public class Collider2D : Behaviour {
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);
	}

	public class Collision2D {
		public GameObject gameObject;
		public Collider2D collider;
	}
}
