// A plain stand-in of the Unity engine (UnityEngine), not Unity itself: its values and the parts
// that the game's scripts use. Nothing moves by itself and nothing is rendered; the host places
// bodies and delivers collisions and triggers, as Unity's physics would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public struct Vector3 {
		public float x;
		public float y;
		public float z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		/// <summary>True for vectors less than 1e-5 apart.</summary>
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode () { return (x, y, z).GetHashCode(); }
		public override string ToString () { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")"; }
	}

	public struct Vector4 {
		public float x;
		public float y;
		public float z;
		public float w;
		public Vector4 (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static implicit operator Vector4 (Color c) { return new Vector4(c.r, c.g, c.b, c.a); }
		public static implicit operator Color (Vector4 v) { return new Color(v.x, v.y, v.z, v.w); }
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color operator - (Color x, Color y) { return new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a); }
	}

	/// <summary>Holds euler angles only.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
		public Quaternion (Vector3 eulerAngles) { this.eulerAngles = eulerAngles; }
	}

	public static class Random {
		static System.Random rng = new System.Random();
		public static void InitState (int seed) { rng = new System.Random(seed); }
		/// <summary>Both ends in.</summary>
		public static float Range (float min, float max) { return min + (max - min) * rng.Next(0, (1 << 24) + 1) / (1 << 24); }
		/// <summary>max left out.</summary>
		public static int Range (int min, int max) { return rng.Next(min, max); }
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1;
		/// <summary>
		/// The velocity changes at once by one 0.02-second step of force over mass; nothing here
		/// ever moves a body by its velocity or by gravity, unlike Unity's physics.
		/// </summary>
		public void AddForce (Vector3 force) { velocity = velocity + force / mass * Engine.FrameTime; }
		public void AddForce (float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		/// <summary>
		/// The position is set at once, where Unity moves the body at the next physics step.
		/// </summary>
		public void MovePosition (Vector3 position) { transform.position = position; }
	}

	public class Collider : Behaviour {
		public bool isTrigger;
	}

	public class Material {
		public Color color = Color.white;
	}

	public class Renderer : Behaviour {
		public Material material = new Material();
		internal override Component Copy () {
			Renderer r = (Renderer)base.Copy();
			r.material = new Material { color = material.color };
			return r;
		}
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class Sprite : Object { }

	public class HingeJoint : Component {
		public bool useLimits;
	}

	public class Animator : Behaviour {
		Dictionary<string, object> values = new Dictionary<string, object>();
		/// <summary>The triggers set, in order, for the host to read.</summary>
		public List<string> triggers = new List<string>();
		public void SetBool (string name, bool value) { values[name] = value; }
		public bool GetBool (string name) { return values.TryGetValue(name, out object v) && (bool)v; }
		public void SetInteger (string name, int value) { values[name] = value; }
		public int GetInteger (string name) { return values.TryGetValue(name, out object v) ? (int)v : 0; }
		/// <summary>
		/// The trigger is only recorded and never consumed, unlike Unity, where a transition resets
		/// it.
		/// </summary>
		public void SetTrigger (string name) { triggers.Add(name); }
		internal override Component Copy () {
			Animator a = (Animator)base.Copy();
			a.values = new Dictionary<string, object>(values);
			a.triggers = new List<string>(triggers);
			return a;
		}
	}

	public class Animation : Behaviour {
		/// <summary>The clip last played.</summary>
		public string playing;
		public void Play (string animation) { playing = animation; }
	}

	public struct AnimatorStateInfo { }

	public abstract class StateMachineBehaviour : Object {
		public virtual void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void Play () { Engine.Clips.Add(clip); }
		public void PlayOneShot (AudioClip clip) { Engine.Clips.Add(clip); }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume = 1) { Engine.Clips.Add(clip); }
	}

	public class Camera : Behaviour {
		/// <summary>The first Camera on an active object tagged MainCamera.</summary>
		public static Camera main {
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
		/// <summary>
		/// Returns the screen point unchanged; Unity maps it through the camera into world space.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }
	}

	public enum KeyCode { Slash }
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }
	public enum TextAnchor { MiddleRight }
}
