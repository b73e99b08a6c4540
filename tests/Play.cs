// Plays the game in the tests through the host's scene builders and the engine stand-in's loop.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	// A fresh run: empty save folder, seeded Random, the first scene loaded and started.
	public static void Start(string scene, Action save = null)
	{
		Engine.Reset();
		Engine.output = line => { };
		// Each run gets its own folder, named by a new GUID, so save files from earlier runs are
		// never read.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "swordgame-tests", Guid.NewGuid().ToString("N"));
		Scenes.Register();
		// A fixed seed makes random outcomes repeat from run to run.
		UnityEngine.Random.InitState(1);
		// These settings are static, so they outlive a run and must be reset here.
		btn_MusicAndSound_ingame.count_music = btn_MusicAndSound_ingame.count_sound = 0;
		btn_MusicAndSound_ingame.is_sound = btn_MusicAndSound_ingame.is_music = 1;
		// This runs after the save folder is set and before the level loads, so whatever it writes
		// is there when the scene starts.
		if (save != null) save();
		Application.LoadLevel(scene);
		Engine.Step();
		Engine.Step();
	}

	public static GameObject Find(string path)
	{
		GameObject go = Engine.Locate(path);
		Assert.True(go != null, "no object " + path);
		return go;
	}

	public static void Tap(string path)
	{
		Assert.True(Engine.Tap(Find(path)), path + " takes no tap");
	}

	public static void Wait(float seconds) { Engine.Run(seconds); }

	/// <summary>
	/// The two spaces after the path keep "box" from matching "boxes".
	/// </summary>
	public static bool Shows(string path) { return Engine.Screen().Any(line => line.StartsWith(path + "  ") || line.Contains("/" + path + "  ")); }

	/// <summary>
	/// Unlike Tap, this returns false instead of failing the test.
	/// </summary>
	public static bool TryTap(string path)
	{
		GameObject go = Engine.Locate(path);
		return go != null && Engine.Tap(go);
	}

	public static void NoErrors()
	{
		// "no receiver" catches the Animator's log line for an event that no component handled.
		Assert.DoesNotContain(Engine.log, line => line.Contains("Exception") || line.Contains("couldn't be called") || line.Contains("no receiver"));
	}
}
