// Stand-in for the Unity engine's runtime statics: time, screen, application, log, input (a device
// state that the host sets), player preferences (a key=value file) and the old network's state. Not
// the engine.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		private static float g_timeScale = 1;

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale { get { return g_timeScale; } set { g_timeScale = value; } }

		internal static void Advance(float a_seconds)
		{
			frameCount++;
			realtimeSinceStartup += a_seconds;
			deltaTime = a_seconds * g_timeScale;
			time += deltaTime;
		}

		/// <summary>
		/// The frame count goes on, so a press set for a coming frame never matches an old one.
		/// </summary>
		internal static void Reset()
		{
			time = 0;
			deltaTime = 0;
			realtimeSinceStartup = 0;
			g_timeScale = 1;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer, WP8Player }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		/// <summary>
		/// Stand-in only: the level that LoadLevel asked for, -1 when none.
		/// </summary>
		public static int requestedLevel = -1;

		/// <summary>
		/// Stand-in only: set by Quit, so the host stops.
		/// </summary>
		public static bool quitRequested;

		public static void LoadLevel(int a_level) { requestedLevel = a_level; }

		public static void Quit() { quitRequested = true; }

		internal static void Reset()
		{
			requestedLevel = -1;
			quitRequested = false;
		}
	}

	public static class Shader
	{
		public static int globalMaximumLOD = int.MaxValue;
	}

	public static class RenderSettings
	{
		public static bool fog;
	}

	public static class Debug
	{
		public static void Log(object a_message) { Console.WriteLine(a_message); }

		public static void LogError(object a_message) { Console.WriteLine("error: " + a_message); }

		public static void LogError(object a_message, Object a_context) { LogError(a_message); }
	}

	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, LeftShift }

	public static class Input
	{
		private static readonly HashSet<string> g_held = new HashSet<string>();
		private static string[] g_joystickNames = new string[0];
		private static int g_mouseUpFrame = -1;
		private static int g_resetFrame = -1;

		public static Vector3 mousePosition;

		/// <summary>
		/// The engine's name of a key code, as GetKey(string) takes it.
		/// </summary>
		private static string KeyName(KeyCode a_key)
		{
			switch (a_key) {
				case KeyCode.UpArrow: return "up";
				case KeyCode.DownArrow: return "down";
				case KeyCode.LeftArrow: return "left";
				case KeyCode.RightArrow: return "right";
				default: return "left shift";
			}
		}

		public static bool GetKey(KeyCode a_key) { return GetKey(KeyName(a_key)); }

		public static bool GetKey(string a_name) { return g_resetFrame != Time.frameCount && g_held.Contains(a_name); }

		/// <summary>
		/// Horizontal and Vertical from the held arrow and w/a/s/d keys, -1..1.
		/// </summary>
		public static float GetAxis(string a_axis)
		{
			if ("Horizontal" == a_axis) {
				return Held("right", "d") - Held("left", "a");
			}
			if ("Vertical" == a_axis) {
				return Held("up", "w") - Held("down", "s");
			}
			return 0;
		}

		private static float Held(string a_arrow, string a_letter) { return GetKey(a_arrow) || GetKey(a_letter) ? 1 : 0; }

		/// <summary>
		/// True only in the one frame of a release.
		/// </summary>
		public static bool GetMouseButtonUp(int a_button) { return 0 == a_button && g_mouseUpFrame == Time.frameCount; }

		public static string[] GetJoystickNames() { return g_joystickNames; }

		/// <summary>
		/// Nothing reads as held for the rest of this frame.
		/// </summary>
		public static void ResetInputAxes() { g_resetFrame = Time.frameCount; }

		/// <summary>
		/// Stand-in only: holds or lets go of a key, by its KeyCode name or its key string.
		/// </summary>
		public static void SetKey(string a_key, bool a_held)
		{
			KeyCode l_code;
			string l_name = Enum.TryParse(a_key, out l_code) ? KeyName(l_code) : a_key;
			if (a_held) {
				g_held.Add(l_name);
			} else {
				g_held.Remove(l_name);
			}
		}

		/// <summary>
		/// Stand-in only: the mouse button is released at a_position in the next frame.
		/// </summary>
		public static void ReleaseMouse(Vector3 a_position)
		{
			mousePosition = a_position;
			g_mouseUpFrame = Time.frameCount + 1;
		}

		/// <summary>
		/// Stand-in only: the names of the connected joysticks.
		/// </summary>
		public static void SetJoystickNames(params string[] a_names) { g_joystickNames = a_names; }

		internal static void Reset()
		{
			g_held.Clear();
			g_joystickNames = new string[0];
			mousePosition = Vector3.zero;
		}
	}

	/// <summary>
	/// Ints kept in memory and, on Save, in a key=value file in the working directory that the first
	/// use reads.
	/// </summary>
	public static class PlayerPrefs
	{
		private const string k_file = "PlayerPrefs.txt";
		private static Dictionary<string, int> g_values;

		private static Dictionary<string, int> values
		{
			get {
				if (null == g_values) {
					g_values = new Dictionary<string, int>();
					if (File.Exists(k_file)) {
						foreach (string l_line in File.ReadAllLines(k_file)) {
							int l_equals = l_line.LastIndexOf('=');
							g_values[l_line.Substring(0, l_equals)] = int.Parse(l_line.Substring(l_equals + 1));
						}
					}
				}
				return g_values;
			}
		}

		public static bool HasKey(string a_key) { return values.ContainsKey(a_key); }

		public static int GetInt(string a_key) { return GetInt(a_key, 0); }

		public static int GetInt(string a_key, int a_default)
		{
			int l_value;
			return values.TryGetValue(a_key, out l_value) ? l_value : a_default;
		}

		public static void SetInt(string a_key, int a_value) { values[a_key] = a_value; }

		public static void Save()
		{
			List<string> l_lines = new List<string>();
			foreach (KeyValuePair<string, int> l_pair in values) {
				l_lines.Add(l_pair.Key + "=" + l_pair.Value);
			}
			File.WriteAllLines(k_file, l_lines);
		}

		/// <summary>
		/// Forgets every value in memory; the file stays until the next Save.
		/// </summary>
		public static void DeleteAll() { g_values = new Dictionary<string, int>(); }
	}

	public struct NetworkPlayer { }

	public enum NetworkPeerType { Disconnected, Server, Client, Connecting }

	/// <summary>
	/// Standalone unless a test sets a server or client state.
	/// </summary>
	public static class Network
	{
		public static NetworkPlayer[] connections = new NetworkPlayer[0];
		public static bool isClient;
		public static NetworkPeerType peerType = NetworkPeerType.Disconnected;

		internal static void Reset()
		{
			connections = new NetworkPlayer[0];
			isClient = false;
			peerType = NetworkPeerType.Disconnected;
		}
	}
}
