// Stand-in for the part of the Unity engine that plays the game: scene loads, frames of 0.02 s,
// Awake, OnEnable, Start and Update, Invoke, coroutines, destroys, and the trigger and collision
// messages of the contacts that the host declares (no physics is simulated). Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine {
		public const float frame = 0.02f;
		/// <summary>
		/// Scenes are not files here: the host registers a builder for each scene name.
		/// </summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		internal static readonly List<GameObject> kept = new List<GameObject> (), destroying = new List<GameObject> ();
		internal static readonly List<Pending> invokes = new List<Pending> (), coroutines = new List<Pending> ();
		static readonly List<GameObject[]> contacts = new List<GameObject[]> ();
		internal static double time;
		internal static string next;
		static bool loading;

		/// <summary>
		/// An Invoke, or a coroutine with its body, waiting for its game time.
		/// </summary>
		internal class Pending {
			public MonoBehaviour owner;
			public string method;
			public double at;
			public IEnumerator body;
		}

		/// <summary>
		/// A new start of the program: of the last run only the saved PlayerPrefs are left.
		/// </summary>
		public static void Reset () {
			foreach (GameObject g in objects.ToArray ())
				Kill (g);
			kept.Clear ();
			destroying.Clear ();
			invokes.Clear ();
			coroutines.Clear ();
			contacts.Clear ();
			next = null;
			time = 0;
			quit = false;
			Time.timeScale = 1;
			PlayerPrefs.Load ();
		}

		/// <summary>
		/// Destroys every object but the roots given to DontDestroyOnLoad, builds the named scene,
		/// then runs all its Awakes.
		/// </summary>
		public static void Load (string scene) {
			foreach (GameObject g in objects.ToArray ())
				if (g.transform.parent == null && !kept.Contains (g))
					Kill (g);
			loading = true;
			scenes [scene] ();
			loading = false;
			foreach (GameObject g in objects.ToArray ())
				if (g.transform.parent == null)
					Awaken (g);
		}

		/// <summary>
		/// For the scripts of an object and of its children: Awake, once, when the object is active,
		/// and OnEnable each time an enabled script's object becomes active.
		/// </summary>
		internal static void Awaken (GameObject g) {
			if (loading)
				return;
			bool active = g.activeInHierarchy;
			foreach (Component c in g.components.ToArray ())
				if (c is MonoBehaviour b) {
					if (active && !b.awoken) {
						b.awoken = true;
						b.Call ("Awake");
					}
					bool was = b.live;
					b.live = active && b.enabled;
					if (b.live && !was)
						b.Call ("OnEnable");
				}
			foreach (Transform child in g.transform.children.ToArray ())
				Awaken (child.gameObject);
		}

		public static void Run (float seconds) {
			for (int i = (int)Math.Round (seconds / frame); i > 0 && !quit; i--)
				Frame ();
		}

		public static void Frame () {
			if (next != null) {
				string scene = next;
				next = null;
				Load (scene);
			}
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy) {
					b.started = true;
					b.Call ("Start");
				}
			// One physics step a frame, none while time is frozen.
			if (Time.timeScale > 0) {
				contacts.RemoveAll (c => !c [0].activeInHierarchy || !c [1].activeInHierarchy);
				foreach (GameObject[] c in contacts.ToArray ())
					Send (c [0], c [1], "OnTriggerStay");
			}
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
					b.Call ("Update");
			time += Time.deltaTime;
			foreach (Pending p in invokes.ToArray ())
				if (p.at <= time + 1e-4) {
					invokes.Remove (p);
					if (!p.owner.destroyed)
						p.owner.Call (p.method);
				}
			foreach (Pending r in coroutines.ToArray ())
				if (!r.owner.gameObject.activeInHierarchy)
					coroutines.Remove (r);
				else if (r.at <= time + 1e-4 && coroutines.Contains (r))
					Resume (r);
			foreach (GameObject g in destroying.ToArray ())
				Kill (g);
			destroying.Clear ();
		}

		internal static void Resume (Pending routine) {
			if (routine.body.MoveNext ())
				routine.at = time + (routine.body.Current is WaitForSeconds w ? w.seconds : 0);
			else
				coroutines.Remove (routine);
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> list = new List<MonoBehaviour> ();
			foreach (GameObject g in objects)
				foreach (Component c in g.components)
					if (c is MonoBehaviour b)
						list.Add (b);
			return list;
		}

		static void Kill (GameObject g) {
			if (g.destroyed)
				return;
			g.destroyed = true;
			g.activeSelf = false;
			foreach (Component c in g.components)
				c.destroyed = true;
			foreach (Transform child in g.transform.children.ToArray ())
				Kill (child.gameObject);
			g.transform.SetParent (null);
			objects.Remove (g);
		}

		/// <summary>
		/// Object a drives into trigger b: both get OnTriggerEnter now, and OnTriggerStay on each
		/// physics step until the contact ends.
		/// </summary>
		public static void Enter (GameObject a, GameObject b) {
			if (!a.activeInHierarchy || !b.activeInHierarchy)
				return;
			contacts.Add (new[] { a, b });
			Send (a, b, "OnTriggerEnter");
		}

		public static void Exit (GameObject a, GameObject b) {
			if (contacts.RemoveAll (c => c [0] == a && c [1] == b) > 0)
				Send (a, b, "OnTriggerExit");
		}

		public static void Hit (GameObject a, GameObject b) {
			Deliver (a, "OnCollisionEnter", new Collision { gameObject = b });
			Deliver (b, "OnCollisionEnter", new Collision { gameObject = a });
		}

		static void Send (GameObject a, GameObject b, string message) {
			Deliver (b, message, a.GetComponent<Collider> ());
			Deliver (a, message, b.GetComponent<Collider> ());
		}

		/// <summary>
		/// Physics messages go to disabled scripts too, never to inactive objects.
		/// </summary>
		static void Deliver (GameObject g, string message, object other) {
			if (g.activeInHierarchy)
				foreach (Component c in g.components.ToArray ())
					if (c is MonoBehaviour b)
						b.Call (message, other);
		}
	}
}
