/*
 * Stand-in for the Unity engine (namespace UnityEngine): saved preferences, resources, audio,
 * animators, the application and the plain value types, with only the members that the scripts in
 * src/ call. PlayerPrefs are kept in a JSON file (PlayerPrefs.Path); Resources are read from the
 * Resources folder beside the program; audio plays silently for its clip's length of game time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>Saved values, written to a file at each change so that they outlast the program.</summary>
	public static class PlayerPrefs
	{
		static string path = "playerprefs.json";
		static Dictionary<string, object> values;

		public static string Path {
			get => path;
			set {
				path = value;
				values = null;
			}
		}

		static Dictionary<string, object> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, object> ();
					if (File.Exists (path)) {
						foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>> (File.ReadAllText (path))) {
							values [pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? pair.Value.GetInt32 () : pair.Value.GetString ();
						}
					}
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			return Values.TryGetValue (key, out var value) && value is int number ? number : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			return Values.TryGetValue (key, out var value) && value is string text ? text : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			Set (key, value);
		}

		public static void SetString (string key, string value)
		{
			Set (key, value);
		}

		public static void DeleteKey (string key)
		{
			Values.Remove (key);
			Save ();
		}

		public static void DeleteAll ()
		{
			Values.Clear ();
			Save ();
		}

		static void Set (string key, object value)
		{
			Values [key] = value;
			Save ();
		}

		static void Save ()
		{
			File.WriteAllText (path, JsonSerializer.Serialize (Values));
		}
	}

	/// <summary>Assets under the Resources folder, by path without extension: .txt, .png and .wav.</summary>
	public static class Resources
	{
		public static Object Load (string path)
		{
			var file = System.IO.Path.Combine (AppContext.BaseDirectory, "Resources", path);
			var name = System.IO.Path.GetFileName (path);
			if (File.Exists (file + ".txt")) {
				return new TextAsset { name = name, text = File.ReadAllText (file + ".txt") };
			}
			if (File.Exists (file + ".png")) {
				return new Sprite { name = name };
			}
			if (File.Exists (file + ".wav")) {
				return new AudioClip { name = name, length = WavLength (File.ReadAllBytes (file + ".wav")) };
			}
			return null;
		}

		public static T Load<T> (string path) where T : Object
		{
			return Load (path) as T;
		}

		/// <summary>The data chunk's size over the format chunk's bytes per second.</summary>
		static float WavLength (byte[] wav)
		{
			int bytesPerSecond = 0;
			for (int at = 12; at + 8 <= wav.Length; at += 8 + BitConverter.ToInt32 (wav, at + 4)) {
				var chunk = Encoding.ASCII.GetString (wav, at, 4);
				if (chunk == "fmt ") {
					bytesPerSecond = BitConverter.ToInt32 (wav, at + 16);
				} else if (chunk == "data") {
					return (float)BitConverter.ToInt32 (wav, at + 4) / bytesPerSecond;
				}
			}
			return 0;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
		public float length;
	}

	/// <summary>Plays silently: isPlaying lasts the clip's length of game time, or until Stop.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float volume = 1;
		public float spatialBlend;
		[NonSerialized] double playingUntil = -1;

		public bool isPlaying => EngineLoop.time < playingUntil;

		public void Play ()
		{
			if (enabled && clip != null) {
				playingUntil = EngineLoop.time + clip.length;
			}
		}

		public void Stop ()
		{
			playingUntil = -1;
		}

		public void PlayOneShot (AudioClip oneShot, float volumeScale)
		{
		}
	}

	/// <summary>Keeps the last trigger it was given.</summary>
	public class Animator : Behaviour
	{
		public string trigger;

		public void SetTrigger (string name)
		{
			trigger = name;
		}
	}

	public enum SystemLanguage
	{
		English,
		French,
		German,
		Hungarian,
		Unknown
	}

	public static class Application
	{
		/// <summary>Follows the process's UI culture (LANG=de_DE.UTF-8 gives German).</summary>
		public static SystemLanguage systemLanguage {
			get {
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName) {
				case "en":
					return SystemLanguage.English;
				case "fr":
					return SystemLanguage.French;
				case "de":
					return SystemLanguage.German;
				case "hu":
					return SystemLanguage.Hungarian;
				default:
					return SystemLanguage.Unknown;
				}
			}
		}

		public static void Quit ()
		{
			EngineLoop.quit = true;
		}

		/// <summary>There is no store here: the address is printed.</summary>
		public static void OpenURL (string url)
		{
			Console.WriteLine ("[open " + url + "]");
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static float Range (float min, float max)
		{
			return min + (float)random.NextDouble () * (max - min);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color (1, 1, 1);
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
	}

	public enum TextAnchor
	{
		UpperLeft,
		MiddleCenter
	}
}
