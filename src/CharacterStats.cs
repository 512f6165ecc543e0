using UnityEngine;

/// <summary>
/// A character's score id, name and basket, kept on its spawn point.
/// </summary>
public class CharacterStats : MonoBehaviour {
	public string characterID;
	public string characterName;
	public int coconutsInBasket;
	public int wetCoconutsInBasket;
	public int maxBasketWeight = 6;
	public GUIText basketCount;
	public GameManager theGameManager;

	/// <summary>
	/// The prefab dropped in the hut for each coconut delivered.
	/// </summary>
	public Transform theCoconutInTheHut;

	void Start() {
		if (null == theGameManager) {
			theGameManager = FindObjectOfType(typeof(GameManager)) as GameManager;
		}
		// AddToScore refuses an id that was never added, so each character's score starts here.
		theGameManager.Add(characterID, characterName);
	}
}
