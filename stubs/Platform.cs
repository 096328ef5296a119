// Stand-in for UnityEngine's platform: time, screen, input, the application and PlayerPrefs.
// Only the members that the game's scripts call; the host sets the input through Engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime, time, timeSinceLevelLoad;
		public static float timeScale = 1;
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	public enum TouchPhase { Began, Moved, Ended }
	public enum KeyCode { Space, Escape }
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		internal static Touch[] touches = new Touch[0];
		internal static bool held, down, up;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		public static bool GetMouseButtonDown (int button) { return down; }
		public static bool GetMouseButton (int button) { return held; }
		public static bool GetMouseButtonUp (int button) { return up; }
		public static bool GetKey (KeyCode key) { return keys.Contains(key); }
		public static bool GetButtonDown (string buttonName) { return buttonName == "Jump" && pressed.Contains(KeyCode.Space); }
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName;

		// Takes effect at the end of the frame.
		public static void LoadLevel (string name) { Engine.level = name; }
		public static void Quit () {
			Console.WriteLine("[app] Quit");
			Engine.quit = true;
		}
		public static void OpenURL (string url) { Console.WriteLine("[app] OpenURL " + url); }
	}

	// Kept in memory; Save writes them to playerprefs.txt in the current folder, or to the file
	// that the environment variable PLAYERPREFS names, which is read at first use.
	public static class PlayerPrefs {
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs () {
			if (prefs == null) {
				prefs = new Dictionary<string, string>();
				if (File.Exists(FileName()))
					foreach (string line in File.ReadAllLines(FileName()))
						prefs[line.Split('\t')[0]] = line.Substring(line.IndexOf('\t') + 1);
			}
			return prefs;
		}
		static string FileName () { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; }

		public static int GetInt (string key) { int value; return int.TryParse(GetString(key), out value) ? value : 0; }
		public static void SetInt (string key, int value) { SetString(key, value.ToString()); }
		public static string GetString (string key) { string value; return Prefs().TryGetValue(key, out value) ? value : ""; }
		public static void SetString (string key, string value) { Prefs()[key] = value; }
		public static void DeleteAll () { Prefs().Clear(); }
		public static void Save () { File.WriteAllLines(FileName(), Prefs().Select(p => p.Key + "\t" + p.Value)); }
	}
}
