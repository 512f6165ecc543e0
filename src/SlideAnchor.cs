using System.Collections;
using UnityEngine;

/// <summary>
/// Moves anchor between startPosition and endPosition with iTween. isOut is true while the anchor
/// is out, or on its way out, towards endPosition.
/// </summary>
public class SlideAnchor : MonoBehaviour {
	/// <summary>
	/// the target triggers a SlideAnchor
	/// </summary>
	public Transform		activator;
	
	/// <summary>
	/// The object to be moved
	/// </summary>
	public Transform		anchor;
	
	/// <summary>
	/// Start slide position
	/// </summary>
	public Transform		startPosition;
	
	/// <summary>
	/// End slide position
	/// </summary>
	public Transform		endPosition;
		
	/// <summary>
	/// Camera to use for raycast.  Uses parent of this object if not set.
	/// </summary>
	public Camera			theCamera;
	
	/// <summary>
	/// Slide animation time
	/// </summary>
	public float			slideTime = 1.0F;
	
	/// <summary>
	/// Message to send when the slide to the startPosition BEGINS
	/// </summary>
	public string			messageWillClose;
	
	/// <summary>
	/// Message to send when the slide to the startPosition is COMPLETED
	/// </summary>
	public string			messageOnClose;
		
	/// <summary>
	/// Message to send when the slide to the endPosition BEGINS
	/// </summary>
	public string			messageOnOpen;	
	
	/// <summary>
	/// Seconds after the last click, highlight change or gear hit before an open menu slides back,
	/// if the pointer is not over the slide layer.
	/// </summary>
	public float			autoReturnTime = 10.0F;
	/// <summary>
	/// Seconds after which an open menu slides back even with the pointer over the slide layer.
	/// </summary>
	public float			alwaysReturnTime = 30.0F;
	public bool				isOut;
		
		
	LayerMask				layerMaskHUD;
	float					lastClickTime;

    void Start() {
		BRIRIBEXLocalMessenger.RegisterFor(this.gameObject, Literals.GamepadHighlightChanged);
		BRIRIBEXLocalMessenger.RegisterFor(this.gameObject, Literals.GearHit);
		layerMaskHUD = 1 << LayerMask.NameToLayer(Literals.LayerSLIDE);

		if (null == anchor) {
			anchor = this.transform.Find(Literals.Anchor);
		}
		
		if (null == startPosition) {
			startPosition = this.transform.Find(Literals.StartPosition);
		}
		
		if (null == endPosition) {
			endPosition = this.transform.Find(Literals.EndPosition);
		}
		
		if (null == theCamera) {
			theCamera = this.transform.parent.gameObject.GetComponent<Camera>();
		}
		
		// Forcing isOut makes Slide() close, so the menu always starts by sliding to
		// startPosition.
		isOut = true;
		Slide();
    }

	void GamepadHighlightChanged(Hashtable a_params) {
		lastClickTime = Time.realtimeSinceStartup;
	}

    void Update () {
		// With the defaults, the menu closes after 10 s idle when the pointer is elsewhere, and
		// after 30 s when the pointer rests on the menu. While it is closing, isOut stays true
		// until AnchorDidClose runs.
		if (isOut && Time.realtimeSinceStartup - lastClickTime > autoReturnTime) {
			Ray ray = theCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, theCamera.farClipPlane, layerMaskHUD)) {
				if (Time.realtimeSinceStartup - lastClickTime > alwaysReturnTime) {
					lastClickTime = Time.realtimeSinceStartup;
					Slide();
				}
			} else {
				lastClickTime = Time.realtimeSinceStartup;
				Slide();
			}
		}
		bool isClicked = Input.GetMouseButtonUp(0);
		// Only the mouse button release or Player1's menu button is handled below.
		bool shouldUpdate = isClicked || OuyaInputManager.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_MENU, OuyaSDK.OuyaPlayer.Player1);
		if (!shouldUpdate) {
			return;
		}
		if (null == theCamera) {
			return;
		}

		if (isClicked) {
			Ray ray = theCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, theCamera.farClipPlane, layerMaskHUD)) {
				lastClickTime = Time.realtimeSinceStartup;
				if (hit.transform == activator) {
					Slide();
				} else {
					// Other objects on the slide layer get a Hit message. DontRequireReceiver
					// avoids an error for objects without a handler.
					hit.transform.SendMessage(Literals.Hit, SendMessageOptions.DontRequireReceiver);
				}
			}
		} else {
			// The menu button always toggles the menu.
			lastClickTime = Time.realtimeSinceStartup;
			Slide();
		}
	}

	void GearHit(Hashtable a_params) {
		lastClickTime = Time.realtimeSinceStartup;
		Slide();
	}

	/// <summary>
	/// Slide anchor to the appropriate endpoint
	/// </summary>
	void Slide() {
		if (isOut) {
			Hashtable args = new Hashtable();
			args.Add(iTween.Args.position, startPosition.position);
			args.Add(iTween.Args.time, slideTime);
			args.Add(iTween.Args.oncomplete, "AnchorDidClose");
			// Routes the completion callback to this object rather than to the anchor being moved.
			args.Add("oncompletetarget", this.gameObject);
			// The slide runs even when Time.timeScale is 0, matching the unscaled
			// realtimeSinceStartup timers.
			args.Add("ignoretimescale", true);
			iTween.MoveTo(anchor.gameObject, args);
			
			// A null or empty message name sends nothing.
			if (null != messageWillClose && string.Empty != messageWillClose) {
				BRIRIBEXLocalMessenger.Send(messageWillClose);
			}
		} else {
			Hashtable args = new Hashtable();
			args.Add(iTween.Args.position, endPosition.position);
			args.Add(iTween.Args.time, slideTime);
			args.Add("ignoretimescale", true);
			iTween.MoveTo(anchor.gameObject, args);
			
			// Opening sets isOut at once, while closing clears it only when the tween completes.
			isOut = true;
			
			if (null != messageOnOpen && string.Empty != messageOnOpen) {
				BRIRIBEXLocalMessenger.Send(messageOnOpen);
			}
		}
	}

	/// <summary>
	/// animation callback to determine when to activate events
	/// </summary>
	void AnchorDidClose() {
		// Runs only when the close tween completes.
		isOut = false;
		if (null != messageOnClose && string.Empty != messageOnClose) {
			BRIRIBEXLocalMessenger.Send(messageOnClose);
		}
	}

}
