// Stand-in for the Unity engine (UnityEngine): objects, components, transforms and coroutines,
// with only the members that the scripts in src/ call. Engine.cs plays the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { bool an = !a, bn = !b; return an || bn ? an && bn : ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return o is Object x ? this == x : o == null && !this; }
		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>
		/// Only a GameObject is accepted here, so a component passed in fails the cast, while Unity
		/// clones the component's whole object and returns the copied component.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Engine.Clone ((GameObject)original, position, rotation); }
		public static void Destroy (Object obj) { if (obj) Engine.destroyQueue.Add (obj); }
		/// <summary>
		/// This stub marks the root of the hierarchy to be kept even when a child is passed, while
		/// Unity applies DontDestroyOnLoad only to root objects and only logs a warning for a
		/// child.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) { ((target as GameObject) ?? ((Component)target).gameObject).transform.root.gameObject.keep = true; }

		public static Object[] FindObjectsOfType (Type type)
		{
			// Only components are searched, so typeof(GameObject) gives an empty array in this
			// stub, while Unity returns the active GameObjects.
			var found = Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).Where (c => type.IsInstanceOfType (c)).ToArray ();
			var array = Array.CreateInstance (type, found.Length);
			Array.Copy (found, array, found.Length);
			return (Object[])array;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool inScene, keep, active = true;
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }

		public GameObject (string name) : this (name, true) { }

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			if (inScene) Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// No OnEnable or OnDisable is sent here, while Unity sends them whenever an object's
		/// active state in the hierarchy changes.
		/// </summary>
		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Engine.Activated (this);
			if (was && !activeInHierarchy) Engine.routines.RemoveAll (r => !r.owner.gameObject.activeInHierarchy);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes (typeof(RequireComponent), true))
				if (!components.Any (c => r.m_Type0.IsInstanceOfType (c))) AddComponent (r.m_Type0);
			var added = (Component)Activator.CreateInstance (type, true);
			added.gameObject = this;
			components.Add (added);
			if (inScene && activeInHierarchy) added.Activated ();
			return added;
		}

		public T GetComponent<T> () { return GetComponents<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () { return components.Where (c => !c.destroyed).OfType<T> ().ToArray (); }

		/// <summary>
		/// Inactive children, and this object when it is inactive, are searched too, while Unity's
		/// one-argument form passes over inactive objects.
		/// </summary>
		public T GetComponentInChildren<T> ()
		{
			T own = GetComponent<T> ();
			if (own != null) return own;
			foreach (Transform child in transform) {
				T found = child.gameObject.GetComponentInChildren<T> ();
				if (found != null) return found;
			}
			return default(T);
		}

		/// <summary>A name, or a path "a/b/c" that the parents' names must match upward.</summary>
		public static GameObject Find (string name)
		{
			string[] parts = name.Split ('/');
			return Engine.objects.FirstOrDefault (g => g.activeInHierarchy && Matches (g.transform, parts));
		}

		static bool Matches (Transform t, string[] parts)
		{
			for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || t.name != parts [i]) return false;
			return true;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag (string tag) { return Engine.objects.FirstOrDefault (g => g.activeInHierarchy && g.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T[] GetComponents<T> () { return gameObject.GetComponents<T> (); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T> (); }
		/// <summary>Called when the component's object becomes active in the scene.</summary>
		internal virtual void Activated () { }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { Engine.invokes.Add (new Engine.Invoker { owner = this, method = methodName, next = Time.time + time, rate = repeatRate }); }

		internal override void Activated ()
		{
			if (awoken) return;
			awoken = true;
			Engine.Send (this, "Awake");
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get { return parentTransform; } set { SetParent (value); } }
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }

		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); } }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale (parentTransform.lossyScale, localPosition); }
			set { localPosition = parentTransform == null ? value : Vector3.Scale (Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position), Inverse (parentTransform.lossyScale)); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		static Vector3 Inverse (Vector3 v) { return new Vector3 (1 / v.x, 1 / v.y, 1 / v.z); }

		/// <summary>Keeps the world pose. Under an object outside the scene (a prefab) the child leaves the scene too.</summary>
		public void SetParent (Transform p)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (parentTransform != null) parentTransform.children.Remove (this);
			parentTransform = p;
			if (p != null) {
				p.children.Add (this);
				if (!p.gameObject.inScene) Engine.LeaveScene (gameObject);
			}
			position = pos;
			rotation = rot;
			localScale = p == null ? scale : Vector3.Scale (scale, Inverse (p.lossyScale));
		}

		public void LookAt (Transform target)
		{
			Vector3 direction = target.position - position;
			if (direction != Vector3.zero) rotation = Quaternion.LookRotation (direction);
		}

		public void Translate (Vector3 translation) { position += rotation * translation; }
		public void Rotate (Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis (angle, axis); }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent (Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public sealed class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }
	public sealed class ExecuteInEditMode : Attribute { }

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}
}
