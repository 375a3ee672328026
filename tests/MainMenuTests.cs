/*
 * Checks the main menu's panel switching, car choice, area selection and purchase flow. Each test
 * starts from a fresh scene, then wires a menu with four panels and three lock and three car
 * images. Panels reads the panels' active flags in the order main, cars, custom, areas.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MainMenuTests {
	readonly MainMenuScript menu;

	static GameObject[] Objects (string name, int count) {
		return Enumerable.Range (0, count).Select (i => new GameObject (name + i)).ToArray ();
	}

	public MainMenuTests () {
		FreshScene.Load ();
		menu = new GameObject ("menu").AddComponent<MainMenuScript> ();
		menu.PanelMainMenu = new GameObject ("main");
		menu.PanelCarSelect = new GameObject ("cars");
		menu.PanelCustomCar = new GameObject ("custom");
		menu.PanelAreaSelection = new GameObject ("areas");
		menu.AreaLockImages = Objects ("lock", 3);
		menu.SelectedCarImage = Objects ("car", 3);
		menu.clicksound = menu.gameObject.AddComponent<AudioSource> ();
		// One step lets the loop run every new script's Start before any test acts.
		PlayerLoop.Run (Time.fixedDeltaTime);
	}

	bool[] Shown (params GameObject[] objects) {
		return objects.Select (o => o.activeSelf).ToArray ();
	}

	bool[] Panels => Shown (menu.PanelMainMenu, menu.PanelCarSelect, menu.PanelCustomCar, menu.PanelAreaSelection);

	[Fact]
	public void MainMenuWithAreasTwoToFourLockedThenCustomCarTheAdAndAreaSelectionHalfASecondLaterAndBack () {
		Assert.Equal (new [] { true, false, false, false }, Panels);
		Assert.Equal (new [] { true, true, true }, Shown (menu.AreaLockImages));

		var output = new StringWriter ();
		// Console output is captured so the test can see AdsManager's log naming the MainMenu
		// placement.
		Console.SetOut (output);
		menu.ShowCustomCarPanel ();
		Assert.Equal (new [] { false, false, false, false }, Panels);
		Assert.Contains ("MainMenu", output.ToString ());
		// 0.4 s is 20 steps and the panel must still be hidden; 0.2 s more makes 30 and it must
		// show, so the delay lies between the two.
		PlayerLoop.Run (0.4f);
		Assert.False (menu.PanelAreaSelection.activeSelf);
		PlayerLoop.Run (0.2f);
		Assert.Equal (new [] { false, false, false, true }, Panels);

		menu.backButtonPressed ();
		Assert.Equal (new [] { false, true, false, false }, Panels);
	}

	[Fact]
	public void ChosenCarIsSavedAndHighlightedAlone () {
		menu.CarButtonPressed (2);
		Assert.Equal (2, PlayerPrefHandler.getSelectedCar ());
		Assert.Equal (1, PlayerPrefHandler.gameLevel);
		Assert.Equal (new [] { false, false, true }, Shown (menu.SelectedCarImage));

		// All car images are forced on, so reopening car select has to hide the two that are not
		// chosen.
		Array.ForEach (menu.SelectedCarImage, car => car.SetActive (true));
		menu.ShowCarSelectPanel ();
		Assert.Equal (new [] { false, true, false, false }, Panels);
		Assert.Equal (new [] { false, false, true }, Shown (menu.SelectedCarImage));
	}

	[Fact]
	public void OpenAreaLoadsTheLoadingSceneWhoseLoaderLoadsTheArea () {
		menu.SelectArea (1);
		Assert.Equal (1, PlayerPrefHandler.areaNumber);
		PlayerLoop.Run (Time.fixedDeltaTime);
		Assert.Equal (0, SceneManager.GetActiveScene ().buildIndex);
		// The menu object was destroyed by the load, so its bool conversion is false.
		Assert.False (menu);

		// The loader made in the new scene takes one step to ask for the load and one more to
		// apply it.
		new GameObject ("loader").AddComponent<Loader> ();
		PlayerLoop.Run (2 * Time.fixedDeltaTime);
		Assert.Equal (1, SceneManager.GetActiveScene ().buildIndex);
	}

	[Fact]
	public void LockedAreaAsksToBuyAndUnlocksOnlyWhenTheStoreSaysPaid () {
		var before = IOSDialog.last;
		menu.SelectArea (3);
		Assert.NotSame (before, IOSDialog.last);
		IOSDialog.last.Answer (IOSDialogResult.YES);
		menu.RestorePurchase ();
		PlayerLoop.Run (Time.fixedDeltaTime);
		// Scene 5 still being active shows that neither YES nor restore loaded anything while
		// unpaid.
		Assert.Equal (5, SceneManager.GetActiveScene ().buildIndex);
		Assert.False (PlayerPrefHandler.getUnlockArea (3));
		Assert.Equal (new [] { true, true, true }, Shown (menu.AreaLockImages));

		PaymentManager.paid = true;
		menu.SelectArea (3);
		IOSDialog.last.Answer (IOSDialogResult.YES);
		Assert.True (new [] { 1, 2, 3, 4 }.All (PlayerPrefHandler.getUnlockArea));
		Assert.Equal (new [] { false, false, false }, Shown (menu.AreaLockImages));
	}
}
