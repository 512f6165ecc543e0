/*
 * Lets player one's gamepad step a marker texture through a list of targets: each left or right
 * step picks the neighbouring target, wrapping at both ends, copies that target's x position onto
 * the marker, then broadcasts the target's object name as a message. Pause and resume messages
 * switch input handling off and on.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Move one GUITexture to sync with this object's GUITexture.
/// Attach this script to a GUITexture
/// </summary>
public class MoveGUITextureGamepad : MonoBehaviour
{
	/// <summary>
	/// Assign target GUITexture in the Editor
	/// </summary>
	public GameObject textureToMove;
	public GameObject[] texturesToMoveTo;
	/// <summary>
	/// this texture determines position of other textures
	/// </summary>
	public bool moveToX;

	private int currentObject;

	/// <summary>
	/// Stick edge detection: a move counts once the stick passes ±0.5, and another only after it
	/// returns within ±0.1.
	/// </summary>
	private bool stickDidGoNull = true;

	private bool stickLeft;

	private bool stickRight;

	private bool gameIsPaused;
	
	void Start()
	{
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.PauseGame);
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.ResumeGame);
	}

	void Update()
	{
		if (gameIsPaused)
		{
			return;
		}
		float stickX = OuyaInputManager.GetAxis(OuyaSDK.KeyEnum.AXIS_LS_X, OuyaSDK.OuyaPlayer.player1);

		// Step flags are true for one frame only.
		stickLeft = false;
		stickRight = false;
		if (stickDidGoNull)
		{
			if (stickX < -0.5)
			{
				stickLeft = true;
				stickDidGoNull = false;
			}
			else if (stickX > 0.5)
			{
				stickRight = true;
				stickDidGoNull = false;
			}
		}
		else if (stickX > -.1 && stickX < .1)
		{
			stickDidGoNull = true;
		}
		if (OuyaInputManager.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_DPAD_RIGHT, OuyaSDK.OuyaPlayer.player1) || stickRight)
		{
			++currentObject;
			// With 3 targets, index 2 stepped right becomes 0; index 0 stepped left becomes 2.
			if (currentObject == texturesToMoveTo.Length)
			{
				currentObject = 0;
			}
		}
		if (OuyaInputManager.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_DPAD_LEFT, OuyaSDK.OuyaPlayer.player1) || stickLeft)
		{
			--currentObject;
			if (currentObject < 0)
			{
				currentObject = texturesToMoveTo.Length - 1;
			}
		}
		// The move happens only on frames where a step was taken, after the index is updated.
		if (
			OuyaInputManager.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_DPAD_LEFT, OuyaSDK.OuyaPlayer.player1) ||
			OuyaInputManager.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_DPAD_RIGHT, OuyaSDK.OuyaPlayer.player1) ||
			stickLeft ||
			stickRight)
		{
			MoveNow(texturesToMoveTo[currentObject]);
		}
	}

	private void MoveNow(GameObject a_gameObject)
	{
		if (null == textureToMove)
		{
			Debug.LogError("Assign a texture game object in the editor", gameObject);
			return;
		}
		ScaleAndPositionGUITexture theOtherTexture = textureToMove.GetComponent<ScaleAndPositionGUITexture>();
		if (null == theOtherTexture)
		{
			Debug.LogError("GUITexture not found on " + textureToMove.name, textureToMove);
			return;
		}
		ScaleAndPositionGUITexture theScaleScript = a_gameObject.GetComponent<ScaleAndPositionGUITexture>();
		if (null == theScaleScript)
		{
			Debug.LogError("GUITexture not found on " + a_gameObject.name, texturesToMoveTo[currentObject]);
			return;
		}
		if (moveToX)
		{
			theOtherTexture.position.x = theScaleScript.position.x;
			theOtherTexture.DoScale();
			// The message name is the target object's name, so receivers register for that name.
			BRIRIBEXLocalMessenger.Send(theScaleScript.gameObject.name);
		}
	}

	private void PauseGame(Hashtable a_params)
	{
		gameIsPaused = true;
	}

	private void ResumeGame(Hashtable a_params)
	{
		gameIsPaused = false;
	}
}
