/*
 * A toggle icon. Its state is loaded from preferences under messageToSend plus
 * Literals.ToggleState, and the off overlay is shown while it is inactive. Each gamepad click
 * flips the state, sends messageToSend with the new value, and saves it.
 */
using UnityEngine;
using System.Collections;

public class IconState : MonoBehaviour {
	public Transform	offIcon;
	public string 		messageToSend;
	public bool			isActive = true;

	void Start() {
	
		// If no overlay is assigned, the child named by Literals.OffIcon is used. If there is no
		// such child, the overlay steps are skipped.
		if (null == offIcon) {
			offIcon = transform.Find(Literals.OffIcon);
		}
		
		if (BRIRIBEXPreferences.HasKey(messageToSend + Literals.ToggleState)) {
			isActive = BRIRIBEXPreferences.GetBoolForKey(messageToSend + Literals.ToggleState);
		}		
		
		if (offIcon) {
			offIcon.gameObject.SetActive(!isActive);	
		}
		
	}
	
	void GamepadClick() {
		Hit();
	}
	
	private void Hit() {
		isActive = !isActive;	
			
		if (offIcon) {
			offIcon.gameObject.SetActive(!isActive);
		}
		
		Hashtable ht = new Hashtable();
		ht.Add(Literals.ToggleState, isActive);
		
		BRIRIBEXLocalMessenger.Send(messageToSend, ht);
		
		BRIRIBEXPreferences.SetBoolForKey(isActive, messageToSend + Literals.ToggleState);
		BRIRIBEXPreferences.Synchronize();
	}

}
