// Stand-in for the ad service: no ad is shown and no network is reached; it prints the placement asked for.
using UnityEngine;

public class AdsManager : SingletonBehaviour<AdsManager> {
	public enum AdPlacement { MainMenu }

	public void ShowAd (AdPlacement placement) {
		Debug.Log ("Ad asked for: " + placement);
	}
}
