// Stand-in for the Unity engine, which is not rebuilt here: only the members that the scripts
// call, and a small driver (Engine) that runs frames and loads the scenes registered by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class HideInInspector : Attribute {}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = (target - current).magnitude;
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}
		public override string ToString () => FormattableString.Invariant ($"({x:0.##}, {y:0.##}, {z:0.##})");
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion (0, 0, 0, 1);
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) => ints.GetValueOrDefault (key);
		public static void SetInt (string key, int value) => ints [key] = value;
		public static void DeleteAll () => ints.Clear ();
	}

	public static class Application {
		public static void LoadLevel (string name) => SceneManagement.SceneManager.LoadScene (name);
	}

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		public readonly List<Component> components = new List<Component> ();
		internal bool destroyed;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add (component);
			(component as MonoBehaviour)?.call ("Awake");
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (g => g.activeInHierarchy && g.name == name);
		public static GameObject FindGameObjectWithTag (string tag) => Engine.objects.FirstOrDefault (g => g.activeInHierarchy && g.tag == tag);

		public static implicit operator bool (GameObject g) => g is not null && !g.destroyed;
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public void SetParent (Transform value) => parent = value;

		public Vector3 forward => new Vector3 (2 * (rotation.x * rotation.z + rotation.w * rotation.y), 2 * (rotation.y * rotation.z - rotation.w * rotation.x), 1 - 2 * (rotation.x * rotation.x + rotation.y * rotation.y));

		/// <summary>Turns to face the target: yaw about y, then pitch about x; null leaves it as it is.</summary>
		public void LookAt (Transform target) {
			if (target == null) return;
			Vector3 d = target.position - position;
			float yaw = MathF.Atan2 (d.x, d.z) / 2, pitch = MathF.Atan2 (-d.y, MathF.Sqrt (d.x * d.x + d.z * d.z)) / 2;
			rotation = new Quaternion (MathF.Cos (yaw) * MathF.Sin (pitch), MathF.Sin (yaw) * MathF.Cos (pitch), -MathF.Sin (yaw) * MathF.Sin (pitch), MathF.Cos (yaw) * MathF.Cos (pitch));
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		internal void call (string method) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null) Engine.safe (() => m.Invoke (this, null));
		}

		public void Invoke (string methodName, float time) => Engine.later (time, () => call (methodName));
		public void StartCoroutine (IEnumerator routine) => Engine.step (routine);
	}

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Animator : Component {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) => bools [name] = value;
		public bool GetBool (string name) => bools.GetValueOrDefault (name);
	}

	public class AudioSource : Component {
		public int plays;
		public void Play () => plays++;
	}

	public class Texture {}

	public class Material {
		public Texture mainTexture;
	}

	/// <summary>
	/// The driver: the scene builders by name, the objects of the scene now loaded, and the frames
	/// that run their scripts, Invoke calls and coroutines on game time.
	/// </summary>
	public static class Engine {
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static string scene;
		internal static string pending;
		// Game time in seconds, rounded so that frames of 0.02 s add up to whole tenths.
		static double time;
		static List<(double at, Action run)> timers = new List<(double, Action)> ();

		/// <summary>Drops the scene's objects, Invoke calls and coroutines, and builds the named scene now.</summary>
		public static void Load (string name) {
			objects.ForEach (g => g.destroyed = true);
			objects.Clear ();
			timers.Clear ();
			pending = null;
			scene = name;
			scenes [name] ();
		}

		public static T Find<T> () => objects.SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();

		static IEnumerable<MonoBehaviour> live () => objects.ToList ().SelectMany (g => g.components.OfType<MonoBehaviour> ().ToList ()).Where (b => b.gameObject.activeInHierarchy);

		/// <summary>
		/// One frame: Start for each live script not yet started, Update for each live started one,
		/// then the Invoke calls and coroutines that are due, then a scene load asked for.
		/// </summary>
		public static void Frame (float seconds = 0.02f) {
			Time.deltaTime = seconds * Time.timeScale;
			foreach (MonoBehaviour b in live ().Where (b => !b.started).ToList ()) {
				b.started = true;
				b.call ("Start");
			}
			foreach (MonoBehaviour b in live ().Where (b => b.started)) b.call ("Update");
			time = Math.Round (time + Time.deltaTime, 5);
			List<(double at, Action run)> due = timers.FindAll (t => t.at <= time);
			timers.RemoveAll (t => t.at <= time);
			foreach ((double at, Action run) in due.OrderBy (t => t.at)) run ();
			if (pending != null) Load (pending);
		}

		public static void Run (float seconds, float frame = 0.02f) {
			for (int i = 0; i < Math.Round (seconds / frame); i++) Frame (frame);
		}

		internal static void later (float seconds, Action run) => timers.Add ((Math.Round (time + seconds, 5), run));

		internal static void step (IEnumerator routine) => safe (() => {
			if (routine.MoveNext ()) later ((routine.Current as WaitForSeconds)?.seconds ?? 0, () => step (routine));
		});

		/// <summary>As the engine does, an exception from a script is printed and the frame goes on.</summary>
		public static void safe (Action run) {
			try {
				run ();
			} catch (Exception e) {
				Console.WriteLine ((e as TargetInvocationException)?.InnerException ?? e);
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Button : Component {
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene (string sceneName) => Engine.pending = sceneName;
	}
}
