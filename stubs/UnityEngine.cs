/*
 * Stand-in for the Unity engine (namespace UnityEngine): the objects, components and behaviours of a
 * scene and the frame loop that drives them, with only the members that the scripts in src/ call.
 * EngineLoop is the host's part: it holds the scene, the game clock, the registered scene builders,
 * and runs one frame at a time (Start, Update, due invokes, coroutines, then a pending scene load).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>The first T on an object that is active in the scene.</summary>
		public static T FindObjectOfType<T> () where T : Object
		{
			return EngineLoop.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<T> ()).FirstOrDefault ();
		}

		/// <summary>
		/// Deep-copies the object with its components (field values copied) and children; a field that
		/// points into the copied hierarchy points at the copy. The copy is active, named "name(Clone)".
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object
		{
			var map = new Dictionary<object, object> (ReferenceEqualityComparer.Instance);
			var root = original as GameObject ?? ((Component)(Object)original).gameObject;
			var copy = Clone (root, map);
			copy.name = root.name + "(Clone)";
			copy.SetActive (true);
			foreach (var pair in map) {
				if (pair.Key is Component from && !(from is Transform)) {
					for (var type = from.GetType (); type != typeof(Component); type = type.BaseType) {
						foreach (var field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							if (field.IsDefined (typeof(NonSerializedAttribute))) {
								continue;
							}
							var value = field.GetValue (from);
							field.SetValue (pair.Value, value != null && map.TryGetValue (value, out var inCopy) ? inCopy : value);
						}
					}
				}
			}
			return (T)map [original];
		}

		static GameObject Clone (GameObject from, Dictionary<object, object> map)
		{
			var to = new GameObject (from.name);
			to.SetActive (from.activeSelf);
			map [from] = to;
			map [from.transform] = to.transform;
			to.transform.localPosition = from.transform.localPosition;
			foreach (var component in from.GetComponents<Component> ().Where (c => !(c is Transform))) {
				map [component] = to.Attach ((Component)Activator.CreateInstance (component.GetType ()));
			}
			for (int i = 0; i < from.transform.childCount; i++) {
				Clone (from.transform.GetChild (i).gameObject, map).transform.SetParent (to.transform, false);
			}
			return to;
		}
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component> ();
		internal bool destroyed;

		/// <summary>A new object in the scene, active, with its Transform.</summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			EngineLoop.objects.Add (this);
		}

		public Transform transform { get; }

		public GameObject gameObject => this;

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		/// <summary>The active object of that name, the first made.</summary>
		public static GameObject Find (string name)
		{
			return EngineLoop.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return (T)Attach (new T ());
		}

		internal Component Attach (Component component)
		{
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour behaviour) {
				EngineLoop.behaviours.Add (behaviour);
			}
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public IEnumerable<T> GetComponents<T> ()
		{
			return components.OfType<T> ();
		}

		/// <summary>Depth first, this object first; only objects active in the hierarchy count.</summary>
		public T GetComponentInChildren<T> ()
		{
			if (!activeInHierarchy) {
				return default;
			}
			var own = GetComponent<T> ();
			for (int i = 0; own == null && i < transform.childCount; i++) {
				own = transform.GetChild (i).gameObject.GetComponentInChildren<T> ();
			}
			return own;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> ()
		{
			return gameObject.GetComponentInChildren<T> ();
		}
	}

	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 position;
		public Quaternion rotation;

		public Transform parent { get; private set; }

		public int childCount => children.Count;

		/// <summary>Appends this as the last child of the new parent.</summary>
		public void SetParent (Transform newParent, bool worldPositionStays = true)
		{
			parent?.children.Remove (this);
			parent = newParent;
			newParent?.children.Add (this);
		}

		/// <summary>The direct child of that name, inactive ones too.</summary>
		public Transform Find (string childName)
		{
			return children.FirstOrDefault (c => c.name == childName);
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool started;

		public void StartCoroutine (IEnumerator routine)
		{
			EngineLoop.StartCoroutine (this, routine);
		}

		/// <summary>Starts the coroutine that the method of that name (private too) returns.</summary>
		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)EngineLoop.Call (this, methodName));
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			EngineLoop.invokes.Add (new EngineLoop.Invoke { target = this, method = methodName, due = EngineLoop.time + time, rate = repeatRate });
		}

		/// <summary>Stops every pending invoke of that name on this behaviour.</summary>
		public void CancelInvoke (string methodName)
		{
			EngineLoop.invokes.RemoveAll (i => i.target == this && i.method == methodName);
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The host's part of the engine: the scene's objects, the game clock that the host advances
	/// (in real time, or in steps in the tests), and the frame loop.
	/// </summary>
	public static class EngineLoop
	{
		internal class Invoke
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public int resumeFrame;
		}

		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static readonly List<Invoke> invokes = new List<Invoke> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal static string sceneToLoad;

		/// <summary>Game time in seconds.</summary>
		public static double time;
		public static int frame;
		/// <summary>Set by Application.Quit: the host stops its loop.</summary>
		public static bool quit;

		public static void RegisterScene (string name, Action build)
		{
			builders [name] = build;
		}

		/// <summary>Destroys the scene's objects (their coroutines and invokes stop) and builds the scene of that name.</summary>
		public static void LoadScene (string name)
		{
			objects.ForEach (o => o.destroyed = true);
			objects.Clear ();
			behaviours.Clear ();
			invokes.Clear ();
			routines.Clear ();
			sceneToLoad = null;
			builders [name] ();
		}

		/// <summary>
		/// One frame: Start for each enabled behaviour that is active and has not started, in the order the
		/// objects were made; Update; the invokes that are due; the coroutines that are due; a pending scene load.
		/// </summary>
		public static void Frame (double deltaTime)
		{
			time += deltaTime;
			frame++;
			var live = behaviours.ToArray ();
			foreach (var b in live.Where (b => !b.started && b.enabled && b.gameObject.activeInHierarchy)) {
				b.started = true;
				Call (b, "Start");
			}
			foreach (var b in live.Where (b => b.started && b.enabled && b.gameObject.activeInHierarchy)) {
				Call (b, "Update");
			}
			foreach (var i in invokes.OrderBy (i => i.due).ToArray ()) {
				if (i.due <= time && invokes.Contains (i)) {
					i.due += i.rate;
					Call (i.target, i.method);
				}
			}
			foreach (var r in routines.ToArray ()) {
				if (routines.Contains (r) && r.resumeFrame <= frame && r.resumeAt <= time) {
					if (r.owner.gameObject.activeInHierarchy) {
						Advance (r);
					} else {
						routines.Remove (r);
					}
				}
			}
			if (sceneToLoad != null) {
				LoadScene (sceneToLoad);
			}
		}

		/// <summary>The app goes to the background (true) or comes back (false).</summary>
		public static void Pause (bool pause)
		{
			foreach (var b in behaviours.ToArray ().Where (b => b.gameObject.activeInHierarchy)) {
				Call (b, "OnApplicationPause", pause);
			}
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			routines.Add (routine);
			Advance (routine);
		}

		static void Advance (Routine routine)
		{
			if (!routine.body.MoveNext ()) {
				routines.Remove (routine);
				return;
			}
			routine.resumeFrame = frame + 1;
			routine.resumeAt = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
		}

		/// <summary>Calls the method of that name, private or public, if the behaviour has one.</summary>
		internal static object Call (MonoBehaviour target, string method, params object[] args)
		{
			var key = (target.GetType (), method);
			if (!methods.TryGetValue (key, out var info)) {
				methods [key] = info = key.Item1.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			return info?.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
