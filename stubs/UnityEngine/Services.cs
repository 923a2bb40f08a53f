// Stand-in for Unity's player services (UnityEngine): time, application and level loading,
// PlayerPrefs kept in a file, input, screen, quality, logging, Social, and WWW over real HTTP.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage { get; set; } =
			Enum.TryParse (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "iv" ? "Unknown" : new CultureInfo (CultureInfo.CurrentCulture.TwoLetterISOLanguageName).EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;

		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel (string name) { Engine.pendingLevel = name; }

		public static AsyncOperation LoadLevelAsync (string name)
		{
			var op = new AsyncOperation ();
			Engine.pendingLevel = name;
			Engine.loads.Add (op);
			return op;
		}

		public static void OpenURL (string url)
		{
			Engine.openedUrls.Add (url);
			Debug.Log ("OpenURL " + url);
		}
	}

	/// <summary>Kept in memory; read on first use from the file that PLAYERPREFS_FILE names (or another, once it names another), written there by Save.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		static string FilePath {
			get {
				return Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ??
					Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".config", "unity3d", "prefs");
			}
		}

		static Dictionary<string, object> Values {
			get {
				if (values != null && loadedFrom == FilePath) return values;
				loadedFrom = FilePath;
				values = new Dictionary<string, object> ();
				if (File.Exists (loadedFrom))
					foreach (var line in File.ReadAllLines (loadedFrom)) {
						string[] f = line.Split ('\t');
						string key = Uri.UnescapeDataString (f [1]), text = Uri.UnescapeDataString (f [2]);
						values [key] = f [0] == "i" ? int.Parse (text, CultureInfo.InvariantCulture) : f [0] == "f" ? float.Parse (text, CultureInfo.InvariantCulture) : (object)text;
					}
				return values;
			}
		}

		static T Get<T> (string key, T defaultValue) { return Values.TryGetValue (key, out var v) && v is T t ? t : defaultValue; }
		public static int GetInt (string key) { return Get (key, 0); }
		public static float GetFloat (string key) { return Get (key, 0f); }
		public static string GetString (string key) { return Get (key, ""); }
		public static void SetInt (string key, int value) { Values [key] = value; }
		public static void SetFloat (string key, float value) { Values [key] = value; }
		public static void SetString (string key, string value) { Values [key] = value; }
		public static void DeleteAll () { Values.Clear (); }

		public static void Save ()
		{
			Directory.CreateDirectory (Path.GetDirectoryName (Path.GetFullPath (FilePath)));
			File.WriteAllLines (FilePath, Values.Select (p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" +
				Uri.EscapeDataString (p.Key) + "\t" + Uri.EscapeDataString (Convert.ToString (p.Value, CultureInfo.InvariantCulture))));
		}
	}

	public static class QualitySettings
	{
		static int level;
		public static void SetQualityLevel (int index, bool applyExpensiveChanges) { level = index; }
		public static int GetQualityLevel () { return level; }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	public static class Screen
	{
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 640;
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		public static Touch[] touches { get; set; } = new Touch[0];
		public static bool GetKeyDown (string name) { return Engine.keysDown.Contains (name); }
		public static bool GetKey (KeyCode key) { return Engine.keysHeld.Contains (key.ToString ().ToLowerInvariant ()); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
	}

	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new LocalPlatform ();
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore (long score, string board, Action<bool> callback) { Active.ReportScore (score, board, callback); }

		/// <summary>Unity's own platform in the player: it signs no one in.</summary>
		class LocalPlatform : ISocialPlatform, ILocalUser
		{
			public ILocalUser localUser { get { return this; } }
			public void Authenticate (Action<bool> callback) { callback (false); }
			public void ReportScore (long score, string board, Action<bool> callback) { callback (false); }
			public void ShowLeaderboardUI () { Debug.Log ("ShowLeaderboardUI: no one signed in"); }
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
	}

	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>> ();
		public void AddField (string fieldName, string value) { fields.Add (new KeyValuePair<string, string> (fieldName, value)); }
	}

	/// <summary>A real GET, or a POST of the form's fields, through the http_proxy that the environment names.</summary>
	public sealed class WWW
	{
		readonly Task task;
		byte[] bytes = new byte[0];

		public WWW (string url) : this (url, null) { }
		public WWW (string url, WWWForm form) { task = Fetch (url, form); }

		public bool isDone { get { return task.IsCompleted; } }
		public string error { get; private set; }
		public string text { get { return Encoding.UTF8.GetString (bytes); } }

		/// <summary>Sized from the PNG header; other data gives Unity's 8 x 8 question-mark texture.</summary>
		public Texture2D texture {
			get {
				if (bytes.Length < 24 || bytes [1] != 'P' || bytes [2] != 'N' || bytes [3] != 'G') return new Texture2D (8, 8);
				Func<int, int> at = i => bytes [i] << 24 | bytes [i + 1] << 16 | bytes [i + 2] << 8 | bytes [i + 3];
				return new Texture2D (at (16), at (20));
			}
		}

		async Task Fetch (string url, WWWForm form)
		{
			string proxy = Environment.GetEnvironmentVariable ("http_proxy") ?? Environment.GetEnvironmentVariable ("HTTP_PROXY");
			var handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty (proxy), Proxy = string.IsNullOrEmpty (proxy) ? null : new WebProxy (proxy) };
			try {
				using (var client = new HttpClient (handler) { Timeout = TimeSpan.FromSeconds (10) }) {
					var response = form == null ? await client.GetAsync (url) : await client.PostAsync (url, new FormUrlEncodedContent (form.fields));
					bytes = await response.Content.ReadAsByteArrayAsync ();
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.Message;
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore (long score, string board, Action<bool> callback);
		void ShowLeaderboardUI ();
	}

	public interface ILocalUser
	{
		void Authenticate (Action<bool> callback);
	}
}
