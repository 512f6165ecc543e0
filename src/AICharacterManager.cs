using UnityEngine;

/// <summary>
/// The AI opponent's character: the pickup and hut rules of MainCharacterManager, and the room left in
/// its basket.
/// </summary>
public class AICharacterManager : MainCharacterManager {
	private static AICharacterManager g_sharedInstance;

	public static AICharacterManager sharedInstance {
		get { return g_sharedInstance; }
	}

	void Awake() {
		g_sharedInstance = this;
	}

	/// <summary>
	/// A wet coconut takes 2 of maxBasketWeight, a dry one 1.
	/// </summary>
	public int RemainingBasketCapacity {
		get { return theCharacterStats.maxBasketWeight - (theCharacterStats.coconutsInBasket + 2 * theCharacterStats.wetCoconutsInBasket); }
	}
}
