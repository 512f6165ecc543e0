using UnityEngine;

/// <summary>
/// The default product, which the two-player modes need, bought through the console's store.
/// </summary>
public class BRIRIBEXPurchase : MonoBehaviour {
	public string defaultProductId;

	private static BRIRIBEXPurchase g_sharedInstance;

	public static BRIRIBEXPurchase sharedInstance {
		get { return g_sharedInstance; }
	}

	void Awake() {
		g_sharedInstance = this;
	}

	public bool OwnDefaultProduct() {
		return OuyaSDK.isProductOwned(defaultProductId);
	}

	/// <summary>
	/// A sale starts the game; a refusal is logged and nothing more.
	/// </summary>
	public void PurchaseDefaultProduct() {
		if (OuyaSDK.requestPurchase(defaultProductId)) {
			BRIRIBEXLocalMessenger.Send(Literals.StartGameOnPurchaseSuccess);
		} else {
			Debug.Log(Literals.PurchaseRefused + defaultProductId);
		}
	}
}
