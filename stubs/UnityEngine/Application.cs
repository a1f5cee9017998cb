// Stand-in for UnityEngine's Application, Screen, Time, Resources, PlayerPrefs, Debug and the iPhone-era data types; the engine is absent here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine {
	public enum SystemLanguage { English, Japanese, Chinese, Korean, French, German, Spanish, Unknown }
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }
	public enum ThreadPriority { Low, BelowNormal, Normal, High }
	public enum iPhoneKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

	public static class iPhoneSettings {
		public static bool screenCanDarken = true;
	}

	public static class Application {
		public static int targetFrameRate = -1;
		public static ThreadPriority backgroundLoadingPriority = ThreadPriority.Normal;
		/// <summary>
		/// Only Japanese or English can come back here, chosen from the current culture, unlike
		/// Unity, which reports the device language from a longer list.
		/// </summary>
		public static SystemLanguage systemLanguage =>
			CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ja" ? SystemLanguage.Japanese : SystemLanguage.English;
		/// <summary>
		/// The platform is fixed at OSXPlayer whatever the host, unlike Unity, which reports the
		/// platform it runs on.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.OSXPlayer;
		public static bool isEditor => false;
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
		public static void Quit() => Engine.RequestQuit();
		public static void CancelQuit() => Engine.quitCancelled = true;
		public static AsyncOperation LoadLevelAsync(string levelName) {
			Engine.pendingLoad = levelName;
			return Engine.pendingOp = new AsyncOperation();
		}
	}

	public static class Screen {
		internal static int w = 640, h = 960;
		public static int width => w;
		public static int height => h;
	}

	public static class Time {
		internal static double now, sinceLoad;
		internal static float delta;
		internal static int frames;
		public static float time => (float)now;
		public static float deltaTime => delta;
		public static float timeSinceLevelLoad => (float)sinceLoad;
		public static int frameCount => frames;
	}

	public static class Resources {
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		public static Object Load(string path) => Load(path, typeof(Texture2D));
		public static Object Load(string path, Type type) {
			bool audio = typeof(AudioClip).IsAssignableFrom(type);
			string key = (audio ? "audio:" : "texture:") + path;
			// Any path yields an object, a placeholder texture or silent clip made on first
			// request, unlike Unity, which gives null when no asset exists.
			if (!cache.TryGetValue(key, out var o) || !o)
				cache[key] = o = audio ? new AudioClip { name = path } : new Texture2D(Engine.placeholderWidth, Engine.placeholderHeight) { name = path };
			return o;
		}
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };
	}

	// Kept in the file Engine.prefsPath: one "key<TAB>int|string<TAB>value" a line, with \\ \t \n \r escaped.
	public static class PlayerPrefs {
		internal static string loadedPath;
		static Dictionary<string, object> data = new Dictionary<string, object>();

		static Dictionary<string, object> Data {
			get {
				if (loadedPath == Engine.prefsPath) return data;
				loadedPath = Engine.prefsPath;
				data = new Dictionary<string, object>();
				if (File.Exists(loadedPath))
					foreach (var line in File.ReadAllLines(loadedPath)) {
						var p = line.Split('\t');
						if (p.Length != 3) continue;
						string v = Unescape(p[2]);
						if (p[1] == "int" && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) data[Unescape(p[0])] = i;
						else if (p[1] == "string") data[Unescape(p[0])] = v;
					}
				return data;
			}
		}

		static void Write() {
			string full = Path.GetFullPath(loadedPath);
			Directory.CreateDirectory(Path.GetDirectoryName(full));
			File.WriteAllLines(full, data.Select(kv => Escape(kv.Key) + "\t" + (kv.Value is int ? "int" : "string") + "\t" +
				Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		static string Unescape(string s) {
			var b = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}

		/// <summary>
		/// Each change is written to the file at once, so Save does nothing here; Unity holds
		/// changes in memory until Save or quit.
		/// </summary>
		static void Set(string key, object value) { Data[key] = value; Write(); }
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value ?? "");
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Data.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => Data.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static bool HasKey(string key) => Data.ContainsKey(key);
		public static void DeleteKey(string key) { if (Data.Remove(key)) Write(); }
		public static void Save() {}
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}
}
