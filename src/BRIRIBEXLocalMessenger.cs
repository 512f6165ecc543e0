using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Delivers named messages, with a Hashtable of parameters, to the objects registered for them.
/// </summary>
public static class BRIRIBEXLocalMessenger {
	private static Dictionary<string, List<GameObject>> g_receivers = new Dictionary<string, List<GameObject>>();

	/// <summary>
	/// Registering an object again for the same message changes nothing, so it gets one delivery.
	/// </summary>
	public static void RegisterFor(GameObject a_gameObject, string a_message) {
		List<GameObject> l_receivers;
		if (!g_receivers.TryGetValue(a_message, out l_receivers)) {
			l_receivers = new List<GameObject>();
			g_receivers.Add(a_message, l_receivers);
		}
		if (!l_receivers.Contains(a_gameObject)) {
			l_receivers.Add(a_gameObject);
		}
	}

	/// <summary>
	/// Every receiver takes a Hashtable, so an empty one goes with a message sent without one.
	/// </summary>
	public static void Send(string a_message) {
		Send(a_message, new Hashtable());
	}

	/// <summary>
	/// Delivers in the order registered; destroyed objects are dropped.
	/// </summary>
	public static void Send(string a_message, Hashtable a_params) {
		List<GameObject> l_receivers;
		if (!g_receivers.TryGetValue(a_message, out l_receivers)) {
			return;
		}
		l_receivers.RemoveAll(l_receiver => !l_receiver);
		foreach (GameObject l_receiver in l_receivers.ToArray()) {
			l_receiver.SendMessage(a_message, a_params, SendMessageOptions.DontRequireReceiver);
		}
	}
}
