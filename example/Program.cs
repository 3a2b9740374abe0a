using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the host's part: registers the scenes, starts level 0 or the scene named as argument, and
/// runs the frames on the player's commands from standard input until its end.
/// </summary>
public class Program {

	public static void Main(string[] p_args) {
		Scenes.Register();
		Engine.LoadScene(p_args.Length > 0 ? p_args[0] : "0");

		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Run(line);
		}
	}

	// wait SECONDS, click group/name, click TEXT (a GUI button), key KEY, mic LEVEL, pause, resume, show
	public static void Run(string p_line) {
		string[] words = p_line.Trim().Split(new char[] { ' ' }, 2);
		string arg = (words.Length > 1) ? words[1] : "";
		UIControl control;

		switch (words[0]) {
		case "wait":
			Engine.Wait(float.Parse(arg, CultureInfo.InvariantCulture));
			break;
		case "click":
			if (!arg.Contains("/")) {
				Engine.ClickButton(arg);
			}
			else if (Game.GetUIManager().controls.TryGetValue(arg, out control)) {
				Engine.Click(control.gameObject);
			}
			else {
				Console.WriteLine("no control " + arg);
			}
			Engine.Frame();
			break;
		case "key":
			Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg));
			Engine.Frame();
			break;
		case "mic":
			com.unity3d.player.UnityPlayer.currentActivity.level = int.Parse(arg);
			break;
		case "pause":
			Engine.ApplicationPause(true);
			break;
		case "resume":
			Engine.ApplicationPause(false);
			break;
		case "show":
			Engine.Show();
			break;
		default:
			Console.WriteLine("commands: wait SECONDS, click group/name, click TEXT, key Escape, mic LEVEL, pause, resume, show");
			break;
		}
	}
}
