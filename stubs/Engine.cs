// Stand-in for the Unity engine, not the engine itself: the host's side of it. It holds the live
// objects, the scenes and the resources, runs the frame and prints what a player would see and hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine {

	public static class Engine {

		public static List<GameObject> objects = new List<GameObject> ();
		// How each scene is built, by name; the host registers them.
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static Dictionary<string, Object> resources = new Dictionary<string, Object> ();
		public static bool quit;
		public const double frameTime = 1.0 / 60;

		internal static double now;
		internal static string pendingScene;
		static List<Coroutine> coroutines = new List<Coroutine> ();
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)> ();

		class Coroutine {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public double resumeAt;
		}

		internal static void Print (string line) {
			Console.WriteLine (line);
		}

		// Back to an empty world at time 0, scenes and resources kept.
		public static void Reset () {
			objects.Clear ();
			coroutines.Clear ();
			touching.Clear ();
			Input.Clear (true);
			now = 0;
			quit = false;
			pendingScene = null;
		}

		public static void Load (string name) {
			foreach (GameObject o in objects.Where (o => !o.kept).ToList ()) {
				o.destroyed = true;
				objects.Remove (o);
			}
			Print ("scene loaded: " + name);
			scenes [name] ();
		}

		public static void Frame () {
			now += frameTime;
			Time.deltaTime = (float) frameTime;
			foreach (Component c in Scripts ()) {
				if (!c.started) {
					c.started = true;
					Call (c, "Start");
				}
			}
			foreach (Component c in Scripts ())
				Call (c, "Update");
			foreach (Coroutine co in coroutines.ToList ()) {
				if (co.owner.gameObject.destroyed)
					coroutines.Remove (co);
				else if (now >= co.resumeAt)
					Step (co);
			}
			Collide ();
			foreach (GameObject o in objects.Where (o => o.destroyed).ToList ()) {
				objects.Remove (o);
				Print ("removed: " + o.name);
			}
			Input.Clear ();
			if (pendingScene != null) {
				string scene = pendingScene;
				pendingScene = null;
				Load (scene);
			}
		}

		static List<Component> Scripts () {
			return objects.SelectMany (o => o.components).Where (c => c is MonoBehaviour).ToList ();
		}

		// The scripts' messages are private, so they are called by name, as the engine does.
		static void Call (Component c, string message, params object[] args) {
			MethodInfo method = c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || c.gameObject.destroyed)
				return;
			try {
				method.Invoke (c, args);
			} catch (TargetInvocationException e) {
				Print ("exception: " + e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator routine) {
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add (co);
			Step (co);
		}

		// Runs a coroutine up to its next yield; a WaitForSeconds sets when it goes on.
		static void Step (Coroutine co) {
			try {
				if (co.routine.MoveNext ()) {
					WaitForSeconds wait = co.routine.Current as WaitForSeconds;
					co.resumeAt = now + (wait == null ? 0 : wait.seconds);
					return;
				}
			} catch (Exception e) {
				Print ("exception: " + e.GetType ().Name + ": " + e.Message);
			}
			coroutines.Remove (co);
		}

		// OnCollisionEnter2D goes to both objects when two boxes begin to overlap.
		static void Collide () {
			List<GameObject> boxes = objects.Where (o => o.GetComponent<BoxCollider2D> () != null).ToList ();
			HashSet<(GameObject, GameObject)> overlaps = new HashSet<(GameObject, GameObject)> ();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					GameObject a = boxes [i], b = boxes [j];
					if (a.destroyed || b.destroyed || !Overlap (a, b))
						continue;
					overlaps.Add ((a, b));
					if (!touching.Contains ((a, b))) {
						Hit (a, b);
						Hit (b, a);
					}
				}
			}
			touching = overlaps;
		}

		static bool Overlap (GameObject a, GameObject b) {
			Vector2 sizeA = Width (a), sizeB = Width (b);
			return Math.Abs (a.transform.position.x - b.transform.position.x) < (sizeA.x + sizeB.x) / 2
				&& Math.Abs (a.transform.position.y - b.transform.position.y) < (sizeA.y + sizeB.y) / 2;
		}

		static Vector2 Width (GameObject o) {
			Vector2 size = o.GetComponent<BoxCollider2D> ().size;
			return new Vector2 (size.x * o.transform.localScale.x, size.y * o.transform.localScale.y);
		}

		static void Hit (GameObject self, GameObject other) {
			Collision2D collision = new Collision2D { gameObject = other, collider = other.GetComponent<Collider2D> () };
			foreach (Component c in self.components.Where (c => c is MonoBehaviour).ToList ())
				Call (c, "OnCollisionEnter2D", collision);
		}

		// The screen: each live object with its position, sprite colour and enabled UI.
		public static string Screen () {
			StringBuilder screen = new StringBuilder ();
			foreach (GameObject o in objects) {
				screen.Append (o.name + " " + o.transform.position);
				foreach (Component c in o.components) {
					if (c is SpriteRenderer r)
						screen.Append (" sprite " + r.color + (r.flipX ? " flipped" : ""));
					if (c is Text t && t.enabled)
						screen.Append (" text \"" + t.text.Replace ("\n", " ") + "\" " + t.color);
					if (c is Image i && i.enabled)
						screen.Append (" image " + (i.sprite == null ? "none" : i.sprite.name));
				}
				screen.AppendLine ();
			}
			return screen.ToString ();
		}
	}
}
