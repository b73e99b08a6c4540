// The host: starts the first scene as the engine would, then reads a player's commands, one a line,
// until the input ends or the game quits.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Scenes.Register();
		// A fixed seed makes every run's random values repeat.
		UnityEngine.Random.InitState(1);
		// The first argument names the starting scene, and main is used without one.
		Application.LoadLevel(args.Length > 0 ? args[0] : "main");
		Engine.Step();
		Engine.Step();
		string line;
		// The loop ends on end of input or once Engine.quit is set. Preferences are saved after it
		// on either path.
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Command(line.Trim());
		}
		PlayerPrefs.Save();
		return 0;
	}

	static void Command(string line)
	{
		// The verb is the text before the first space. For example, "tap menu/btn_play_main" gives
		// verb tap and arg menu/btn_play_main, and "look" gives an empty arg.
		int space = line.IndexOf(' ');
		string verb = space < 0 ? line : line.Substring(0, space);
		string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
		GameObject target = arg == "" ? null : Engine.Locate(arg);
		// Only the three touch verbs treat a failed lookup as an error. Key and wait read arg as
		// text.
		if (arg != "" && target == null && (verb == "tap" || verb == "hold" || verb == "release")) {
			Console.WriteLine("no object " + arg + " in the scene");
			return;
		}
		switch (verb) {
			case "tap":
				// A bare "tap" passes null, and the complaint prints only when a named target
				// refuses.
				if (!Engine.Tap(target) && target != null) Console.WriteLine(arg + " takes no tap now");
				break;
			case "hold":
				if (!Engine.Hold(target) && target != null) Console.WriteLine(arg + " takes no tap now");
				break;
			case "release":
				Engine.Release(target);
				break;
			case "key":
				// The key name must match a KeyCode member, and case matters with this overload.
				if (Enum.TryParse(arg, out KeyCode key)) Engine.Key(key);
				else Console.WriteLine("no key " + arg);
				break;
			case "wait":
				float seconds;
				// The invariant culture makes "0.5" parse the same way under any system locale.
				if (float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) Engine.Run(seconds);
				else Console.WriteLine("wait takes seconds");
				break;
			case "look":
				foreach (string shown in Engine.Screen()) Console.WriteLine("  " + shown);
				break;
			// Blank lines do nothing instead of printing the help.
			case "":
				break;
			default:
				Console.WriteLine("commands: tap [PATH], hold PATH, release PATH, key NAME, wait SECONDS, look");
				break;
		}
	}
}
