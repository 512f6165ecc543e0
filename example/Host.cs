// The host: does the engine's part for the example's scene. It runs frames of 1/60 s and reads
// commands, one a line, from standard input or from the file named as its argument.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Frames turns seconds into a count of these frames. For example, "wait 0.5" gives 0.5 /
	/// (1/60) = 30 frames.
	/// </summary>
	public const float FrameSeconds = 1f / 60;

	/// <summary>
	/// Holds the text last printed for each GUIText. Frames compares against it so that only
	/// changes are printed.
	/// </summary>
	private static readonly Dictionary<GUIText, string> g_texts = new Dictionary<GUIText, string>();

	public static void Main(string[] a_args)
	{
		// The scene is built before any command is read, so the first command already finds every
		// named object.
		Scene.Build();
		// A file named as the first argument is read in place of standard input.
		TextReader l_input = a_args.Length > 0 ? File.OpenText(a_args[0]) : Console.In;
		string l_line;
		// Input stops at end of input, or once a command has made Application.quitRequested true.
		// That flag is checked before each new line is read.
		while (!Application.quitRequested && null != (l_line = l_input.ReadLine())) {
			l_line = l_line.Trim();
			// Blank lines and lines starting with # are skipped without being echoed.
			if (0 == l_line.Length || l_line.StartsWith("#")) {
				continue;
			}
			// Each command is echoed before it runs, so the text changes it causes print right
			// after it.
			Console.WriteLine("> " + l_line);
			Run(l_line);
		}
	}

	/// <summary>
	/// Runs one command; the README lists them.
	/// </summary>
	public static void Run(string a_command)
	{
		// Repeated spaces make no empty words. A command missing an argument makes the indexing
		// below throw.
		string[] l_words = a_command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (l_words[0]) {
			case "wait":
				Frames(Number(l_words[1]));
				break;
			case "click":
				// After the mouse release, one frame runs so scripts that poll
				// Input.GetMouseButtonUp, as ClickToStartTheGame does, run while the release is
				// current.
				Input.ReleaseMouse(new Vector3(Number(l_words[1]), Number(l_words[2]), 0));
				Frames(FrameSeconds);
				break;
			case "key":
				// The key stays down for the number of seconds given as the second argument, then
				// goes up. For example, "key a 0.5" holds it for 30 frames.
				Input.SetKey(l_words[1], true);
				Frames(Number(l_words[2]));
				Input.SetKey(l_words[1], false);
				break;
			case "pad":
				// The button is parsed by its KeyEnum name. The player is the optional third word,
				// and Player1 when that word is absent.
				OuyaInputManager.Press(Enum.Parse<OuyaSDK.KeyEnum>(l_words[1]), Player(l_words, 2));
				Frames(FrameSeconds);
				break;
			case "stick":
				// The value is the second word and the player is the optional fourth word. No
				// frames run here, so the value takes effect from the next frames run.
				OuyaInputManager.SetAxis(Enum.Parse<OuyaSDK.KeyEnum>(l_words[1]), Player(l_words, 3), Number(l_words[2]));
				break;
			case "joystick":
				// Everything after the first space is kept as one name, so a name containing
				// spaces stays whole. A bare "joystick" sets an empty list.
				Input.SetJoystickNames(l_words.Length > 1 ? new string[] { a_command.Substring(a_command.IndexOf(' ') + 1).Trim() } : new string[0]);
				break;
			case "move":
				// With five words the object moves to x y z. Otherwise it takes the position of
				// the object named by the third word, as in "move Kai Coco".
				Engine.Lookup(l_words[1]).transform.position = 5 == l_words.Length ? new Vector3(Number(l_words[2]), Number(l_words[3]), Number(l_words[4])) : Engine.Lookup(l_words[2]).transform.position;
				break;
			case "screen":
				// The cast drops any fraction, so "screen 1280.9 720" sets a width of 1280.
				Screen.width = (int)Number(l_words[1]);
				Screen.height = (int)Number(l_words[2]);
				break;
			case "ouya":
				// Scene names the OuyaGameObject object after its type name, which lets this
				// lookup find it.
				Engine.Lookup(typeof(OuyaGameObject).ToString()).SendMessage(l_words[1]);
				break;
			case "show":
				Show(Engine.Lookup(l_words[1]));
				break;
			case "quit":
				// The loops in Main and Frames stop once Application.quitRequested is true.
				Application.Quit();
				break;
			default:
				Console.WriteLine("unknown command: " + a_command);
				break;
		}
	}

	/// <summary>
	/// Runs frames for a_seconds, printing each GUIText whose text changed.
	/// </summary>
	public static void Frames(float a_seconds)
	{
		// Rounding picks the nearest whole frame count. A time under half a frame, or a negative
		// one, runs no frames, and the loop ends early once a quit is requested.
		for (int i = (int)Math.Round(a_seconds / FrameSeconds); i > 0 && !Application.quitRequested; i--) {
			Engine.Frame(FrameSeconds);
			// Every GUIText is checked after each frame, so a change that lasts only one frame
			// still prints.
			foreach (GUIText l_text in UnityEngine.Object.FindObjectsOfType(typeof(GUIText))) {
				string l_shown;
				// A GUIText seen for the first time is compared with "". Because of that, one
				// whose text is empty prints nothing until its text changes.
				if ((g_texts.TryGetValue(l_text, out l_shown) ? l_shown : "") != l_text.text) {
					g_texts[l_text] = l_text.text;
					// The trailing newlines are dropped and inner ones become " | ", so each text
					// stays on one line. For example, "A\nB\n" prints as "A | B".
					Console.WriteLine(l_text.name + ": " + l_text.text.TrimEnd('\n').Replace("\n", " | "));
				}
			}
		}
	}

	/// <summary>
	/// The invariant culture keeps "0.5" parsing the same whatever the machine's locale is.
	/// </summary>
	private static float Number(string a_word) { return float.Parse(a_word, CultureInfo.InvariantCulture); }

	private static OuyaSDK.OuyaPlayer Player(string[] a_words, int a_index)
	{
		// The player word is matched by its OuyaPlayer enum name. When there are too few words, it
		// falls back to Player1.
		return a_words.Length > a_index ? Enum.Parse<OuyaSDK.OuyaPlayer>(a_words[a_index]) : OuyaSDK.OuyaPlayer.Player1;
	}

	private static void Show(GameObject a_object)
	{
		Console.WriteLine(a_object.name + " active: " + a_object.activeSelf + " position: " + a_object.transform.position + " rotation: " + a_object.transform.eulerAngles);
		GUIText l_text = a_object.GetComponent<GUIText>();
		GUITexture l_texture = a_object.GetComponent<GUITexture>();
		AudioSource l_audio = a_object.GetComponent<AudioSource>();
		Light l_light = a_object.GetComponent<Light>();
		Camera l_camera = a_object.GetComponent<Camera>();
		// A missing component gives null, which tests false, so only the components that are
		// present print a line.
		if (l_text) {
			Console.WriteLine("  text: " + l_text.text.TrimEnd('\n').Replace("\n", " | "));
		}
		if (l_texture) {
			Console.WriteLine("  texture: " + (l_texture.texture ? l_texture.texture.name : "none") + " inset: " + l_texture.pixelInset + " alpha: " + l_texture.color.a.ToString("0.00"));
		}
		if (l_audio) {
			Console.WriteLine("  audio: " + (l_audio.clip ? l_audio.clip.name : "none") + " playing: " + l_audio.isPlaying + " volume: " + l_audio.volume.ToString("0.00") + " mute: " + l_audio.mute);
		}
		if (l_light) {
			Console.WriteLine("  light range: " + l_light.range.ToString("0.00"));
		}
		if (l_camera) {
			Console.WriteLine("  camera enabled: " + l_camera.enabled);
		}
	}
}
