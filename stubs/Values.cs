// Stand-in for the Unity engine, not the engine itself: its values, static helpers, input, scenes
// and UI, with only the members that the scripts in src/ and the host call.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {

	public struct Vector2 {

		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y);
		}
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public struct Color {

		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "rgba({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
		}
	}

	public static class Mathf {

		public const float Deg2Rad = (float) Math.PI / 180;

		// 1 for 0 and above, as in the engine.
		public static float Sign (float f) {
			return f >= 0 ? 1 : -1;
		}
	}

	public static class Random {

		static System.Random random = new System.Random ();

		public static void InitState (int seed) {
			random = new System.Random (seed);
		}

		// The upper bound is left out.
		public static int Range (int min, int max) {
			return max > min ? random.Next (min, max) : min;
		}

		public static float Range (float min, float max) {
			return min + (float) random.NextDouble () * (max - min);
		}
	}

	public static class Time {

		public static float deltaTime;

		public static float time {
			get { return (float) Engine.now; }
		}
	}

	public enum KeyCode { Q, E, W, A, S, D, Space, Escape, Return }

	// Fed by the host for each frame: keys and buttons are down for one frame, axes stay as set.
	public static class Input {

		static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		static HashSet<string> buttons = new HashSet<string> ();
		static Dictionary<string, float> axes = new Dictionary<string, float> ();

		// A KeyCode name, an axis as Hor_P0=1, or else a button such as Fire_P0.
		public static void Press (string input) {
			KeyCode key;
			string[] axis = input.Split ('=');
			if (Enum.TryParse (input, out key))
				keys.Add (key);
			else if (axis.Length == 2)
				axes [axis [0]] = float.Parse (axis [1], CultureInfo.InvariantCulture);
			else
				buttons.Add (input);
		}

		internal static void Clear (bool all = false) {
			keys.Clear ();
			buttons.Clear ();
			if (all)
				axes.Clear ();
		}

		public static bool anyKeyDown {
			get { return keys.Count + buttons.Count > 0; }
		}

		public static bool GetKeyDown (KeyCode key) {
			return keys.Contains (key);
		}

		public static bool GetButtonDown (string name) {
			return buttons.Contains (name);
		}

		public static float GetAxis (string name) {
			float value;
			axes.TryGetValue (name, out value);
			return value;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Engine.Print ("log: " + message);
		}
	}

	public static class Application {
		public static void Quit () {
			Engine.quit = true;
			Engine.Print ("quit");
		}
	}

	public static class Resources {
		public static Object Load (string path) {
			Object found;
			Engine.resources.TryGetValue (path, out found);
			return found;
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {

		// The scene is built at the end of the frame, once every object not kept is removed.
		public static void LoadScene (string name) {
			Engine.pendingScene = name;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
		public Color color = new Color (1, 1, 1);
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	// A click calls what the scene wired to it.
	public class Button : Behaviour {
		public Action onClick;
	}
}
