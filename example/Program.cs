// The Unity player's part: builds each scene, runs the player loop, presses what a player presses, prints what changed.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

GameObject Make (string name, string tag = null) => new GameObject (name) { tag = tag };

var menu = Make ("Menu").AddComponent<MainMenuScript> ();
GameObject[] panels = { menu.PanelMainMenu = Make ("main menu"), menu.PanelCarSelect = Make ("car select"),
	menu.PanelCustomCar = Make ("custom car"), menu.PanelAreaSelection = Make ("area selection") };
// The lock images are named for areas 2 to 4; the printed lock state reads area 2's unlock flag
// alone.
menu.AreaLockImages = new [] { Make ("lock 2"), Make ("lock 3"), Make ("lock 4") };
menu.SelectedCarImage = new [] { Make ("car 0"), Make ("car 1"), Make ("car 2") };
menu.clicksound = menu.gameObject.AddComponent<AudioSource> ();

// Show steps the loop first, one 0.02 s step by default, so a scene change asked for earlier has
// been applied by the time it prints.
void Show (string step, float seconds = 0.02f) {
	PlayerLoop.Run (seconds);
	// The p && test skips panels that a scene load has destroyed; after a load, no panel name
	// prints.
	Console.WriteLine ($"{step}: panel {panels.FirstOrDefault (p => p && p.activeSelf)?.name}; car {PlayerPrefHandler.getSelectedCar ()}, level {PlayerPrefHandler.gameLevel}; "
		+ $"areas 2-4 locked {!PlayerPrefHandler.getUnlockArea (2)}; scene {SceneManager.GetActiveScene ().buildIndex}, area {PlayerPrefHandler.areaNumber}");
}

Show ("Main menu");
menu.ShowCarSelectPanel ();
Show ("Car select");
menu.CarButtonPressed (2);
Show ("Car 2 chosen");
menu.ShowCustomCarPanel ();
// 0.6 s is 30 steps, long enough for the area selection panel, which the menu test expects to
// appear between 0.4 and 0.6 s.
Show ("Custom car, ad, then", 0.6f);
menu.SelectArea (3);
// SelectArea (3) opened a dialog; answering YES is the player's tap, but with the store unpaid,
// area 3 stays locked.
IOSDialog.last.Answer (IOSDialogResult.YES);
Show ("Locked area 3, YES");
menu.RestorePurchase ();
Show ("Restore purchase");
menu.SelectArea (1);
Show ("Area 1");
// A Loader made after the unload asks for its scene in Start on the next step, and the step after
// applies it, hence two steps.
Make ("Loader").AddComponent<Loader> ();
Show ("Loading scene", 0.04f);

var car = Make ("Car", "Player").AddComponent<SimpleCarController> ();
var master = Make ("GameMaster", "gamemasterloop").AddComponent<GameMasterLoop> ();
var countdown = Make ("Countdown").AddComponent<CountdownScript> ();
countdown.countDownText = Make ("CountdownText").AddComponent<Text> ();
countdown.startCounting ();
// Each line prints before that second runs, so the four lines show 0, 1, 2 and 3 seconds after
// startCounting.
for (int second = 0; second < 4; second++, PlayerLoop.Run (1))
	Console.WriteLine ($"Countdown {countdown.countDownText.text}, shown {countdown.countDownText.gameObject.activeSelf}, race started {master.gameStarted}");

var button = Make ("RightButton").AddComponent<ControlButtonScript> ();
button.action = ControlButtonScript.myAction.right;
button.OnPointerDown (null);
PlayerLoop.Run (0.5f);
// 90 degrees a second over 25 fixed steps gives 45.
Console.WriteLine ($"Right held half a second: heading {car.transform.eulerAngles.y}");
button.OnPointerUp (null);
PlayerLoop.Run (0.5f);
Console.WriteLine ($"Released: heading {car.transform.eulerAngles.y}");

var crate = Make ("Crate");
crate.transform.position = new Vector3 (5, 0, 0);
crate.AddComponent<Collider> ();
var body = crate.AddComponent<Rigidbody> ();
Make ("Explosion").AddComponent<ExplosionPhysicsForce> ();
PlayerLoop.Run (0.1f);
Console.WriteLine ($"Explosion 5 units away: crate velocity {body.velocity}");
