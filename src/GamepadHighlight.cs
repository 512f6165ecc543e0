/*
 * Moves a highlight marker between objectsToHighlight using player one's D-pad or left stick, but
 * only while the marker is visible. An IconTrayOpen message shows the marker on the first object,
 * and either closing message hides it. Each move re-parents the marker and sends
 * GamepadHighlightChanged. While the game is paused, the O or menu button broadcasts GamepadClick
 * to the highlighted object.
 */
using UnityEngine;
using System.Collections;

public class GamepadHighlight : MonoBehaviour {
	public SlideAnchor	mySlideAnchor;
	
	public GameObject[] objectsToHighlight;
	public Transform	highlight = null;
	public Vector3		offset = Vector3.zero;
	
	private int			currentObject = 0;
	
	private bool		stickLeft = false;
	private bool		stickRight = false;
	
	private bool		needsReset = true;
	
	/// <summary>
	/// When true, the stick is armed and the next push past 0.5 in either direction counts as one
	/// step.
	/// </summary>
	private bool		stickDidGoNull = true;
	
	private void IconTrayOpen(Hashtable a_params) {
		currentObject = 0;
		MoveHighlight(currentObject);
		highlight.gameObject.SetActive(true);
	}
	
	private void IconTrayWillClose(Hashtable a_params) {
		highlight.gameObject.SetActive(false);
	}
	
	private void IconTrayClose(Hashtable a_params) {
		highlight.gameObject.SetActive(false);
	}
	
	void Start() {
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.IconTrayOpen);
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.IconTrayWillClose);
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.IconTrayClose);
		mySlideAnchor = GetComponent<SlideAnchor>();
		highlight.gameObject.SetActive(false);
	}
	
	void Update() {
		if(highlight.gameObject.activeSelf == false) return;
		
		float horizontal = OuyaInputManager.GetAxis(OuyaSDK.KeyEnum.AXIS_LS_X, OuyaSDK.OuyaPlayer.player1);
		
		stickLeft = false;
		stickRight = false;
		// The stick is edge-triggered. A reading of -0.8 steps once, and further readings of -0.8
		// do nothing. The stick must come back inside ±0.1 to re-arm, and values between 0.1 and
		// 0.5 neither step nor re-arm.
		if(stickDidGoNull) {
			if(horizontal < -0.5f) {
				stickLeft = true;
				stickDidGoNull = false;
			}else if(horizontal > 0.5f) {
				stickRight = true;
				stickDidGoNull = false;
			}
		}else if(horizontal > -0.1f && horizontal < 0.1f) {
			stickDidGoNull = true;
		}
		
		// Left raises the index and right lowers it, both wrapping around. With four objects, left
		// at 3 gives 0 and right at 0 gives 3.
		bool gameControllerLeft = OuyaInputManager.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_DPAD_LEFT, OuyaSDK.OuyaPlayer.player1) || stickLeft;
		if(gameControllerLeft) {
			currentObject ++;
			if(currentObject == objectsToHighlight.Length)
				currentObject = 0;
		}
		
		bool gameControllerRight = OuyaInputManager.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_DPAD_RIGHT, OuyaSDK.OuyaPlayer.player1) || stickRight;
		if(gameControllerRight) {
			currentObject --;
			if(currentObject < 0)
				currentObject = objectsToHighlight.Length - 1;
		}
		
		if(gameControllerLeft || gameControllerRight) {
			MoveHighlight(currentObject);
		}
		
		// GameManager sets gameIsPaused when the tray opens, so a selection fires only in that
		// state.
		if (GameManager.sharedInstance.gameIsPaused) {
			bool gameControllerSelect = OuyaInputManager.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_O, OuyaSDK.OuyaPlayer.player1) || OuyaInputManager.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_MENU, OuyaSDK.OuyaPlayer.player1);
			if(gameControllerSelect) {
				objectsToHighlight[currentObject].BroadcastMessage(Literals.GamepadClick, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	/// <summary>
	/// Re-parenting comes before setting the position, so the offset is applied relative to the
	/// target object.
	/// </summary>
	private void MoveHighlight(int a_position) {
		highlight.parent = objectsToHighlight[a_position].transform;
		highlight.localPosition = offset;
		
		BRIRIBEXLocalMessenger.Send(Literals.GamepadHighlightChanged);
	}
}
