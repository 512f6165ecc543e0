/*
 * Hides this object and disables its collider when the game starts, and restores both on restart.
 * A start request that arrives within half a second of a restart is ignored.
 */
using UnityEngine;
using System.Collections;

public class HideShow : MonoBehaviour {
	private float restartTime = -1;
	
	void Start() {
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.StartTheGame);
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.RestartTheGame);
	}
	
	void StartTheGame(Hashtable a_params) {
		if(Time.time < restartTime + 0.5f) return;
		renderer.enabled 	= false;
		collider.enabled 	= false;
	}
	
	void RestartTheGame(Hashtable a_params) {
		renderer.enabled 	= true;
		collider.enabled 	= true;
		restartTime = Time.time;
	}
}
