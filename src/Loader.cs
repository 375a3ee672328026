/*
 * On its first loop step, asks for the scene numbered by the static levelToLoad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loader : MonoBehaviour {
	public static int levelToLoad;

	void Start () {
		SceneManager.LoadScene (levelToLoad);
	}
}
