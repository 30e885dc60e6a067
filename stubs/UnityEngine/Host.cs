// Stand-in for the Unity engine: the frame loop, time, input, quit and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What the host program calls: it registers scene builders, sets the input and steps frames.
	/// </summary>
	public static class Host
	{
		internal class Call
		{
			public MonoBehaviour target;
			public string method;
			public float time;
			public float repeat;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Call> invokes = new List<Call>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static bool loading;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static bool inFrame;
		static string pendingScene;
		static int frame;

		public static float MouseX;
		public static readonly HashSet<string> KeysDown = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		public static string Scene { get; private set; }
		public static bool Quitting { get; internal set; }

		public static IEnumerable<GameObject> Objects
		{
			get { return objects; }
		}

		public static void Register(string scene, Action build)
		{
			builders[scene] = build;
		}

		/// <summary>
		/// An object kept out of the scene, for Instantiate to clone.
		/// </summary>
		public static GameObject Prefab(string name)
		{
			return new GameObject(name, false);
		}

		/// <summary>
		/// One frame: Start, FixedUpdate, Update, due invokes, then destruction and scene loading.
		/// </summary>
		public static void Step()
		{
			inFrame = true;
			Time.time = ++frame * Time.deltaTime;
			Each("Start", false);
			Each("FixedUpdate", true);
			Each("Update", true);

			foreach (Call call in invokes.Where(c => c.time <= Time.time).OrderBy(c => c.time).ToList())
			{
				if (call.repeat > 0)
				{
					call.time += call.repeat;
				}
				else
				{
					invokes.Remove(call);
				}
				Send(call.target, call.method);
			}

			foreach (GameObject o in doomed)
			{
				o.destroyed = true;
				objects.Remove(o);
			}
			doomed.Clear();
			invokes.RemoveAll(c => !c.target);
			KeysDown.Clear();
			inFrame = false;
			if (pendingScene != null)
			{
				Load(pendingScene);
			}
		}

		static void Each(string message, bool started)
		{
			for (int i = 0; i < objects.Count; i++)
			{
				List<Component> parts = objects[i].components;
				for (int j = 0; j < parts.Count; j++)
				{
					MonoBehaviour behaviour = parts[j] as MonoBehaviour;
					if (behaviour != null && behaviour.started == started)
					{
						behaviour.started = true;
						Send(behaviour, message);
					}
				}
			}
		}

		/// <summary>
		/// Calls a method by name, as the engine does, where the component has one.
		/// </summary>
		internal static void Send(Component target, string method)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null)
			{
				m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		/// <summary>
		/// Inside a frame the load waits for its end.
		/// </summary>
		internal static void Load(string scene)
		{
			pendingScene = inFrame ? scene : null;
			if (inFrame)
			{
				return;
			}

			foreach (GameObject o in objects)
			{
				o.destroyed = true;
			}
			objects.Clear();
			invokes.Clear();
			Quitting = false;
			Scene = scene;
			Report("scene: " + scene);

			loading = true;
			builders[scene]();
			loading = false;
			foreach (Component c in objects.SelectMany(o => o.components).ToList())
			{
				Send(c, "Awake");
			}
		}

		internal static void Report(string line)
		{
			Console.WriteLine(line);
		}
	}

	public static class Time
	{
		public static float deltaTime
		{
			get { return 0.02f; }
		}

		public static float time { get; internal set; }
	}

	public enum KeyCode
	{
		C,
		Escape,
		N,
		Space
	}

	/// <summary>
	/// Answers from what the host set for the current frame.
	/// </summary>
	public static class Input
	{
		public static float GetAxis(string axisName)
		{
			return axisName == "Mouse X" ? Host.MouseX : 0;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Host.KeysDown.Contains(key.ToString());
		}

		public static bool GetKeyDown(string name)
		{
			return Host.KeysDown.Contains(name);
		}

		public static bool GetButtonDown(string buttonName)
		{
			return Host.KeysDown.Contains(buttonName);
		}
	}

	public static class Application
	{
		public static void Quit()
		{
			if (!Host.Quitting)
			{
				Host.Report("quit");
			}
			Host.Quitting = true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Host.Load(sceneName);
		}
	}
}
