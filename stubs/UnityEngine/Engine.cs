// Stand-in for the Unity engine, which can't run here: only the members that the game's scripts and the
// example call. The open scene, the frames and the coroutines live in UnityEngine.SceneManagement.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		// The first such script on an active object of the open scene.
		public static Object FindObjectOfType(Type type)
		{
			return SceneManager.objects.Where(o => o.activeSelf).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal void Send(string methodName, object value)
		{
			var method = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}

		// Runs the routine up to its first yield now; the frames run the rest.
		public void StartCoroutine(IEnumerator routine)
		{
			SceneManager.Resume(routine);
		}
	}

	// A new object stands in the open scene, as in Unity.
	public class GameObject : Object
	{
		public string name, tag = "Untagged";
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			SceneManager.objects.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		// Calls the method of that name, public or not, on each script of the object, as Unity does.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
				script.Send(methodName, value);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() { return $"({x:0.##}, {y:0.##}, {z:0.##})"; }
	}

	// Holds the turn as angles in degrees about each axis; exact for turns about one axis, which is all
	// that the scripts make.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;

		public void Rotate(float x, float y, float z)
		{
			Vector3 e = rotation.eulerAngles;
			rotation.eulerAngles = new Vector3((e.x + x + 360) % 360, (e.y + y + 360) % 360, (e.z + z + 360) % 360);
		}
	}

	public enum RigidbodyConstraints { None, FreezeAll }

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Collider : Component { }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	// Ints by key, kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void Save() { }
	}

	public static class Time
	{
		public static float deltaTime, timeScale = 1;
	}

	public static class Application
	{
		// The host opens the scene asked for at the end of the frame.
		public static void LoadLevel(string name) { SceneManager.requested = name; }
		public static void LoadLevel(int index) { LoadLevel(SceneManager.scenes[index]); }
		public static int loadedLevel { get { return Array.IndexOf(SceneManager.scenes, SceneManager.open); } }
		public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }
		public static void Quit() { Console.WriteLine("the game quits"); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;
		// No sound device here: plays nothing.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Canvas : Behaviour { }

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Screen
	{
		public static ScreenOrientation orientation;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), letGo = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return letGo.Contains(key); }
	}
}
