/*
 * Polls the joystick list every checkDelay seconds in an endless coroutine and sorts the first
 * joystick into a controller kind by its name. The result is kept in the static controllerIndex,
 * and the foundController and knownController flags are updated to match. When a poll ends with a
 * different index than it started with, SetControllerIndex is sent through the local messenger
 * with the new index. GamepadItem listens for that message and reads the texture arrays through
 * sharedInstance.
 */
using UnityEngine;
using System.Collections;

public class ControllerTextures : MonoBehaviour {
	public Texture2D[] cross;
	public Texture2D[] square;
	public Texture2D[] triangle;
	public Texture2D[] circle;
	
	public float		checkDelay = 1.0f;
	public bool			foundController;
	public bool			knownController;
	
	/// <summary>
	/// Static, so it can be read without a reference to this component. It keeps its value between
	/// polls, and the unknown-controller branch relies on that to cycle.
	/// </summary>
	public static BRIRIBEXLiterals.eGameController controllerIndex;
	
	void Start () {
		// This must be set before the coroutine starts, because each branch of SwapTexture writes
		// its flags through sharedInstance.
		sharedInstance = this;
		StartCoroutine(SwapTexture());
	}
	
	public static ControllerTextures sharedInstance = null;
	
	IEnumerator SwapTexture() {
		while (true) {
			string[]	joysticks = Input.GetJoystickNames();
			
			// The index is captured before classification so that a message goes out only on a
			// change, not on every poll.
			BRIRIBEXLiterals.eGameController	saveCI = controllerIndex;
			
			if (joysticks.Length > 0) {
				string firstjoystick = joysticks[0];
				
				// Upper-casing the name makes the match case-insensitive, and the checks run in
				// order. Only joysticks[0] is examined, so a name containing both PLAYSTATION and
				// XBOX counts as PS3.
				if (firstjoystick.ToUpper().Contains("PLAYSTATION")) {
					sharedInstance.foundController = true;
					sharedInstance.knownController = true;
					controllerIndex = BRIRIBEXLiterals.eGameController.PS3;
				} else if (firstjoystick.ToUpper().Contains("XBOX")) {
					sharedInstance.foundController = true;
					sharedInstance.knownController = true;
					controllerIndex = BRIRIBEXLiterals.eGameController.XBOX;
				} else if (firstjoystick.ToUpper().Contains("OUYA")) {
					sharedInstance.foundController = true;
					sharedInstance.knownController = true;
					controllerIndex = BRIRIBEXLiterals.eGameController.OUYA;
				} else {
					sharedInstance.foundController = true;
					sharedInstance.knownController = false;
					
					// An unrecognised name advances the index on every poll: PS3 goes to XBOX,
					// XBOX goes to OUYA, and any other value goes to PS3. Because the value
					// changes each time, a message is sent every checkDelay seconds.
					switch (controllerIndex) {
						case BRIRIBEXLiterals.eGameController.PS3:
							controllerIndex = BRIRIBEXLiterals.eGameController.XBOX;
							break;
						case BRIRIBEXLiterals.eGameController.XBOX:
							controllerIndex = BRIRIBEXLiterals.eGameController.OUYA;
							break;
						default:
							controllerIndex = BRIRIBEXLiterals.eGameController.PS3;
							break;
					}					
				}
			} else {
				sharedInstance.foundController = false;
				sharedInstance.knownController = false;
				controllerIndex = BRIRIBEXLiterals.eGameController.NONE;
			}
			
			if (saveCI != controllerIndex) {
				Hashtable		ht = new Hashtable();
				ht.Add(BRIRIBEXLiterals.kControllerIndex, controllerIndex);
				BRIRIBEXLocalMessenger.Send(BRIRIBEXLiterals.SetControllerIndex, ht);
			}
			
			yield return new WaitForSeconds(checkDelay);	
		}
	}
}
