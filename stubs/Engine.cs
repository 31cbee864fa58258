// Plain stand-in for Unity 4's static services (UnityEngine): Time, Application, Screen, Random,
// PlayerPrefs, Resources, Debug and Input, as the host drives them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Host.now; } }
		public static int frameCount { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel (int index) { Host.pendingLevel = index; }
		public static void Quit () { Host.quit = true; }
		/// <summary>
		/// This stub only prints the address, whereas Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL (string url) { Debug.Log("[OpenURL] " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is fixed at 1280 by 720 in this stub, whereas Unity reports the real window
		/// size; every layout scaled by Screen.width or height comes out at this size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Random
	{
		static System.Random generator = new System.Random(0);
		public static int seed { set { generator = new System.Random(value); } }
		public static float value { get { return (float)generator.NextDouble(); } }

		/// <summary>max is left out; a reversed range gives values between the two.</summary>
		public static int Range (int min, int max)
		{
			if (min == max) return min;
			return min < max ? generator.Next(min, max) : generator.Next(max + 1, min + 1);
		}

		public static float Range (float min, float max) { return min + value * (max - min); }
	}

	/// <summary>Kept in PlayerPrefs.txt in the working folder: loaded when the host starts, saved when it ends.</summary>
	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		static Dictionary<string, float> floats = new Dictionary<string, float>();

		public static int GetInt (string key, int defaultValue = 0) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static float GetFloat (string key, float defaultValue = 0) { float v; return floats.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetFloat (string key, float value) { floats[key] = value; }
		public static void DeleteAll () { ints.Clear(); floats.Clear(); }

		internal static void Load ()
		{
			DeleteAll();
			if (!System.IO.File.Exists(File)) return;
			foreach (string[] p in System.IO.File.ReadAllLines(File).Select(l => l.Split('\t')).Where(p => p.Length == 3))
				if (p[0] == "int") ints[p[1]] = int.Parse(p[2], CultureInfo.InvariantCulture);
				else floats[p[1]] = float.Parse(p[2], CultureInfo.InvariantCulture);
		}

		internal static void Save ()
		{
			System.IO.File.WriteAllLines(File, ints.Select(p => "int\t" + p.Key + "\t" + p.Value.ToString(CultureInfo.InvariantCulture))
				.Concat(floats.Select(p => "float\t" + p.Key + "\t" + p.Value.ToString("R", CultureInfo.InvariantCulture))));
		}
	}

	public static class Resources
	{
		/// <summary>The art is missing: a blank placeholder named by its path.</summary>
		public static Object Load (string path) { return new Texture2D { name = path }; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public enum KeyCode { None, Escape, R, A, S, Space }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static KeyCode held, down, up;
		internal static Touch[] current = new Touch[0];

		public static Touch[] touches { get { return current; } }
		public static bool GetKey (KeyCode key) { return key != KeyCode.None && held == key; }
		public static bool GetKeyDown (KeyCode key) { return key != KeyCode.None && down == key; }
		public static bool GetKeyUp (KeyCode key) { return key != KeyCode.None && up == key; }
		/// <summary>
		/// A name that is not a KeyCode member gives false here by way of KeyCode.None, unlike
		/// Unity, which throws an ArgumentException for an unknown key name.
		/// </summary>
		public static bool GetKey (string name) { return GetKey(Code(name)); }
		public static bool GetKeyDown (string name) { return GetKeyDown(Code(name)); }
		public static bool GetKeyUp (string name) { return GetKeyUp(Code(name)); }

		internal static KeyCode Code (string name)
		{
			KeyCode k;
			return Enum.TryParse(name, true, out k) ? k : KeyCode.None;
		}
	}
}
