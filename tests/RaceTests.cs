/*
 * Drives the steering buttons and the countdown through the player loop, each test starting from a
 * fresh scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests {
	public RaceTests () {
		FreshScene.Load ();
	}

	[Theory]
	[InlineData (ControlButtonScript.myAction.right, 1)]
	[InlineData (ControlButtonScript.myAction.left, -1)]
	public void HoldingASteeringButtonTurnsThePlayerCarUntilReleased (ControlButtonScript.myAction action, int sign) {
		var car = new GameObject ("car") { tag = "Player" };
		car.AddComponent<SimpleCarController> ().turningSpeed = 90;
		var button = new GameObject ("button").AddComponent<ControlButtonScript> ();
		button.action = action;

		button.OnPointerDown (null);
		PlayerLoop.Run (0.5f);
		// 90 degrees a second over 25 steps of 0.02 s gives sign times 45; after release, the
		// heading must not change.
		Assert.Equal (sign * 45f, car.transform.eulerAngles.y, 3);

		button.OnPointerUp (null);
		PlayerLoop.Run (0.5f);
		Assert.Equal (sign * 45f, car.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void CountdownShowsThreeTwoOneThenStartsTheRace () {
		var master = new GameObject ("master") { tag = "gamemasterloop" }.AddComponent<GameMasterLoop> ();
		var countdown = new GameObject ("countdown").AddComponent<CountdownScript> ();
		countdown.countDownText = new GameObject ("text").AddComponent<Text> ();

		countdown.startCounting ();
		// Each digit is checked mid-second, at 0.5, 1.5 and 2.5 s; the race must have started by
		// 3.5 s, with the text hidden.
		foreach (var digit in new [] { "3", "2", "1" }) {
			PlayerLoop.Run (0.5f);
			Assert.Equal (digit, countdown.countDownText.text);
			Assert.False (master.gameStarted);
			PlayerLoop.Run (0.5f);
		}
		PlayerLoop.Run (0.5f);
		Assert.True (master.gameStarted);
		Assert.False (countdown.countDownText.gameObject.activeSelf);
	}
}
