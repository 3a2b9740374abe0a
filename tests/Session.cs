using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh, as the example does, on PlayerPrefs of its own, and drives it with the
/// example's commands.
/// </summary>
public class Session {

	public static StringWriter s_out;
	public static StringWriter s_err;

	public static void Start(string p_scene, params string[] p_prefs) {
		foreach (Type type in typeof(GameStats).Assembly.GetTypes()) {
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (!field.IsInitOnly && !field.IsLiteral) {
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				}
			}
		}
		Engine.Reset();
		string prefs = Path.GetTempFileName();
		File.WriteAllLines(prefs, p_prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Engine.Out = s_out = new StringWriter();
		Engine.Err = s_err = new StringWriter();
		UnityEngine.Random.seed = 1;
		Scenes.Register();
		Engine.LoadScene(p_scene);
	}

	// The game scene on a second start, past the free-app popup, with these points
	public static void StartGame(int p_points, params string[] p_prefs) {
		Start("Game", new[] { "id_1stopen=1", "IntimacyPts=" + p_points }.Concat(p_prefs).ToArray());
		Run("wait 0.1");
	}

	public static void Run(params string[] p_lines) {
		foreach (string line in p_lines) {
			Program.Run(line);
		}
	}

	// The printout since the last call
	public static string Output() {
		string text = s_out.ToString();
		s_out.GetStringBuilder().Clear();
		return text;
	}

	// What is on screen now
	public static string Show() {
		Output();
		Run("show");
		return Output();
	}

	public static int Points() {
		return GameStats.GetInstance().intimacyPts;
	}

	public static string State() {
		return UIController.instance.uiMachine.GetCurrentState();
	}

	public static string HoursAgo(double p_hours) {
		return "last_open=" + DateTime.Now.AddHours(-p_hours).ToFileTime();
	}
}
