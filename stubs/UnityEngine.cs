// Stand-in for the Unity engine's core classes (UnityEngine), which do not run on these machines.
// Only the members that the game's scripts, the host and the tests call; nothing is drawn or
// simulated beyond what the scripts' comments rely on. Engine.cs runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Removes the object and its children at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.destroying.Add ((GameObject)obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			Engine.kept.Add ((GameObject)target);
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			bool anull = a is null || a.destroyed, bnull = b is null || b.destroyed;
			return anull || bnull ? anull && bnull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, live;

		/// <summary>
		/// Calls the named method after the given seconds of game time, unless this is destroyed by then.
		/// </summary>
		public void Invoke (string methodName, float time) {
			Engine.invokes.Add (new Engine.Pending { owner = this, method = methodName, at = Engine.time + time });
		}

		public void StartCoroutine (string methodName) {
			Engine.Pending routine = new Engine.Pending { owner = this, method = methodName, body = (System.Collections.IEnumerator)Call (methodName) };
			Engine.coroutines.Add (routine);
			Engine.Resume (routine);
		}

		public void StopCoroutine (string methodName) {
			Engine.coroutines.RemoveAll (r => r.owner == this && r.method == methodName);
		}

		public static void print (object message) {
			Console.WriteLine (message);
		}

		/// <summary>
		/// Calls a method of this script by name, private ones too, as Unity sends its messages. An
		/// exception is printed and play goes on, as in Unity's console.
		/// </summary>
		internal object Call (string methodName, params object[] args) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return null;
			try {
				return method.Invoke (this, method.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				print (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
				return null;
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		public readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		/// <summary>
		/// Active only when this and all its parents are active.
		/// </summary>
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
			Engine.Awaken (this);
		}

		public T GetComponent<T> () {
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default (T);
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		/// <summary>
		/// Finds an active object by name.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.objects.Find (g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
		public readonly List<Transform> children = new List<Transform> ();

		public Transform GetChild (int index) {
			return children [index];
		}

		public void SetParent (Transform p) {
			if (parent != null)
				parent.children.Remove (this);
			parent = p;
			if (p != null)
				p.children.Add (this);
		}

		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			double deg = 180 / Math.PI;
			rotation.eulerAngles = new Vector3 ((float)(-Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)) * deg), (float)(Math.Atan2 (d.x, d.z) * deg), 0);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			Vector3 e = rotation.eulerAngles;
			rotation.eulerAngles = new Vector3 ((e.x + xAngle) % 360, (e.y + yAngle) % 360, (e.z + zAngle) % 360);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude {
			get { return (float)Math.Sqrt (x * x + y * y + z * z); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float f) {
			return new Vector3 (a.x * f, a.y * f, a.z * f);
		}
	}

	/// <summary>
	/// A rotation held as Euler angles in degrees: the scripts only copy, aim and spin them.
	/// </summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public static class Time {
		public static float timeScale = 1;

		public static float deltaTime {
			get { return Engine.frame * timeScale; }
		}
	}

	/// <summary>
	/// Saved values, kept in a plain file beside the program so that they survive a restart.
	/// </summary>
	public static class PlayerPrefs {
		static readonly string file = Path.Combine (AppContext.BaseDirectory, "playerprefs.txt");
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		static PlayerPrefs () {
			Load ();
		}

		public static void Load () {
			prefs.Clear ();
			if (File.Exists (file))
				foreach (string line in File.ReadAllLines (file)) {
					string[] p = line.Split ('\t');
					prefs [p [0]] = p [1] == "int" ? int.Parse (p [2]) : p [2];
				}
		}

		static void Save () {
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, object> p in prefs)
				lines.Add (p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value);
			File.WriteAllLines (file, lines);
		}

		public static int GetInt (string key, int defaultValue = 0) {
			return prefs.TryGetValue (key, out object v) && v is int i ? i : defaultValue;
		}

		public static void SetInt (string key, int value) {
			prefs [key] = value;
			Save ();
		}

		public static string GetString (string key) {
			return prefs.TryGetValue (key, out object v) && v is string s ? s : "";
		}

		public static void SetString (string key, string value) {
			prefs [key] = value;
			Save ();
		}

		public static void DeleteAll () {
			prefs.Clear ();
			Save ();
		}
	}

	public static class Application {
		/// <summary>
		/// No browser here: the address is printed.
		/// </summary>
		public static void OpenURL (string url) {
			Console.WriteLine ("Opens " + url);
		}

		public static void Quit () {
			Engine.quit = true;
		}
	}

	public class AudioClip : Object {
	}

	/// <summary>
	/// Prints the name of each clip it plays, unless muted.
	/// </summary>
	public class AudioSource : Behaviour {
		public bool mute;
		public AudioClip clip;

		public void Play () {
			PlayOneShot (clip);
		}

		public void PlayOneShot (AudioClip c) {
			if (c != null && !mute)
				Console.WriteLine ("Plays " + c.name);
		}
	}

	public class Texture : Object {
	}

	public class Material : Object {
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture> ();

		public void SetTexture (string propertyName, Texture value) {
			textures [propertyName] = value;
		}

		public Texture GetTexture (string propertyName) {
			return textures [propertyName];
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}

		public bool GetBool (string name) {
			return bools.TryGetValue (name, out bool value) && value;
		}
	}

	public class Rigidbody : Component {
		public bool useGravity = true;
	}

	public class Collider : Behaviour {
	}

	public class BoxCollider : Collider {
	}

	public class Collision {
		public GameObject gameObject;
	}

	/// <summary>
	/// Nothing is drawn here, so there are no bounds to recalculate.
	/// </summary>
	public class LODGroup : Component {
		public void RecalculateBounds () {
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static readonly Color white = new Color (1, 1, 1, 1);
		public static readonly Color cyan = new Color (0, 1, 1, 1);
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) {
		}
	}
}
