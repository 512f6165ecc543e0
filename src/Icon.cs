/*
 * Sends its configured message through the local messenger when it is clicked with the gamepad.
 */
using UnityEngine;

public class Icon : MonoBehaviour {
	public string messageToSend;
	
	void GamepadClick() {
		Hit();
	}
	
	private void Hit() {
		BRIRIBEXLocalMessenger.Send(messageToSend);
	}
}
