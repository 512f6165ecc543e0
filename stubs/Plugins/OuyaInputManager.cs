// Stand-in for the OUYA SDK's OuyaInputManager: gamepad axes and buttons over a state that the host
// sets; a button press counts for one frame. Not the SDK.
using System.Collections.Generic;
using UnityEngine;

public static class OuyaInputManager
{
	private static readonly Dictionary<(OuyaSDK.KeyEnum, OuyaSDK.OuyaPlayer), float> g_axes = new Dictionary<(OuyaSDK.KeyEnum, OuyaSDK.OuyaPlayer), float>();
	private static readonly Dictionary<(OuyaSDK.KeyEnum, OuyaSDK.OuyaPlayer), int> g_pressFrames = new Dictionary<(OuyaSDK.KeyEnum, OuyaSDK.OuyaPlayer), int>();

	public static float GetAxis(OuyaSDK.KeyEnum a_axis, OuyaSDK.OuyaPlayer a_player)
	{
		float l_value;
		return g_axes.TryGetValue((a_axis, a_player), out l_value) ? l_value : 0;
	}

	public static bool GetButtonDown(OuyaSDK.KeyEnum a_button, OuyaSDK.OuyaPlayer a_player)
	{
		int l_frame;
		return g_pressFrames.TryGetValue((a_button, a_player), out l_frame) && l_frame == Time.frameCount;
	}

	/// <summary>
	/// Stand-in only: holds an axis at a_value until changed.
	/// </summary>
	public static void SetAxis(OuyaSDK.KeyEnum a_axis, OuyaSDK.OuyaPlayer a_player, float a_value) { g_axes[(a_axis, a_player)] = a_value; }

	/// <summary>
	/// Stand-in only: the button is down in the next frame.
	/// </summary>
	public static void Press(OuyaSDK.KeyEnum a_button, OuyaSDK.OuyaPlayer a_player) { g_pressFrames[(a_button, a_player)] = Time.frameCount + 1; }

	/// <summary>
	/// Stand-in only: every axis back to rest.
	/// </summary>
	public static void Reset() { g_axes.Clear(); }
}
