/*
 * A multi-state icon that shows icons[currentValue] and sends messageToSend with the value under
 * Literals.IntValue. The value is stored under messageToSend plus Literals.IntValue, restored in
 * Start and re-sent one second later. When offIcon is set, a coroutine shows it while the main
 * character is farther than theDistance from checkMainCharacterDistance, and Hit ignores clicks
 * during that time.
 */
using UnityEngine;
using System.Collections;

public class IconValue : MonoBehaviour {
	public int					currentValue;
	public int					minValue;
	public int					maxValue = 1;
	public string				messageToSend;
	public Transform			checkMainCharacterDistance;
	public float				monitorTime = 0.25f;
	public float				theDistance = 30;
	public GameObject 			offIcon;
	public GameObject[]			icons;
	
	void Start() {
		currentValue = minValue;

		// A saved value replaces minValue but is not range-checked, so icons must have an entry
		// for it.
		if (BRIRIBEXPreferences.HasKey(messageToSend + Literals.IntValue)) {
			currentValue = BRIRIBEXPreferences.GetIntForKey(messageToSend + Literals.IntValue);
		}		
		
		if (null != offIcon) {
			offIcon.SetActive(false);
			StartCoroutine(MonitorMainCharacter());
		}
		
		icons[currentValue].SetActive(true);
		// Listeners that register in their own Start, such as GameManager, are already registered
		// when the initial value goes out one second later.
		Invoke("SendMyMessage", 1.0f);
	}

	IEnumerator MonitorMainCharacter() {
		while (true) {
			yield return new WaitForSeconds(monitorTime);
	
			// If no main character is found, the overlay keeps its last state.
			if (null != checkMainCharacterDistance) {
				GameObject theMC = GameObject.FindGameObjectWithTag(Literals.MainCharacter);
				if (null != theMC) {
					if (Vector3.Distance(theMC.transform.position, checkMainCharacterDistance.position) > theDistance) {
						offIcon.SetActive(true);
					} else {
						offIcon.SetActive(false);
					}
				}
			}
		}
	}

	void GamepadClick() {
		Hit();
	}

	public void Hit() {		
		if (null != checkMainCharacterDistance) {
			GameObject theMC = GameObject.FindGameObjectWithTag(Literals.MainCharacter);
			if (null != theMC)
			{
				if (Vector3.Distance(theMC.transform.position, checkMainCharacterDistance.position) > theDistance) {
					return;
				}
			}
		}
		
		icons[currentValue].SetActive(false);
		
		// With minValue 0 and maxValue 1, the value alternates 0, 1, 0. The icons array needs at
		// least maxValue + 1 entries.
		currentValue++;
		if (currentValue > maxValue) {
			currentValue = minValue;
		}
		
		icons[currentValue].SetActive(true);	
		
		SendMyMessage();
		
		BRIRIBEXPreferences.SetIntForKey(currentValue, messageToSend + Literals.IntValue);
		BRIRIBEXPreferences.Synchronize();
	}
	
	void SendMyMessage() {
		Hashtable ht 			= new Hashtable();
		ht.Add(Literals.IntValue, currentValue);
		BRIRIBEXLocalMessenger.Send(messageToSend, ht);
	}

}
