using UnityEngine;

public class CoconutBehaviour : MonoBehaviour {
	/// <summary>
	/// A wet coconut weighs 2 in a basket, a dry one 1.
	/// </summary>
	public bool isWet;
	public bool availableForPickup;

	/// <summary>
	/// The SpawnCoconuts that made this coconut.
	/// </summary>
	public Transform spawner;
}
