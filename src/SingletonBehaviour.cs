/*
 * Lazily makes one T on a new object named after T, and makes another whenever the previous one
 * has been destroyed.
 */
using UnityEngine;

public class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour, new() {
	private static T _instance;

	public static T instance {
		get {
			if (!_instance) {
				_instance = new GameObject (typeof (T).Name).AddComponent<T> ();
			}
			return _instance;
		}
	}
}
