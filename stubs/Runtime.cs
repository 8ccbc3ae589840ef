// Stand-in for the game engine's services: Time, Random, Input, PlayerPrefs, Application, Debug.
// Not the engine itself; the host sets the frame time, the keys held and the seed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class Time {
		/// <summary>The host's fixed frame time.</summary>
		public static float deltaTime = 1f / 30f;
		public static float time;
	}

	public static class Random {
		static System.Random rng = new System.Random(1);
		public static void InitState(int seed) { rng = new System.Random(seed); }
		/// <summary>In [0, 1], both ends included.</summary>
		public static float value { get { return (float)(rng.Next(0, 16777217) / 16777216.0); } }
	}

	public static class Input {
		/// <summary>The keys that the host holds down.</summary>
		public static readonly HashSet<string> keysHeld = new HashSet<string>();
		public static bool GetKey(string name) { return keysHeld.Contains(name); }
	}

	/// <summary>Int and string values kept in the file that PLAYERPREFS_FILE names (playerprefs.json by default).</summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> values;
		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json"; } }
		static Dictionary<string, string> Values {
			get {
				if (values == null)
					values = File.Exists(Path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path)) : new Dictionary<string, string>();
				return values;
			}
		}
		static void Write() { File.WriteAllText(Path, JsonSerializer.Serialize(values)); }
		/// <summary>Forgets what was read, so that the file is read again (a new launch).</summary>
		public static void Reload() { values = null; }
		public static int GetInt(string key, int defaultValue = 0) {
			string v; return Values.TryGetValue("i:" + key, out v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}
		public static void SetInt(string key, int value) { Values["i:" + key] = value.ToString(CultureInfo.InvariantCulture); Write(); }
		public static string GetString(string key, string defaultValue = "") {
			string v; return Values.TryGetValue("s:" + key, out v) ? v : defaultValue;
		}
		public static void SetString(string key, string value) { Values["s:" + key] = value; Write(); }
		public static void DeleteAll() { Values.Clear(); Write(); }
	}

	public enum SystemLanguage { English, Japanese }

	public static class Application {
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static void Quit() { Engine.QuitRequested = true; }
		public static SystemLanguage systemLanguage {
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? SystemLanguage.Japanese : SystemLanguage.English; }
		}
	}

	public static class Debug {
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
	}
}
