// A plain stand-in of the Unity engine (UnityEngine), not Unity itself: the object model, messages,
// coroutines and the frame loop, with only the members that the game's scripts call. Engine is the
// host's side: it steps frames, presses keys, holds prefabs and keeps what was loaded and played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		/// <summary>Destroys a GameObject, its children too, at the end of the frame.</summary>
		public static void Destroy (Object obj) { Engine.pending.Add((GameObject)obj); }

		/// <summary>
		/// Only a GameObject can be cloned here, while Unity also takes a component and returns the
		/// copy's matching one; the clone also keeps the original name, where Unity adds (Clone).
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject go = ((GameObject)(Object)original).Clone(null);
			go.transform.position = position;
			go.transform.rotation = rotation;
			foreach (MonoBehaviour b in go.Behaviours()) { Engine.Call(b, "Awake"); }
			return (T)(Object)go;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.scene.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes; unlike Unity, no OnEnable or OnDisable is called.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			Attach(c);
			Engine.Call(c, "Awake");
			return c;
		}
		public T GetComponent<T> () { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>Calls the method on every MonoBehaviour of an active object; an IEnumerator starts as a coroutine.</summary>
		public void SendMessage (string methodName, object value = null) {
			if (!activeInHierarchy) { return; }
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
				MethodInfo m = Engine.Find(b.GetType(), methodName);
				if (m == null) { continue; }
				received = true;
				object r = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
				if (r is IEnumerator e) { b.Run(methodName, e); }
			}
			if (!received) { Console.WriteLine("SendMessage " + methodName + " has no receiver!"); }
		}

		public static GameObject Find (string name) { return Engine.scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name); }
		/// <summary>
		/// An undefined tag just gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.scene.Where(g => g.activeInHierarchy && g.tag == tag).ToArray(); }

		internal void Attach (Component c) {
			c.gameObject = this;
			components.Add(c);
		}
		internal IEnumerable<GameObject> Tree () {
			return new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));
		}
		internal IEnumerable<MonoBehaviour> Behaviours () { return Tree().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }
		internal GameObject Clone (Transform parent) {
			GameObject go = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			go.transform.parent = parent;
			go.transform.localPosition = transform.localPosition;
			go.transform.localEulerAngles = transform.localEulerAngles;
			go.transform.localScale = transform.localScale;
			// Components are copied memberwise, so a field that points into the original hierarchy
			// still points there in the clone, unlike Unity, which remaps such references to the
			// copies.
			foreach (Component c in components.Where(c => !(c is Transform))) { go.Attach(c.Copy()); }
			foreach (Transform child in transform.children.ToList()) { child.gameObject.Clone(go.transform); }
			return go;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
		public void SendMessage (string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
		internal virtual Component Copy () { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (string methodName, object value = null) {
			MethodInfo m = Engine.Find(GetType(), methodName);
			Run(methodName, (IEnumerator)m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null));
		}
		public void StopCoroutine (string methodName) {
			foreach (Engine.Routine r in Engine.routines.Where(r => r.owner == this && r.name == methodName)) { r.stopped = true; }
		}
		internal void Run (string methodName, IEnumerator it) {
			Engine.Routine r = new Engine.Routine { owner = this, name = methodName, it = it };
			Engine.routines.Add(r);
			Engine.Advance(r);
		}
		internal override Component Copy () {
			MonoBehaviour b = (MonoBehaviour)base.Copy();
			b.started = false;
			return b;
		}
	}

	public class Transform : Component {
		Vector3 local;
		Vector3 localEuler;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Vector3 position {
			// World position is the parent's position plus the local one, ignoring the parent's
			// rotation and scale, which Unity applies; euler angles likewise just add.
			get { return up == null ? local : up.position + local; }
			set { local = up == null ? value : value - up.position; }
		}
		public Vector3 localEulerAngles { get { return localEuler; } set { localEuler = value; } }
		public Vector3 eulerAngles {
			get { return up == null ? localEuler : up.eulerAngles + localEuler; }
			set { localEuler = up == null ? value : value - up.eulerAngles; }
		}
		public Quaternion rotation { get { return new Quaternion(eulerAngles); } set { eulerAngles = value.eulerAngles; } }
		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent {
			get { return up; }
			set {
				Vector3 p = position;
				Vector3 e = eulerAngles;
				if (up != null) { up.children.Remove(this); }
				up = value;
				if (up != null) { up.children.Add(this); }
				position = p;
				eulerAngles = e;
			}
		}
		/// <summary>
		/// Only a direct child with that exact name matches; Unity's lookup also takes a path such
		/// as a/b.
		/// </summary>
		public Transform FindChild (string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }
		public void LookAt (Vector3 point) { eulerAngles = Facing(position, point); }

		internal static Vector3 Facing (Vector3 from, Vector3 to) {
			Vector3 d = to - from;
			double yaw = Math.Atan2(d.x, d.z) * 180 / Math.PI;
			double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI;
			return new Vector3((float)((pitch + 360) % 360), (float)((yaw + 360) % 360), 0);
		}
	}

	public class Collision {
		public readonly GameObject gameObject;
		public readonly Transform transform;
		public readonly Rigidbody rigidbody;
		public Collision (GameObject other) {
			gameObject = other;
			transform = other.transform;
			rigidbody = other.GetComponent<Rigidbody>();
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
	public class WaitForFixedUpdate { }

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// Each frame is a fixed 0.02 seconds and FixedUpdate runs once per Update; in Unity the
		/// frame time varies and FixedUpdate follows its own fixed step.
		/// </summary>
		public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
		public static float time { get { return (float)Engine.time; } }
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static bool GetKeyDown (KeyCode key) { return Engine.down.Contains(key); }
		public static bool GetKeyUp (KeyCode key) { return Engine.up.Contains(key); }
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
	}

	public static class Resources {
		public static Object Load (string path) { return Engine.prefabs.TryGetValue(path, out GameObject go) ? go : null; }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	/// <summary>Kept in memory for the process.</summary>
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> saved = new Dictionary<string, object>();
		public static int GetInt (string key) { return saved.TryGetValue(key, out object v) ? (int)v : 0; }
		public static string GetString (string key) { return saved.TryGetValue(key, out object v) ? (string)v : ""; }
		public static void SetInt (string key, int value) { saved[key] = value; }
		public static void SetString (string key, string value) { saved[key] = value; }
		public static void Save () { }
	}

	/// <summary>The host's side, not Unity API: frames, keys, prefabs and the records of what ran.</summary>
	public static class Engine {
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<GameObject> pending = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		internal static double time;
		static int frame;

		/// <summary>Scenes loaded, in order.</summary>
		public static readonly List<string> Scenes = new List<string>();
		/// <summary>Every clip played, in order.</summary>
		public static readonly List<AudioClip> Clips = new List<AudioClip>();
		public static string AdsGameId;
		public static int AdsShown;

		internal class Routine {
			public MonoBehaviour owner;
			public string name;
			public IEnumerator it;
			public double until;
			public int frame;
			public bool stopped;
		}

		public static void Reset () {
			scene.Clear(); pending.Clear(); routines.Clear(); prefabs.Clear(); down.Clear(); up.Clear();
			Scenes.Clear(); Clips.Clear(); PlayerPrefs.saved.Clear();
			AdsGameId = null; AdsShown = 0;
			time = 0; frame = 0; Time.timeScale = 1;
			Physics.gravity = new Vector3(0, -9.81f, 0);
			Input.mousePosition = Vector3.zero;
			Application.platform = RuntimePlatform.LinuxPlayer;
		}

		/// <summary>Takes the object out of the scene, for Resources.Load to hand out under that name.</summary>
		public static void AddPrefab (string name, GameObject go) {
			foreach (GameObject g in go.Tree()) { scene.Remove(g); }
			prefabs[name] = go;
		}
		public static void Press (KeyCode key) { down.Add(key); }
		public static void Release (KeyCode key) { up.Add(key); }

		/// <summary>One frame: Start, FixedUpdate, Update, the coroutines that are due, then the destroys.</summary>
		public static void Step () {
			frame++;
			time += Time.deltaTime;
			foreach (MonoBehaviour b in Live().Where(b => !b.started)) {
				b.started = true;
				Call(b, "Start");
			}
			foreach (string phase in new[] { "FixedUpdate", "Update" }) {
				foreach (MonoBehaviour b in Live().Where(b => b.started)) { Call(b, phase); }
			}
			foreach (Routine r in routines.ToList()) {
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) { r.stopped = true; }
				if (!r.stopped && r.frame < frame && time + 1e-4 >= r.until) { Advance(r); }
			}
			routines.RemoveAll(r => r.stopped);
			// Destroyed objects get no OnDestroy here, unlike Unity.
			foreach (GameObject go in pending.ToList()) {
				go.transform.parent = null;
				foreach (GameObject g in go.Tree()) {
					g.destroyed = true;
					scene.Remove(g);
					foreach (Component c in g.components) { c.destroyed = true; }
				}
			}
			pending.Clear();
			down.Clear();
			up.Clear();
		}
		public static void Run (float seconds) {
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) { Step(); }
		}

		static List<MonoBehaviour> Live () {
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}
		internal static MethodInfo Find (Type type, string name) {
			return type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
		}
		internal static void Call (object target, string name) {
			MethodInfo m = Find(target.GetType(), name);
			if (m != null && m.GetParameters().Length == 0) {
				object r = m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
				if (r is IEnumerator e) { ((MonoBehaviour)target).Run(name, e); }
			}
		}
		internal static void Advance (Routine r) {
			r.frame = frame;
			if (!r.it.MoveNext()) {
				r.stopped = true;
				return;
			}
			WaitForSeconds w = r.it.Current as WaitForSeconds;
			r.until = w == null ? 0 : time + w.seconds;
		}
	}
}
