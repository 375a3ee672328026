/*
 * Checks saved settings and area unlocks through PlayerPrefHandler, and the explosion's push on
 * nearby bodies. It also holds FreshScene, which every test class calls from its constructor.
 * Parallel runs are turned off because the scene, player loop and prefs are static and shared.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class FreshScene {
	// A scene of its own (5) for each test, nothing saved, the store unpaid.
	public static void Load () {
		// Loading and then stepping once unloads every object left by the previous test before the
		// prefs are cleared.
		SceneManager.LoadScene (5);
		PlayerLoop.Run (Time.fixedDeltaTime);
		PlayerPrefs.DeleteAll ();
		PaymentManager.paid = false;
	}
}

public class SavedProgressAndExplosionTests {
	public SavedProgressAndExplosionTests () {
		FreshScene.Load ();
	}

	[Fact]
	public void SettingsKeepTheirDefaultsUntilSavedThenReadBack () {
		Assert.Equal (1, PlayerPrefHandler.getSelectedCar ());
		Assert.Equal (-1, PlayerPrefHandler.frontArmor);
		Assert.False (PlayerPrefHandler.muteFX);

		PlayerPrefHandler.setSelectedCar (0);
		PlayerPrefHandler.frontArmor = 2;
		PlayerPrefHandler.muteFX = true;
		Assert.Equal (0, PlayerPrefHandler.getSelectedCar ());
		Assert.Equal (2, PlayerPrefHandler.frontArmor);
		Assert.True (PlayerPrefHandler.muteFX);
	}

	[Fact]
	public void AreaUnlocksAreKeptPerArea () {
		// unlockAllArea (0) must leave area 1 locked as well as area 0.
		PlayerPrefHandler.unlockAllArea (0);
		Assert.False (PlayerPrefHandler.getUnlockArea (0));
		Assert.False (PlayerPrefHandler.getUnlockArea (1));

		PlayerPrefHandler.setUnlockArea (3);
		Assert.True (PlayerPrefHandler.getUnlockArea (3));
		Assert.False (PlayerPrefHandler.getUnlockArea (2));
	}

	static Rigidbody Crate (float x, int colliders) {
		var crate = new GameObject ("crate");
		crate.transform.position = new Vector3 (x, 0, 0);
		var body = crate.AddComponent<Rigidbody> ();
		for (int i = 0; i < colliders; i++) crate.AddComponent<Collider> ();
		return body;
	}

	[Fact]
	public void ExplosionPushesEachBodyWithinTwentyUnitsOnce () {
		// Two colliders on one crate check that its body is pushed once, not once per collider;
		// the far crate at 25 lies outside the 20-unit radius.
		var near = Crate (10, 2);
		var far = Crate (25, 1);
		new GameObject ("explosion").AddComponent<ExplosionPhysicsForce> ();

		PlayerLoop.Run (0.1f);

		// Force 8 at half the radius: 4, away from a centre 2 below.
		Assert.Equal (4f, near.velocity.magnitude, 3);
		Assert.Equal (2f / 10f, near.velocity.y / near.velocity.x, 3);
		Assert.Equal (0f, far.velocity.magnitude);
	}
}
