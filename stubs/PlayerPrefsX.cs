// Stand-in for PlayerPrefsX, the PlayerPrefs extension that PlayerPrefHandler calls: each bool is kept in PlayerPrefs as 1 or 0.
using UnityEngine;

public static class PlayerPrefsX {
	public static bool GetBool (string name, bool defaultValue = false) {
		return PlayerPrefs.HasKey (name) ? PlayerPrefs.GetInt (name) == 1 : defaultValue;
	}

	public static void SetBool (string name, bool value) {
		PlayerPrefs.SetInt (name, value ? 1 : 0);
	}
}
