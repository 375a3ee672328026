/*
 * Keeps game progress, settings and upgrade state in PlayerPrefs through static members. Integers
 * go straight to PlayerPrefs and booleans through PlayerPrefsX. Each getter reads and each setter
 * writes one key at the moment it is accessed, with no caching, so values persist across scenes
 * and sessions. Area unlocks are stored as separate flags under keys built from "UnlockArea" plus
 * the area number.
 */
using UnityEngine;

public class PlayerPrefHandler : MonoBehaviour {


	public static string[] objective = { "Kill 5  Zombies", "Kill 10 Zombies", "Kill 15 Zombies ,Bulldozer rider Zombies",
		"Kill 20 Zombies ,1 Motocycle Zombie and Bulldozer rider Zombies",
		"Kill 25 Zombies ,1 Motocycle Zombie ,Bulldozer rider Zombies and Finish Zombie Boss"   // 5
	};

	//Step0 : Car Select
	public static void setSelectedCar(int selectedCar)
	{
		PlayerPrefs.SetInt("selectedcar", selectedCar);
	}

	public static int getSelectedCar()
	{
		// When no car has been saved this returns 1. When a value is saved it is returned, so the
		// fallback of 2 passed to GetInt is not reached.
		if (PlayerPrefs.HasKey("selectedcar")) {
			return PlayerPrefs.GetInt("selectedcar", 2);
		}
		else
			return 1;

	}



	public static bool muteFX{
		get{ return PlayerPrefsX.GetBool("MuteFX");}
		set{ PlayerPrefsX.SetBool("MuteFX", value); }
	}

	public static int gameLevel
	{
		get { return PlayerPrefs.GetInt("gameLevel", 0); }
		set { PlayerPrefs.SetInt("gameLevel", value); }
	}

	//for Area select screen
	public static int areaNumber
	{
		get { return PlayerPrefs.GetInt("areaNumber", 0); }
		set { PlayerPrefs.SetInt("areaNumber", value); }
	}

	//for Upgrade Screen Setup
	public static bool isHealthUnlock
	{
		get { return PlayerPrefsX.GetBool("isHealthUnlock", false); }
		set { PlayerPrefsX.SetBool ("isHealthUnlock", value); }
	}
	//for Upgrade Screen Setup
	public static int armorSet
	{
		get { return PlayerPrefs.GetInt ("armorSet", 0); }
		set { PlayerPrefs.SetInt ("armorSet", value); }
	}
	public static int frontArmor
	{
		// The -1 fallback lets callers tell an armor slot that was never saved apart from a saved
		// slot 0.
		get { return PlayerPrefs.GetInt ("frontArmor",-1); }
		set { PlayerPrefs.SetInt ("frontArmor", value); }
	}

	public static int backArmor
	{
		get { return PlayerPrefs.GetInt ("backArmor",-1); }
		set { PlayerPrefs.SetInt ("backArmor", value); }
	}

	public static int wheelArmor
	{
		get { return PlayerPrefs.GetInt ("wheelArmor",-1); }
		set { PlayerPrefs.SetInt ("wheelArmor", value); }
	}
	public static int crashProtection
	{
		get { return PlayerPrefs.GetInt ("crashProtection", 0); }
		set { PlayerPrefs.SetInt ("crashProtection", value); }
	}

	public static bool unlimitedCrashProtection
	{
		get { return PlayerPrefsX.GetBool ("unlimitedCrashProtection", false); }
		set { PlayerPrefsX.SetBool ("unlimitedCrashProtection", value); }
	}

	public static bool unlockAds
	{
		get { return PlayerPrefsX.GetBool ("unlockAds", false); }
		set { PlayerPrefsX.SetBool ("unlockAds", value); }
	}
		
	//___________________ CUSTOM CALLS  ___________________//

	//  Unlock Stage

	public static void setUnlockArea(int areaNumber)
	{
		// For example, area 4 is stored under the key "UnlockArea4", the same key that
		// getUnlockArea and unlockAllArea use.
		PlayerPrefsX.SetBool("UnlockArea" + areaNumber, true);
	}

	public static bool getUnlockArea(int areaNumber)
	{
		return PlayerPrefsX.GetBool("UnlockArea" + areaNumber, false);
	}
		
	public static void unlockAllArea(int areaCount)
	{
		// Areas are counted from 1, so a count of 3 sets UnlockArea1 to UnlockArea3. A count of 0
		// or less writes nothing.
		for (int a=1; a<=areaCount; a++)
		{
			PlayerPrefsX.SetBool("UnlockArea" + a, true);
		}
	}
}
