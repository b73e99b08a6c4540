// Stand-in for the game engine's static services: Application (scene loads through the host's
// builders, Quit, persistentDataPath), PlayerPrefs kept in a file, Random, Time, Input, SystemInfo
// and Debug.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		static string dataPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "swordgame");

		// A folder that exists, as on the engine; the host or a test can point it elsewhere.
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { dataPath = value; }
		}

		public static void LoadLevel(string name) { Engine.pendingLoad = name; }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			var op = new AsyncOperation { scene = name };
			Engine.loads.Add(op);
			return op;
		}

		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string File { get { return System.IO.Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != File) {
					loadedFrom = File;
					values = new Dictionary<string, string>();
					if (System.IO.File.Exists(File)) {
						foreach (string line in System.IO.File.ReadAllLines(File)) {
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
					}
				}
				return values;
			}
		}

		static string Get(string key) { return Values.TryGetValue(key, out string v) ? v : null; }

		public static int GetInt(string key) { int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v); return v; }

		public static float GetFloat(string key) { float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float v); return v; }

		public static string GetString(string key) { return Get(key) ?? ""; }

		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }

		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }

		public static void SetString(string key, string value) { Values[key] = value; }

		public static void Save()
		{
			var lines = new List<string>();
			foreach (var pair in Values) lines.Add(pair.Key + "\t" + pair.Value);
			System.IO.File.WriteAllLines(File, lines);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed) { random = new System.Random(seed); }

		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 1/30 s here; the engine gives each frame's real length.
		/// </summary>
		public static float deltaTime { get { return Engine.deltaTime; } }
	}

	public enum KeyCode { A, Escape, Mouse0 }

	public static class Input
	{
		/// <summary>
		/// Keys other than Mouse0 read true only in the frame of Engine.Key, while the engine's
		/// GetKey stays true as long as a key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return key == KeyCode.Mouse0 ? Engine.mouseHeld : Engine.keysDown.Contains(key); }

		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Reports the garbage collector's available memory in MB, not the device's RAM as the
		/// engine does.
		/// </summary>
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
	}
}
