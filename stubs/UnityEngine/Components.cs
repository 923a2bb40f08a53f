// Stand-in for Unity's built-in components (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems):
// physics boxes and rays, rendering and audio state, immediate-mode GUI and UI widgets. Drawing keeps
// only what the scripts or the host read back (Engine.drawn).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual (Vector3 min, Vector3 max) Bounds () { return (transform.position, transform.position); }
	}

	/// <summary>An axis-aligned box at the object's world position.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override (Vector3 min, Vector3 max) Bounds ()
		{
			// Unlike Unity's BoxCollider, whose center is scaled with the object and whose box
			// turns with its rotation, this box adds center unscaled and ignores rotation; only
			// size is scaled, by lossyScale.
			Vector3 c = transform.position + center, half = Vector3.Scale (size, transform.lossyScale) / 2;
			half = new Vector3 (Math.Abs (half.x), Math.Abs (half.y), Math.Abs (half.z));
			return (c - half, c + half);
		}
	}

	internal static class BoundsExtensions
	{
		public static bool Intersects (this (Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b)
		{
			return a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y && a.min.z <= b.max.z && a.max.z >= b.min.z;
		}
	}

	public class Rigidbody : Component { }

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
	}

	public static class Physics
	{
		internal static IEnumerable<Collider> Active ()
		{
			return Engine.objects.Where (g => g && g.activeInHierarchy).SelectMany (g => g.components).OfType<Collider> ().Where (c => c.enabled);
		}

		/// <summary>The nearest enabled collider that the ray enters within maxDistance; one that it starts inside is passed over.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (var c in Active ()) {
				var (min, max) = c.Bounds ();
				float enter = float.MinValue, exit = float.MaxValue;
				float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				for (int i = 0; i < 3; i++) {
					if (Math.Abs (dir [i]) < 1e-8f) {
						if (o [i] < lo [i] || o [i] > hi [i]) exit = float.MinValue;
						continue;
					}
					float t1 = (lo [i] - o [i]) / dir [i], t2 = (hi [i] - o [i]) / dir [i];
					enter = Math.Max (enter, Math.Min (t1, t2));
					exit = Math.Min (exit, Math.Max (t1, t2));
				}
				if (enter <= exit && enter >= 0 && enter <= maxDistance && enter < best) {
					best = enter;
					hitInfo = new RaycastHit { collider = c, point = origin + d * enter };
				}
			}
			return best != float.MaxValue;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object> ();
		public Color color { get { return GetColor ("_Color"); } set { SetColor ("_Color", value); } }
		public Color GetColor (string name) { return properties.TryGetValue (name, out var v) ? (Color)v : Color.white; }
		public void SetColor (string name, Color value) { properties [name] = value; }
		public Texture GetTexture (string name) { return properties.TryGetValue (name, out var v) ? (Texture)v : null; }
		public void SetTexture (string name, Texture value) { properties [name] = value; }
		public Vector2 GetTextureOffset (string name) { return properties.TryGetValue (name + "_ST", out var v) ? (Vector2)v : Vector2.zero; }
		public void SetTextureOffset (string name, Vector2 offset) { properties [name + "_ST"] = offset; }
	}

	public class Renderer : Component
	{
		public Material material { get; set; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
		public Vector4[] tangents = new Vector4[0];
		public int[] triangles = new int[0];
		public Color[] colors = new Color[0];
		public Vector2[] uv = new Vector2[0];

		public void Clear ()
		{
			vertices = normals = new Vector3[0];
			tangents = new Vector4[0];
			triangles = new int[0];
			colors = new Color[0];
			uv = new Vector2[0];
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
	}

	public class Camera : Behaviour
	{
		public float farClipPlane { get; set; } = 1000;
	}

	/// <summary>Plays for its duration after its object becomes active.</summary>
	public class ParticleSystem : Component
	{
		float startTime;
		public float playbackSpeed { get; set; } = 1;
		public float duration { get; set; } = 5;
		public bool isPlaying { get { return gameObject.activeInHierarchy && Time.time - startTime < duration; } }
		internal override void Activated () { startTime = Time.time; }
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		public bool mute { get; set; }
		/// <summary>
		/// Stays true after Play until Stop because no clip length is kept, while in Unity
		/// isPlaying turns false by itself when a non-looping clip ends.
		/// </summary>
		public bool isPlaying { get { return playing && enabled && gameObject.activeInHierarchy; } }
		public void Play () { playing = true; }
		public void Stop () { playing = false; }
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; }
	}

	public enum TextAnchor { UpperLeft }

	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}

	public class GUIStyle
	{
		public TextAnchor alignment { get; set; }
		public int fontSize { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState ();
	}

	public static class GUI
	{
		public static int depth { get; set; }
		public static Matrix4x4 matrix { get; set; }
		public static void Label (Rect position, string text) { Engine.drawn.Add (text); }
		public static void Label (Rect position, string text, GUIStyle style) { Engine.drawn.Add (text); }
		/// <summary>
		/// Draws and records nothing in this stub, not even in Engine.drawn, while Unity draws the
		/// texture.
		/// </summary>
		public static void DrawTexture (Rect position, Texture image) { }
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Leaves GUI.matrix unchanged in this stub, while Unity rotates all later GUI drawing
		/// around the pivot.
		/// </summary>
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint) { }
	}

	public static class GUILayout
	{
		public static void Label (string text) { Engine.drawn.Add (text); }
		public static void Space (float pixels) { }
		/// <summary>True once after Engine.Click with its text.</summary>
		public static bool Button (string text) { return Engine.clicks.Remove (text); }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawSphere (Vector3 center, float radius) { Engine.drawn.Add ("sphere " + center + " " + radius); }
		public static void DrawLine (Vector3 from, Vector3 to) { Engine.drawn.Add ("line " + from + " " + to); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	[RequireComponent (typeof(Image))]
	public class Button : MonoBehaviour
	{
		public bool interactable = true;
		public Image image { get { return GetComponent<Image> (); } }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventTrigger : MonoBehaviour { }
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown (PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp (PointerEventData eventData); }
}
