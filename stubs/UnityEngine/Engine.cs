// Stand-in for the part of Unity that src/ calls: frames, time, scene loading, input and the
// log. Engine is the side that Unity keeps to itself; the host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Timer
		{
			public double due;
			public long frame;
			public Action run;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static string scene, nextScene;
		internal static KeyCode key;
		internal static bool quit;
		internal static long loaded;
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static List<Timer> timers = new List<Timer>();
		static double time;
		static long frame;
		static bool building;

		public static void Register(string name, Action builder)
		{
			builders[name] = builder;
		}

		/// <summary>
		/// Drops the old scene with its delayed calls, builds the new one, then wakes what is
		/// active in it.
		/// </summary>
		public static void Load(string name)
		{
			objects.Clear();
			timers.Clear();
			loads.Clear();
			nextScene = null;
			scene = name;
			loaded++;
			building = true;
			builders[name]();
			building = false;
			foreach (GameObject o in objects.ToArray())
				if (o.transform.parent == null && o.activeSelf)
					Enable(o);
		}

		/// <summary>
		/// One frame: Start where it is due, Update, the delayed calls whose time has come, then a
		/// scene swap if one was asked for.
		/// </summary>
		public static void Frame()
		{
			frame++;
			Time.deltaTime = Time.timeScale / 30f;
			time += Time.deltaTime;
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject o in objects)
				if (o.activeInHierarchy)
					live.AddRange(o.components.OfType<MonoBehaviour>());
			foreach (MonoBehaviour b in live)
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in live)
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
					Send(b, "Update");
			foreach (Timer t in timers.ToArray())
				if (t.due <= time && t.frame < frame && timers.Remove(t))
					t.run();
			key = KeyCode.None;
			AsyncOperation ready = loads.Find(a => a.allowSceneActivation);
			if (nextScene != null)
				Load(nextScene);
			else if (ready != null)
				Load(ready.scene);
		}

		internal static void Enable(GameObject o)
		{
			if (building)
				return;
			foreach (Component c in o.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null)
					continue;
				if (!b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake");
				}
				Send(b, "OnEnable");
			}
			foreach (Transform child in o.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Enable(child.gameObject);
		}

		/// <summary>
		/// Calls a script's own method by name, as the engine's messages do; an exception is logged
		/// and the frame goes on.
		/// </summary>
		internal static object Send(MonoBehaviour b, string name)
		{
			MethodInfo method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try
			{
				return method == null ? null : method.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
				return null;
			}
		}

		internal static void After(float seconds, Action run)
		{
			timers.Add(new Timer { due = time + seconds, frame = frame, run = run });
		}

		/// <summary>
		/// Runs a coroutine to its next yield; it goes on after its WaitForSeconds, or next frame.
		/// </summary>
		internal static void Step(IEnumerator routine)
		{
			if (!routine.MoveNext())
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			After(wait == null ? 0 : wait.seconds, () => Step(routine));
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation
	{
		public bool allowSceneActivation = true;
		internal string scene;
	}

	public enum RuntimePlatform { Android }

	public enum KeyCode { None, Escape }

	public static class Application
	{
		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.Android; }
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return key == Engine.key;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Engine.nextScene = sceneName;
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			AsyncOperation load = new AsyncOperation { scene = sceneName };
			Engine.loads.Add(load);
			return load;
		}

		public static Scene GetActiveScene()
		{
			return new Scene { name = Engine.scene };
		}
	}
}
