using UnityEngine;

/// <summary>
/// The start button: a click on its GUITexture, or O on the first gamepad, asks for the game to start.
/// </summary>
public class ClickToStartTheGame : MonoBehaviour {
	public bool didClick;

	void Update() {
		if (GameManager.sharedInstance.gameIsPaused || didClick) {
			return;
		}
		bool l_clicked = Input.GetMouseButtonUp(0) && guiTexture.HitTest(Input.mousePosition);
		if (l_clicked || OuyaInputManager.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_O, OuyaSDK.OuyaPlayer.Player1)) {
			didClick = true;
			BRIRIBEXLocalMessenger.Send(Literals.StartTheGame);
			// A refused purchase leaves the game neither running nor over, so the next press tries again.
			if (!GameManager.sharedInstance.gameIsRunning && !GameManager.sharedInstance.gameIsOver) {
				didClick = false;
			}
		}
	}
}
