/*
 * Shows the time since the object was last enabled as mm:ss, refreshing every updateFrequency
 * seconds while GameManager reports the game is running.
 */
using UnityEngine;
using System.Collections;

public class GameTime : MonoBehaviour {
	public float gameTime;
	public float updateFrequency = 0.2f;
	
	private GameManager theGameManager;
	
	void Start(){
		theGameManager = GameObject.FindObjectOfType(typeof(GameManager)) as GameManager;
	}
	
	IEnumerator ShowTime() {
		// The condition is checked before the first wait, so if the object is enabled while the
		// game is not running, the coroutine ends at once.
		while (theGameManager.gameIsRunning == true) {
			yield return new WaitForSeconds(updateFrequency);
			
			float elapsedTime 	= Time.time - gameTime;
			// The cast applies before the division. For example, 125.7 s gives 125, which splits
			// into 2 minutes and 5 seconds and displays as 02:05.
			var minutes 		= (int) elapsedTime/60;
			var seconds 		= (int) elapsedTime%60;
			
			string displayTime 	= string.Format("{0:00}:{1:00}", minutes, seconds);
			
			guiText.text = displayTime;
		}
	}
	
	void OnEnable() {
		theGameManager = GameObject.FindObjectOfType(typeof(GameManager)) as GameManager;
		gameTime = Time.time;
		StartCoroutine(ShowTime());
	}
}
