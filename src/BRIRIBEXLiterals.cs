using UnityEngine;

/// <summary>
/// Keys and message names for the game controller art; a renamed value must match the method or key
/// it stands for.
/// </summary>
public class BRIRIBEXLiterals : MonoBehaviour {
	/// <summary>
	/// Hashtable key for the controller index sent with SetControllerIndex.
	/// </summary>
	public static string kControllerIndex = "ControllerIndex";
	public static string SetControllerIndex = "SetControllerIndex";

	/// <summary>
	/// The values index the texture arrays; NONE is 0, which GamepadItem takes as "no controller".
	/// </summary>
	public enum eGameController {
		NONE,
		PS3,
		XBOX,
		OUYA
	}

	public enum eGameControllerButton {
		cross,
		square,
		triangle,
		circle
	}
}
