// A plain stand-in for the Unity engine (not Unity itself): time, screen, input, saved settings,
// scene loading, resources and logging. The frame loop in Engine.cs drives them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>Set by the host; 1280x720 by default.</summary>
		public static int width = 1280, height = 720;
	}

	public enum KeyCode { None = 0, Escape = 27, Space = 32 }

	public static class Input
	{
		internal static bool mouseDown;
		internal static KeyCode keyDown, keyUp;

		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only button 0 can ever report a press here, while Unity also reports the right and
		/// middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		/// <summary>
		/// GetKey answers exactly as GetKeyDown does; in Unity GetKey stays true on every frame a
		/// key is held, and GetKeyDown only on the first.
		/// </summary>
		public static bool GetKey(KeyCode key) { return key != KeyCode.None && keyDown == key; }
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && keyDown == key; }
		public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && keyUp == key; }
		public static bool anyKeyDown { get { return mouseDown || keyDown != KeyCode.None; } }
	}

	/// <summary>Keys in memory; Save writes them all to PlayerPrefs.txt in the working directory,
	/// which is read back once, before any other use.</summary>
	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, object> keys;

		static Dictionary<string, object> Keys
		{
			get
			{
				if (keys != null) return keys;
				keys = new Dictionary<string, object>();
				if (System.IO.File.Exists(File))
					foreach (string line in System.IO.File.ReadAllLines(File))
					{
						string[] part = line.Split('\t');
						if (part.Length == 3) keys[Uri.UnescapeDataString(part[1])] = part[0] == "i" ? int.Parse(part[2], CultureInfo.InvariantCulture) : (object)Uri.UnescapeDataString(part[2]);
					}
				return keys;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Keys.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { Keys[key] = value; }
		public static string GetString(string key) { return Keys.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { Keys[key] = value; }
		public static void DeleteAll() { Keys.Clear(); }

		public static void Save()
		{
			var lines = new List<string>();
			foreach (var pair in Keys)
				lines.Add((pair.Value is int ? "i\t" : "s\t") + Uri.EscapeDataString(pair.Key) + "\t" +
					(pair.Value is int i ? i.ToString(CultureInfo.InvariantCulture) : Uri.EscapeDataString((string)pair.Value)));
			System.IO.File.WriteAllLines(File, lines);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel(int index) { Engine.RequestLoad(index < Engine.scenes.Count ? Engine.scenes[index] : index.ToString(CultureInfo.InvariantCulture), index); }
		public static void LoadLevel(string name) { Engine.RequestLoad(name, Engine.scenes.IndexOf(name)); }
		/// <summary>
		/// Quit and OpenURL only add a line to the engine log, whereas Unity quits a built player
		/// or opens the address.
		/// </summary>
		public static void Quit() { Engine.Log("Quit"); }
		public static void OpenURL(string url) { Engine.Log("OpenURL " + url); }
	}

	public static class Resources
	{
		/// <summary>A Texture2D named path when Resources/&lt;path&gt;.png lies beside the program.</summary>
		public static Object Load(string path)
		{
			if (!System.IO.File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))) return null;
			return new Texture2D(0, 0) { name = path };
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log("Log " + Convert.ToString(message, CultureInfo.InvariantCulture)); }
	}

	public enum AndroidActivityIndicatorStyle { Large = 0 }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { Engine.Log("ActivityIndicator"); }
	}

	public static class Gizmos
	{
		public static Color color;
		/// <summary>
		/// Draws nothing, unlike Unity, which draws the sphere in the Scene view.
		/// </summary>
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
