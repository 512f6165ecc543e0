/*
 * Holds inspector references to a character-stats component and a coconut-drop sound object.
 */
using UnityEngine;

public class HutManager : MonoBehaviour {
	public CharacterStats theCharacterStats;
	
	public GameObject dropCoconutsSound;
}
