// Stand-in for the Unity engine: only what the game's scripts call, with a player loop of fixed steps
// (PlayerLoop.Run) in place of the Unity player. Nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) => o != null && !o.destroyed;
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new ();
		internal List<Component> components = new ();
		public string tag;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add (component);
			if (activeSelf && component is MonoBehaviour script) {
				script.Call ("Awake");
				script.Call ("OnEnable");
			}
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value) {
			if (value == activeSelf) return;
			activeSelf = value;
			foreach (var script in components.OfType<MonoBehaviour> ().ToList ()) script.Call (value ? "OnEnable" : "OnDisable");
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return all.Find (g => g.activeSelf && g.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class Transform : Component {
		public Vector3 position, eulerAngles;

		/// <summary>
		/// Angles are summed with no wrap into 0 to 360, so a left turn reads -45 here, where
		/// Unity's eulerAngles would give 315.
		/// </summary>
		public void Rotate (float x, float y, float z) {
			eulerAngles += new Vector3 (x, y, z);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		internal object Call (string method) {
			return GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);
		}

		public void StartCoroutine (IEnumerator routine) {
			PlayerLoop.Resume (routine);
		}
	}

	public static class PlayerLoop {
		static int step;
		static List<(IEnumerator routine, int step, float until)> routines = new ();

		public static void Run (float seconds) {
			for (int n = (int) Math.Round (seconds / Time.fixedDeltaTime); n > 0; n--) {
				SceneManagement.SceneManager.Complete ();
				Time.time = ++step * Time.fixedDeltaTime;
				foreach (var script in Scripts ().Where (s => !s.started)) {
					script.started = true;
					if (script.Call ("Start") is IEnumerator routine) script.StartCoroutine (routine);
				}
				// Each step runs pending Start calls, then FixedUpdate, then due coroutines;
				// Update and LateUpdate are never called, unlike in Unity's player.
				foreach (var script in Scripts ()) script.Call ("FixedUpdate");
				foreach (var r in routines.ToList ()) {
					if (step > r.step && Time.time >= r.until) {
						routines.Remove (r);
						Resume (r.routine);
					}
				}
			}
		}

		static List<MonoBehaviour> Scripts () {
			return GameObject.all.Where (g => g.activeSelf).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}

		internal static void Resume (IEnumerator routine) {
			if (routine.MoveNext ()) routines.Add ((routine, step, routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0));
		}

		internal static void Unload () {
			foreach (var g in GameObject.all.ToList ()) {
				g.SetActive (false);
				g.destroyed = true;
				g.components.ForEach (c => c.destroyed = true);
			}
			GameObject.all.Clear ();
			routines.Clear ();
		}
	}

	public struct Vector3 (float x, float y, float z) {
		public float x = x, y = y, z = z;

		public float magnitude => (float) Math.Sqrt (x * x + y * y + z * z);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float k) => new Vector3 (a.x * k, a.y * k, a.z * k);

		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in this dictionary for the run, whereas Unity keeps PlayerPrefs on disk
		/// between runs.
		/// </summary>
		static Dictionary<string, int> ints = new ();

		public static void SetInt (string key, int value) => ints[key] = value;
		public static int GetInt (string key, int defaultValue = 0) => ints.TryGetValue (key, out var value) ? value : defaultValue;
		public static bool HasKey (string key) => ints.ContainsKey (key);
		public static void DeleteAll () => ints.Clear ();
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public AudioClip clip;
		public void PlayOneShot (AudioClip clip) { }
	}

	public class WaitForSeconds (float seconds) {
		internal float seconds = seconds;
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component {
		public float mass = 1;
		public Vector3 velocity;

		public void AddExplosionForce (float force, Vector3 position, float radius, float upwardsModifier, ForceMode mode) {
			float distance = (transform.position - position).magnitude;
			if (distance > radius) return;
			var away = transform.position - position + new Vector3 (0, upwardsModifier, 0);
			velocity += away * (force * (1 - distance / radius) / mass / away.magnitude);
		}
	}

	public class Collider : Component {
		public Rigidbody attachedRigidbody => gameObject.GetComponent<Rigidbody> ();
	}

	public static class Physics {
		/// <summary>
		/// Only each object's position is tested against the sphere here, where Unity tests the
		/// colliders' shapes, so a large collider whose object lies outside the radius is missed.
		/// </summary>
		public static Collider[] OverlapSphere (Vector3 position, float radius) {
			return GameObject.all.Where (g => g.activeSelf && (g.transform.position - position).magnitude <= radius)
				.SelectMany (g => g.components.OfType<Collider> ()).ToArray ();
		}
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene { public int buildIndex; }

	public static class SceneManager {
		static int active, pending = -1;

		public static Scene GetActiveScene () => new Scene { buildIndex = active };

		public static void LoadScene (int sceneBuildIndex) {
			pending = sceneBuildIndex;
		}

		internal static void Complete () {
			if (pending < 0) return;
			PlayerLoop.Unload ();
			active = pending;
			pending = -1;
		}
	}
}

namespace UnityEngine.EventSystems {
	public class UIBehaviour : MonoBehaviour { }

	public class PointerEventData { }

	public interface IPointerDownHandler { void OnPointerDown (PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp (PointerEventData eventData); }
	public interface IPointerExitHandler { void OnPointerExit (PointerEventData eventData); }
}

namespace UnityEngine.UI {
	public class Text : EventSystems.UIBehaviour { public string text; }
}
