/*
 * Keeps a button prompt matched to the detected controller. On enable, and on each
 * SetControllerIndex message, it either swaps its GUITexture for the texture at that index in
 * ControllerTextures' arrays, or, with no GUITexture, activates only the object at that index.
 */
using UnityEngine;
using System.Collections;

public class GamepadItem : MonoBehaviour {
	public BRIRIBEXLiterals.eGameControllerButton	buttonType;
	public GameObject[]							myGameObjects;
	
	/// <summary>
	/// Keeps the texture found at Awake so that index 0 can restore it.
	/// </summary>
	private Texture mSavedTexture;
	
	void Awake() {
		if (guiTexture) {
			mSavedTexture = guiTexture.texture;
		}
		
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, BRIRIBEXLiterals.SetControllerIndex);
	}
	
	void OnEnable() {
		Hashtable ht = new Hashtable();
		ht.Add(BRIRIBEXLiterals.kControllerIndex, ControllerTextures.controllerIndex);
		
		SetControllerIndex(ht);
	}
	
	void SetControllerIndex(Hashtable a_params) {
		int	l_controllerIndex = (int) a_params[BRIRIBEXLiterals.kControllerIndex];
		
		if (guiTexture) {
			// Index 0 restores the saved texture. Any other value indexes the texture arrays
			// directly, so each array must be laid out by controller value.
			if (0 == l_controllerIndex) {
				guiTexture.texture = mSavedTexture;
			} else {
				switch (buttonType) {
					case BRIRIBEXLiterals.eGameControllerButton.cross:
						guiTexture.texture = ControllerTextures.sharedInstance.cross[l_controllerIndex];
						break;
					case BRIRIBEXLiterals.eGameControllerButton.square:
						guiTexture.texture = ControllerTextures.sharedInstance.square[l_controllerIndex];
						break;
					case BRIRIBEXLiterals.eGameControllerButton.triangle:
						guiTexture.texture = ControllerTextures.sharedInstance.triangle[l_controllerIndex];
						break;
					case BRIRIBEXLiterals.eGameControllerButton.circle:
						guiTexture.texture = ControllerTextures.sharedInstance.circle[l_controllerIndex];
						break;
				}
			}
		} else if (myGameObjects.Length > 0) {	
			// For example, index 2 with three objects turns off objects 0 and 1 and turns on
			// object 2. An index at or past the end turns them all off.
			int i = 0;
			
			foreach (GameObject go in myGameObjects) {
				if (i == l_controllerIndex) {
					myGameObjects[i].SetActive(true);
					Debug.Log(myGameObjects[i]);
				} else {
					myGameObjects[i].SetActive(false);
				}
				i++;
			}
		}
	}
}
