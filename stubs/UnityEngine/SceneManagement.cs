// Stand-in for the Unity engine: the host's side of it, which the example and the tests drive. It holds the
// open scene, runs its frames and coroutines, and keeps the scene asked for until the host opens it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static string[] scenes;
		public static string open, requested;
		static List<(IEnumerator routine, double wake)> routines = new List<(IEnumerator, double)>();
		static double clock;

		public static void Close()
		{
			objects.Clear();
			routines.Clear();
			open = null;
		}

		public static void Key(KeyCode key, bool down)
		{
			if (down)
				Input.held.Add(key);
			else if (Input.held.Remove(key))
				Input.letGo.Add(key);
		}

		// One frame of the given step: Start once on each script of an active object, then Update on
		// each, then the coroutines whose wait is over.
		public static void Frame(float step)
		{
			Time.deltaTime = step * Time.timeScale;
			clock += Time.deltaTime;
			var scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started).ToList())
			{
				script.started = true;
				script.Send("Start", null);
			}
			foreach (MonoBehaviour script in scripts)
				script.Send("Update", null);
			foreach (var waiting in routines.ToList())
			{
				// to a frame's precision, as the steps are floats
				if (clock + 1e-4 >= waiting.wake && routines.Remove(waiting))
					Resume(waiting.routine);
			}
			Input.letGo.Clear();
		}

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((routine, clock + ((WaitForSeconds)routine.Current).seconds));
		}
	}
}
