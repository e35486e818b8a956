// Stand-in for the Unity engine, which can't be had here: only the members that the game's scripts
// and the example call. Engine is the host's side: the example registers its scenes there, clicks
// objects and runs frames of 1/60 s. Sounds, animator triggers and logs print one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static readonly List<Action> Scenes = new List<Action> ();
		public static readonly List<GameObject> Objects = new List<GameObject> ();
		public static bool quit;
		internal static readonly List<Timer> timers = new List<Timer> ();
		internal static readonly List<Object> destroyed = new List<Object> ();
		static double clock;

		public static void Reset () {
			Scenes.Clear ();
			Objects.Clear ();
			timers.Clear ();
			destroyed.Clear ();
			clock = 0;
			quit = false;
			Time.timeScale = 1;
			AudioListener.volume = 1;
		}

		/// <summary>
		/// An object out of the scene, for Object.Instantiate.
		/// </summary>
		public static GameObject Prefab (string name) {
			return new GameObject (name, false);
		}

		public static void Click (GameObject g) {
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour> ().ToList ()) {
				Send (m, "OnMouseDown");
			}
		}

		public static void Run (float seconds) {
			for (int i = 0; i < Mathf.RoundToInt (seconds * 60); i ++) {
				Frame ();
			}
		}

		public static void Frame () {
			// Each frame adds timeScale / 60 s, so at timeScale 0 the clock, Invoke and
			// WaitForSeconds all stop; Unity's deltaTime follows the real, scaled frame time
			// instead.
			clock += Time.deltaTime;
			foreach (MonoBehaviour m in Live ()) {
				if (!m.started) {
					m.started = true;
					Send (m, "Start");
				}
			}
			foreach (MonoBehaviour m in Live ()) {
				if (m.started) {
					Send (m, "Update");
				}
			}
			// Invokes and coroutines, on scaled time, in the order they fall due.
			for (Timer t; (t = timers.Where (x => x.due <= clock + 1e-6).OrderBy (x => x.due).FirstOrDefault ()) != null;) {
				timers.Remove (t);
				if (t.routine != null) {
					Resume (t);
				} else {
					if (t.repeat > 0) {
						t.due += t.repeat;
						timers.Add (t);
					}
					Send (t.owner, t.method);
				}
			}
			foreach (Object o in destroyed) {
				if (o is GameObject g) {
					Objects.Remove (g);
				} else {
					((Component) o).gameObject.components.Remove ((Component) o);
				}
				timers.RemoveAll (t => t.owner == o || t.owner.gameObject == o);
			}
			destroyed.Clear ();
		}

		static List<MonoBehaviour> Live () {
			return Objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).Where (m => m.enabled).ToList ();
		}

		internal static void Send (Component c, string method, params object[] args) {
			MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}

		/// <summary>
		/// Awake the first time an object is shown, then OnEnable each time.
		/// </summary>
		internal static void Wake (GameObject g) {
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour> ().ToList ()) {
				if (!m.awake) {
					m.awake = true;
					Send (m, "Awake");
				}
				if (m.enabled) {
					Send (m, "OnEnable");
				}
			}
		}

		internal static void Schedule (Timer t, float delay) {
			t.due = clock + delay;
			timers.Add (t);
		}

		internal static void Resume (Timer t) {
			if (t.routine.MoveNext ()) {
				Schedule (t, t.routine.Current is WaitForSeconds w ? w.seconds : 0);
			}
		}
	}

	class Timer {
		public MonoBehaviour owner;
		public string method;
		public float repeat;
		public IEnumerator routine;
		public double due;
	}

	public class Object {
		public string name;

		/// <summary>
		/// The copy's components get the original's public fields; lists and arrays are copied too.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			// The original's children are not copied, unlike Unity, which clones the whole
			// hierarchy.
			GameObject copy = new GameObject (original.name + "(Clone)", false);
			copy.tag = original.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in original.components) {
				Component nuovo = (Component) Activator.CreateInstance (c.GetType ());
				foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
					object v = f.GetValue (c);
					f.SetValue (nuovo, v is Array a ? a.Clone () : v is ICollection ? Activator.CreateInstance (v.GetType (), v) : v);
				}
				nuovo.gameObject = copy;
				copy.components.Add (nuovo);
			}
			Engine.Objects.Add (copy);
			Engine.Wake (copy);
			return copy;
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.destroyed.Add (obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject) target).kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;

		public GameObject (string name) : this (name, true) {
		}

		internal GameObject (string name, bool inScene) {
			this.name = name;
			transform = new Transform { gameObject = this };
			if (inScene) {
				Engine.Objects.Add (this);
			}
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find (string name) {
			// Matches the whole name only, while Unity's Find also takes a path with "/".
			return Engine.Objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.Objects.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// No Awake or OnEnable is sent here, unlike Unity on an active object; they wait for Wake
		/// from LoadScene, SetActive or Instantiate.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		/// <summary>
		/// No OnDisable is sent when an object is hidden, unlike Unity.
		/// </summary>
		public void SetActive (bool value) {
			List<GameObject> hidden = Engine.Objects.Where (g => !g.activeInHierarchy).ToList ();
			active = value;
			foreach (GameObject g in hidden.Where (g => g.activeInHierarchy)) {
				Engine.Wake (g);
			}
		}

		/// <summary>
		/// A message that no script has is dropped silently, where Unity by default logs an error.
		/// </summary>
		public void SendMessage (string methodName) {
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour> ().ToList ()) {
				Engine.Send (m, methodName);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		public void Invoke (string methodName, float time) {
			Engine.Schedule (new Timer { owner = this, method = methodName }, time);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.Schedule (new Timer { owner = this, method = methodName, repeat = repeatRate }, time);
		}

		public void CancelInvoke (string methodName) {
			Engine.timers.RemoveAll (t => t.owner == this && t.method == methodName);
		}

		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (new Timer { owner = this, routine = routine });
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;

		public void Translate (Vector3 translation) {
			position = position + translation;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return MathF.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion {
		public static readonly Quaternion identity = new Quaternion ();
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		/// <summary>
		/// Always below 1 here, while Unity's value can be 1.
		/// </summary>
		public static float value { get { return (float) generator.NextDouble (); } }

		public static void InitState (int seed) {
			generator = new System.Random (seed);
		}

		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}
	}

	public static class Mathf {
		public static int RoundToInt (float f) {
			return (int) Math.Round (f);
		}
	}

	public static class Time {
		public static float timeScale = 1;

		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine ("[log] " + message);
		}
	}

	public static class Application {
		public static void Quit () {
			Engine.quit = true;
		}
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class Animator : Behaviour {
		public List<string> triggers = new List<string> ();
		public Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetTrigger (string name) {
			triggers.Add (name);
			Console.WriteLine ("[anim] " + gameObject.name + ": " + name);
		}

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	/// <summary>
	/// Plays nothing: it keeps its state and prints what a player would hear.
	/// </summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		bool playing, paused;

		/// <summary>
		/// Stays true until Pause, since no clip ever ends; in Unity it turns false when the clip
		/// finishes.
		/// </summary>
		public bool isPlaying { get { return playing; } }

		public void Play () {
			playing = true;
			paused = false;
			Hear (gameObject.name + " plays " + clip?.name);
		}

		public void Pause () {
			if (playing) {
				playing = false;
				paused = true;
				Hear (gameObject.name + " paused");
			}
		}

		public void UnPause () {
			if (paused) {
				playing = true;
				paused = false;
				Hear (gameObject.name + " resumed");
			}
		}

		public void PlayOneShot (AudioClip clip) {
			Hear (gameObject.name + " plays " + clip?.name);
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume) {
			Hear (clip?.name);
		}

		static void Hear (string line) {
			if (AudioListener.volume > 0) {
				Console.WriteLine ("[sound] " + line);
			}
		}
	}

	public static class Social {
		public static readonly SocialPlatforms.Local Active = new SocialPlatforms.Local ();

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			Active.ReportProgress (achievementID, progress, callback);
		}
	}
}

namespace UnityEngine.SocialPlatforms {

	/// <summary>
	/// The local platform: achievements recorded on this machine.
	/// </summary>
	public class Local {
		public readonly Dictionary<string, double> achievements = new Dictionary<string, double> ();

		public void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			achievements [achievementID] = progress;
			Console.WriteLine ("[achievement] " + achievementID + " " + progress + "%");
			callback (true);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		/// <summary>
		/// All but the kept objects go, the scene is built and shown, and the kept objects hear of it.
		/// </summary>
		public static void LoadScene (int sceneBuildIndex) {
			// The new scene is built and woken at once, where Unity finishes the load in the next
			// frame.
			Engine.timers.RemoveAll (t => !t.owner.gameObject.kept);
			Engine.Objects.RemoveAll (g => !g.kept);
			List<GameObject> kept = Engine.Objects.ToList ();
			Engine.Scenes [sceneBuildIndex] ();
			foreach (GameObject g in Engine.Objects.Except (kept).Where (g => g.activeInHierarchy).ToList ()) {
				Engine.Wake (g);
			}
			foreach (MonoBehaviour m in kept.SelectMany (g => g.components.OfType<MonoBehaviour> ())) {
				Engine.Send (m, "OnLevelWasLoaded", sceneBuildIndex);
			}
		}
	}
}
