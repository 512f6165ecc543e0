/*
 * Holds the key string used to announce a preferences change.
 */
using UnityEngine;

public class BRIRIBEXNotifications : MonoBehaviour
{
	public static string PreferencesDidChange = "PreferencesDidChange";
}
