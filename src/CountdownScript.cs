/*
 * Shows a 3-2-1 countdown in a Text and then starts the game. startCounting must be called first:
 * it finds the GameMasterLoop and records the start time that FixedUpdate uses while
 * startCountingDown is true.
 */
using UnityEngine.UI;
using UnityEngine;

public class CountdownScript : MonoBehaviour {
	public int countDown=3;
	public bool startCountingDown;
	public Text countDownText;

	private float startTime;
	private GameMasterLoop gameMasterLoop;
	private int oldSeconds=0;
	// Use this for initialization
	void Start () {

	}
	
	void FixedUpdate () {
		if (startCountingDown) {
			updateImage ();
		}

	}


	private void updateImage(){
		float t = Time.time - startTime;

		// Whole seconds since start. The text changes from 3 to 2 at 1 s and to 1 at 2 s. At 3 s
		// the countdown stops, the game starts and the text is hidden.
		int seconds = ((int)t % 60);
		if (seconds > 2) {
			startCountingDown = false;
			gameMasterLoop.startGame ();
			countDownText.gameObject.SetActive (false);
		}

		if (seconds != oldSeconds) {
			oldSeconds = seconds;

		}

		switch (seconds) {

		case 1:
		
			countDownText.text = "2";
			break;

		case 2:

			countDownText.text = "1";
			break;
		}
	}

	public void startCounting(){
		
		gameMasterLoop=GameObject.FindGameObjectWithTag ("gamemasterloop").GetComponent<GameMasterLoop> ();
		countDownText.gameObject.SetActive (true);

		countDownText.text = "3";

		startTime = Time.time;
		countDown = 3;
		oldSeconds = 0;
		startCountingDown = true;

	}
}
