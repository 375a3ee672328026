// Stand-in for the store's in-app billing: no store is reached and it answers unpaid, so nothing unlocks.
// Only a test's own call may set paid; then a purchase or restore delivers the unlock of every area.
using System;
using UnityEngine;

public static class PaymentManager {
	public static event Action OnPurchased;

	internal static bool paid;

	public static void init () { }

	public static void buyItem (string productId) {
		answer ("purchase of " + productId);
	}

	public static void RestorePurchase () {
		answer ("restore");
	}

	static void answer (string request) {
		if (!paid) {
			Debug.Log ("Store said no to the " + request + ": not paid");
			return;
		}
		PlayerPrefHandler.unlockAllArea (4);
		OnPurchased?.Invoke ();
	}
}
