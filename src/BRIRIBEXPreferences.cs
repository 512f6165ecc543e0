using UnityEngine;

/// <summary>
/// Saved preferences over PlayerPrefs; a bool is kept as 0 or 1.
/// </summary>
public static class BRIRIBEXPreferences {
	public static bool HasKey(string a_key) {
		return PlayerPrefs.HasKey(a_key);
	}

	/// <returns>false when the key is missing</returns>
	public static bool GetBoolForKey(string a_key) {
		return 0 != PlayerPrefs.GetInt(a_key);
	}

	/// <returns>0 when the key is missing</returns>
	public static int GetIntForKey(string a_key) {
		return PlayerPrefs.GetInt(a_key);
	}

	public static void SetBoolForKey(bool a_value, string a_key) {
		PlayerPrefs.SetInt(a_key, a_value ? 1 : 0);
	}

	public static void SetIntForKey(int a_value, string a_key) {
		PlayerPrefs.SetInt(a_key, a_value);
	}

	/// <summary>
	/// Saves, so the values last across launches.
	/// </summary>
	public static void Synchronize() {
		PlayerPrefs.Save();
	}
}
