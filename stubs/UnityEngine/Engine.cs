// Stand-in for the Unity player's part: the scene, the frame loop that sends the scripts their
// messages, coroutines, Invoke, physics triggers, Instantiate and level loading. The example, the
// tests and anyone who drives a scene use its public members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<string> levels = new List<string> ();
		public static List<string> drawn = new List<string> ();
		public static List<string> openedUrls = new List<string> ();

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Object> destroyQueue = new List<Object> ();
		internal static List<Routine> routines = new List<Routine> ();
		internal static List<Invoker> invokes = new List<Invoker> ();
		internal static List<AsyncOperation> loads = new List<AsyncOperation> ();
		internal static string pendingLevel;
		internal static HashSet<string> keysDown = new HashSet<string> (), keysHeld = new HashSet<string> (), clicks = new HashSet<string> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static float fixedTime;

		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public object wait; public float until; public int frame; }
		internal class Invoker { public MonoBehaviour owner; public string method; public float next, rate; }

		public static void Reset ()
		{
			foreach (var g in objects.ToArray ()) DestroyNow (g);
			foreach (var list in new IList[] { levels, drawn, openedUrls, destroyQueue, routines, invokes, loads }) list.Clear ();
			keysDown.Clear (); keysHeld.Clear (); clicks.Clear (); touching.Clear ();
			pendingLevel = null;
			fixedTime = 0;
			Time.time = Time.realtimeSinceStartup = 0;
			Time.deltaTime = 0;
			Time.frameCount = 0;
			Time.timeScale = 1;
			Input.touches = new Touch[0];
			Application.loadedLevelName = "";
			Application.loadedLevel = 0;
			Application.platform = RuntimePlatform.LinuxPlayer;
		}

		public static GameObject Prefab (string name) { return new GameObject (name, false); }
		public static void Click (string text) { clicks.Add (text); }
		public static void KeyDown (string key) { keysDown.Add (key); keysHeld.Add (key); }
		public static void KeyUp (string key) { keysHeld.Remove (key); }

		public static void Run (float seconds)
		{
			float end = Time.realtimeSinceStartup + seconds - 0.001f;
			while (Time.realtimeSinceStartup < end) Frame ();
		}

		public static void Frame (float deltaTime = 0.02f)
		{
			Time.frameCount++;
			Time.realtimeSinceStartup += deltaTime;
			float scaled = deltaTime * Time.timeScale;
			Time.time += scaled;
			foreach (var b in Behaviours ()) {
				if (b.started || !b.awoken) continue;
				b.started = true;
				if (Send (b, "Start") is IEnumerator body) StartCoroutine (b, body);
			}
			fixedTime += scaled;
			Time.deltaTime = 0.02f;
			while (fixedTime >= 0.02f - 1e-5f) {
				fixedTime -= 0.02f;
				SendAll ("FixedUpdate");
				Triggers ();
			}
			Time.deltaTime = scaled;
			SendAll ("Update");
			foreach (var i in invokes.ToArray ()) {
				if (!i.owner) invokes.Remove (i);
				else if (i.owner.gameObject.activeInHierarchy && Time.time >= i.next - 1e-4f) {
					i.next += i.rate;
					Send (i.owner, i.method);
				}
			}
			foreach (var r in routines.ToArray ()) {
				if (!r.owner) routines.Remove (r);
				else if (Ready (r)) Step (r);
			}
			SendAll ("LateUpdate");
			drawn.Clear ();
			SendAll ("OnGUI");
			keysDown.Clear ();
			clicks.Clear ();
			foreach (var o in destroyQueue.ToArray ()) {
				if (o is GameObject g) DestroyNow (g);
				else if (o is Component c && c) { c.destroyed = true; c.gameObject.components.Remove (c); }
			}
			destroyQueue.Clear ();
			if (pendingLevel != null) LoadLevel ();
		}

		public static void Quit ()
		{
			SendAll ("OnApplicationQuit", false);
			PlayerPrefs.Save ();
		}

		public static void DrawGizmos ()
		{
			drawn.Clear ();
			SendAll ("OnDrawGizmos", false);
		}

		static void LoadLevel ()
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (var g in objects.ToArray ()) if (!g.transform.root.gameObject.keep) DestroyNow (g);
			// A level name not yet in levels is added and loaded here, while Unity loads only
			// levels listed in the build settings.
			if (!levels.Contains (name)) levels.Add (name);
			Application.loadedLevelName = name;
			Application.loadedLevel = levels.IndexOf (name);
			foreach (var op in loads) op.isDone = true;
			loads.Clear ();
			SendAll ("OnLevelWasLoaded", false, Application.loadedLevel);
		}

		static IEnumerable<MonoBehaviour> Behaviours ()
		{
			return objects.ToArray ().Where (g => g && g.activeInHierarchy).SelectMany (g => g.components.ToArray ())
				.OfType<MonoBehaviour> ().Where (b => b && b.enabled);
		}

		static void SendAll (string message, bool startedOnly = true, params object[] args)
		{
			foreach (var b in Behaviours ())
				if ((b.started || !startedOnly) && b.gameObject.activeInHierarchy && b.enabled) Send (b, message, args);
		}

		/// <summary>Calls a message on a behaviour, private or public; like Unity, an exception is logged and play goes on.</summary>
		internal static object Send (MonoBehaviour target, string message, params object[] args)
		{
			var key = (target.GetType (), message);
			if (!methods.TryGetValue (key, out var method)) {
				for (Type t = target.GetType (); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == message);
				methods [key] = method;
			}
			if (method == null) return null;
			try {
				return method.Invoke (target, method.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (target.GetType () + "." + message + ": " + e.InnerException);
				return null;
			}
		}

		static void SendTo (GameObject g, string message, object arg)
		{
			if (!g || !g.activeInHierarchy) return;
			foreach (var b in g.components.ToArray ().OfType<MonoBehaviour> ())
				if (b && b.enabled) Send (b, message, arg);
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Step (r);
			return new Coroutine ();
		}

		static bool Ready (Routine r)
		{
			if (!r.owner.gameObject.activeInHierarchy) { routines.Remove (r); return false; }
			if (r.wait is WaitForSeconds) return Time.time >= r.until - 1e-4f;
			if (r.wait is WWW www) return www.isDone;
			if (r.wait is AsyncOperation op) return op.isDone;
			// Any other yielded value, including a Coroutine returned by StartCoroutine, resumes
			// on the next frame, while Unity waits for a yielded Coroutine to finish.
			return Time.frameCount > r.frame;
		}

		static void Step (Routine r)
		{
			bool more;
			try {
				more = r.body.MoveNext ();
			} catch (Exception e) {
				Console.Error.WriteLine (r.owner.GetType () + " coroutine: " + e);
				more = false;
			}
			if (!more) { routines.Remove (r); return; }
			r.wait = r.body.Current;
			r.frame = Time.frameCount;
			if (r.wait is WaitForSeconds w) r.until = Time.time + w.seconds;
		}

		/// <summary>Awake for each behaviour that has not had it, once its object is active in the scene.</summary>
		internal static void Activated (GameObject g)
		{
			if (!g.inScene || !g.activeInHierarchy) return;
			foreach (var c in g.components.ToArray ()) c.Activated ();
			foreach (Transform child in g.transform) Activated (child.gameObject);
		}

		internal static void LeaveScene (GameObject g)
		{
			g.inScene = false;
			objects.Remove (g);
			foreach (Transform child in g.transform) LeaveScene (child.gameObject);
		}

		static void DestroyNow (GameObject g)
		{
			foreach (Transform child in g.transform) DestroyNow (child.gameObject);
			g.destroyed = true;
			foreach (var c in g.components) c.destroyed = true;
			objects.Remove (g);
			if (g.transform.parent != null) g.transform.parent.children.Remove (g.transform);
		}

		/// <summary>Instantiate: copies the hierarchy with every component's fields; references into the original point into the copy.</summary>
		internal static GameObject Clone (GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object> (ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree (original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (var pair in map.ToArray ()) {
				if (!(pair.Key is Component) || pair.Key is Transform) continue;
				// Every field is copied, private and non-serialized ones too, while Unity's
				// Instantiate copies only serialized fields and leaves the rest at their defaults.
				for (Type t = pair.Key.GetType (); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue (pair.Value, Remap (f.GetValue (pair.Key), map));
				if (pair.Value is MonoBehaviour b) b.awoken = b.started = false;
			}
			EnterScene (copy);
			Activated (copy);
			return copy;
		}

		static GameObject CloneTree (GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var g = new GameObject (source.name, false) { tag = source.tag, active = source.active };
			map [source] = g;
			map [source.transform] = g.transform;
			if (parent != null) g.transform.SetParent (parent);
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			foreach (var c in source.components.Where (c => !(c is Transform))) {
				var n = (Component)Activator.CreateInstance (c.GetType (), true);
				n.gameObject = g;
				g.components.Add (n);
				map [c] = n;
			}
			foreach (Transform child in source.transform) CloneTree (child.gameObject, g.transform, map);
			return g;
		}

		static object Remap (object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (map.TryGetValue (value, out var mapped)) return mapped;
			if (!(value is Array array)) return value;
			var copy = (Array)array.Clone ();
			for (int i = 0; i < copy.Length; i++) copy.SetValue (Remap (array.GetValue (i), map), i);
			return copy;
		}

		static void EnterScene (GameObject g)
		{
			g.inScene = true;
			objects.Add (g);
			foreach (Transform child in g.transform) EnterScene (child.gameObject);
		}

		/// <summary>After each fixed step: OnTriggerStay for each overlapping pair with a trigger, OnTriggerExit for a pair that parted.</summary>
		static void Triggers ()
		{
			var colliders = Physics.Active ().ToArray ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider a = colliders [i], b = colliders [j];
					// No OnTriggerEnter is ever sent, and neither object needs a Rigidbody. Unity
					// sends OnTriggerEnter on the first overlapping step and sends trigger
					// messages only when one of the two has a Rigidbody.
					if (!(a.isTrigger || b.isTrigger) || !a.Bounds ().Intersects (b.Bounds ())) continue;
					now.Add ((a, b));
					SendTo (a.gameObject, "OnTriggerStay", b);
					SendTo (b.gameObject, "OnTriggerStay", a);
				}
			foreach (var (a, b) in touching.Where (p => !now.Contains (p)).ToArray ()) {
				SendTo (a.gameObject, "OnTriggerExit", b);
				SendTo (b.gameObject, "OnTriggerExit", a);
			}
			touching = now;
		}
	}
}
