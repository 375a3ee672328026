/*
 * Holds the race-started flag, which stays false until startGame sets it.
 */
using UnityEngine;

public class GameMasterLoop : MonoBehaviour {
	public bool gameStarted;

	public void startGame () {
		gameStarted = true;
	}
}
