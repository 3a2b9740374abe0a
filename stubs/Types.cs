// Stand-in for the Unity engine (namespace UnityEngine): time, input, GUI, screen, random numbers,
// maths, the log, PlayerPrefs, Application and the value types the scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public enum KeyCode { None = 0, Escape = 27 }

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public enum AnimationBlendMode { Blend = 0, Additive = 1 }

	public sealed class SleepTimeout {
		public const int NeverSleep = -1;
	}

	// The host sets the frame time (Engine.frameTime); the time scales with timeScale.
	public sealed class Time {
		internal static double s_time;
		public static float timeScale = 1f;

		public static float time {
			get { return (float)s_time; }
		}

		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public sealed class Input {
		internal static HashSet<KeyCode> s_keys = new HashSet<KeyCode>();

		// A key the host presses goes down and up in the same frame.
		public static bool GetKeyDown(KeyCode p_key) {
			return s_keys.Contains(p_key);
		}

		public static bool GetKeyUp(KeyCode p_key) {
			return s_keys.Contains(p_key);
		}
	}

	// What OnGUI draws in a frame; printed when it changes, rectangles aside.
	public sealed class GUI {
		internal static List<string> s_shown = new List<string>();
		internal static string s_printed;
		internal static string s_clicked;
		private static List<string> s_frame = new List<string>();

		public static void DrawTexture(Rect p_rect, Texture p_texture) {
			s_frame.Add("texture " + p_texture + " at " + p_rect);
		}

		public static void Box(Rect p_rect, string p_text) {
			s_frame.Add("box \"" + p_text + "\" at " + p_rect);
		}

		/// <summary>
		/// Reports a click only when the host has named this exact text as clicked, and End clears
		/// that name every frame; Unity's GUI.Button returns true when the user releases the button
		/// over it.
		/// </summary>
		public static bool Button(Rect p_rect, string p_text) {
			s_frame.Add("button \"" + p_text + "\" at " + p_rect);
			return p_text == s_clicked;
		}

		internal static void Begin() {
			s_frame = new List<string>();
		}

		internal static void End() {
			s_shown = s_frame;
			s_clicked = null;
			string text = string.Join(", ", s_frame.Select(item => item.Substring(0, item.LastIndexOf(" at "))));
			if (text != (s_printed ?? "")) {
				Engine.Print("GUI shows: " + text);
			}
			s_printed = text;
		}
	}

	/// <summary>
	/// The size is fixed at 320 by 480 unless something sets it, while Unity reports the real
	/// screen size.
	/// </summary>
	public sealed class Screen {
		public static int width = 320;
		public static int height = 480;
		public static int sleepTimeout;
	}

	// Seeded by the host through seed.
	public sealed class Random {
		private static System.Random s_random = new System.Random();

		public static int seed {
			set { s_random = new System.Random(value); }
		}

		public static int Range(int p_min, int p_max) {
			return p_min < p_max ? s_random.Next(p_min, p_max) : p_min;
		}
	}

	public struct Mathf {
		public const float Deg2Rad = (float)Math.PI / 180f;

		public static float Pow(float p_f, float p_p) {
			return (float)Math.Pow(p_f, p_p);
		}

		public static int CeilToInt(float p_f) {
			return (int)Math.Ceiling(p_f);
		}

		public static int Clamp(int p_value, int p_min, int p_max) {
			return Math.Min(Math.Max(p_value, p_min), p_max);
		}

		public static float Clamp01(float p_value) {
			return Math.Min(Math.Max(p_value, 0f), 1f);
		}

		public static float InverseLerp(float p_from, float p_to, float p_value) {
			return p_from == p_to ? 0f : Clamp01((p_value - p_from) / (p_to - p_from));
		}
	}

	public sealed class Debug {
		public static void Log(object p_message) {
			Engine.Err.WriteLine(p_message);
		}

		public static void LogError(object p_message) {
			Engine.Err.WriteLine("Error: " + p_message);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float p_r, float p_g, float p_b, float p_a = 1f) {
			r = p_r;
			g = p_g;
			b = p_b;
			a = p_a;
		}

		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public static Color red { get { return new Color(1f, 0f, 0f); } }
		public static Color green { get { return new Color(0f, 1f, 0f); } }
		public static Color yellow { get { return new Color(1f, 0.92f, 0.016f); } }

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float p_x, float p_y) {
			x = p_x;
			y = p_y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float p_x, float p_y, float p_z) {
			x = p_x;
			y = p_y;
			z = p_z;
		}

		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

		public static Vector3 operator +(Vector3 p_a, Vector3 p_b) {
			return new Vector3(p_a.x + p_b.x, p_a.y + p_b.y, p_a.z + p_b.z);
		}

		public static Vector3 operator *(Vector3 p_a, float p_d) {
			return new Vector3(p_a.x * p_d, p_a.y * p_d, p_a.z * p_d);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float p_x, float p_y, float p_width, float p_height) {
			x = p_x;
			y = p_y;
			width = p_width;
			height = p_height;
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "(x:{0}, y:{1}, width:{2}, height:{3})", x, y, width, height);
		}
	}

	// A plain key=value file, its path in the environment variable PLAYERPREFS_FILE (else
	// PlayerPrefs.txt in the working folder), kept across runs.
	public sealed class PlayerPrefs {
		internal static Dictionary<string, string> s_prefs;

		private static string FilePath {
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; }
		}

		private static Dictionary<string, string> Prefs {
			get {
				if (s_prefs == null) {
					s_prefs = new Dictionary<string, string>();
					if (File.Exists(FilePath)) {
						foreach (string line in File.ReadAllLines(FilePath).Where(line => line.Contains("="))) {
							s_prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
						}
					}
				}
				return s_prefs;
			}
		}

		public static int GetInt(string p_key, int p_default = 0) {
			string text;
			int value;
			return Prefs.TryGetValue(p_key, out text) && int.TryParse(text, out value) ? value : p_default;
		}

		public static void SetInt(string p_key, int p_value) {
			Prefs[p_key] = p_value.ToString(CultureInfo.InvariantCulture);
		}

		public static string GetString(string p_key, string p_default = "") {
			string text;
			return Prefs.TryGetValue(p_key, out text) ? text : p_default;
		}

		public static void SetString(string p_key, string p_value) {
			Prefs[p_key] = p_value;
		}

		/// <summary>
		/// Only Save writes the file, and Quit here does not save, while Unity also writes the
		/// preferences when the application quits.
		/// </summary>
		public static void Save() {
			File.WriteAllLines(FilePath, Prefs.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public sealed class Application {
		/// <summary>
		/// This is always false here, whereas Unity gives true when running inside the editor.
		/// </summary>
		public static bool isEditor {
			get { return false; }
		}

		// The level is built by its registered builder in the next frame.
		public static AsyncOperation LoadLevelAsync(int p_index) {
			return Engine.LoadAsync(p_index.ToString(), false);
		}

		public static AsyncOperation LoadLevelAdditiveAsync(string p_name) {
			return Engine.LoadAsync(p_name, true);
		}

		/// <summary>
		/// Only prints the URL, while Unity opens it in the browser or the matching app.
		/// </summary>
		public static void OpenURL(string p_url) {
			Engine.Print("open URL: " + p_url);
		}

		/// <summary>
		/// Prints and sets Engine.quit rather than ending the application as Unity does in a player
		/// build.
		/// </summary>
		public static void Quit() {
			Engine.Print("quit");
			Engine.quit = true;
		}
	}

	// No graphics device: the stand-in draws nothing.
	public sealed class SystemInfo {
		public static string graphicsDeviceName = "none (stand-in)";
		public static string graphicsDeviceVersion = "none";
		public static int graphicsShaderLevel = 0;
	}
}
