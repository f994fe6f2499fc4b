// Stand-in for the Unity engine: time, input, levels, and the frame loop that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
	}

	/// <summary>Buttons are held and let go by the host.</summary>
	public static class Input
	{
		internal static readonly HashSet<string> held = new HashSet<string>();
		internal static readonly HashSet<string> released = new HashSet<string>();

		public static bool GetButton(string buttonName) => buttonName != null && held.Contains(buttonName);

		public static bool GetButtonUp(string buttonName) => buttonName != null && released.Contains(buttonName);
	}

	public static class Application
	{
		internal static string levelToLoad;

		public static string loadedLevelName { get; internal set; }

		/// <summary>The level changes at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open: " + url);
		}
	}

	/// <summary>
	/// The host side, for the start and the tests: a frame is 1/60 s of real time and that times
	/// Time.timeScale of game time. It starts what has not started, runs a FixedUpdate round and a
	/// physics step for each 0.02 s gathered, then Update, newest script first (the reverse of the
	/// order they were made), then the Invokes and coroutines that are due; last the destroyed
	/// objects go and a requested level loads.
	/// </summary>
	public static class Engine
	{
		const float FixedStep = 0.02f;
		const BindingFlags Messages = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		class Waiting
		{
			public MonoBehaviour owner;
			public double due;
			public int frame;
			public string method;
			public IEnumerator routine;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly List<Waiting> waiting = new List<Waiting>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static double time;
		static double fixedTime;
		static int frameCount;

		/// <summary>Builds a level's objects each time a level loads, named by the level.</summary>
		public static Action<string> LevelBuilder;

		/// <summary>An empty scene, clock, input and engine settings.</summary>
		public static void Reset()
		{
			objects.Clear();
			doomed.Clear();
			waiting.Clear();
			Input.held.Clear();
			Input.released.Clear();
			time = fixedTime = frameCount = 0;
			Time.timeScale = 1;
			Physics2D.gravity = new Vector2(0, -9.81f);
			Random.seed = 0;
			Application.levelToLoad = null;
			Application.loadedLevelName = null;
			LevelBuilder = null;
		}

		public static void Press(string buttonName)
		{
			Input.held.Add(buttonName);
		}

		public static void Release(string buttonName)
		{
			Input.held.Remove(buttonName);
			Input.released.Add(buttonName);
		}

		/// <summary>Runs the frames of that many seconds of real time.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
				Frame();
		}

		public static void Frame()
		{
			frameCount++;
			double step = Time.timeScale / 60.0;
			time += step;
			fixedTime += step;
			foreach (MonoBehaviour script in Live())
				if (!script.started)
				{
					script.started = true;
					if (Call(script, "Start") is IEnumerator routine)
						Resume(script, routine);
				}
			for (; fixedTime >= FixedStep - 1e-6; fixedTime -= FixedStep)
			{
				foreach (MonoBehaviour script in Live().Where(s => s.started))
					Call(script, "FixedUpdate");
				foreach (Rigidbody2D body in Object.FindObjectsOfType(typeof(Rigidbody2D)))
					body.Step(FixedStep);
			}
			foreach (MonoBehaviour script in Live().Where(s => s.started).Reverse())
				Call(script, "Update");
			foreach (Waiting due in waiting.Where(w => w.frame < frameCount && w.due <= time + 1e-6).ToList())
			{
				if (!waiting.Remove(due))
					continue;
				if (due.routine != null)
					Resume(due.owner, due.routine);
				else
					Call(due.owner, due.method);
			}
			Input.released.Clear();
			EndFrame();
		}

		static void EndFrame()
		{
			while (doomed.Count > 0)
			{
				GameObject gone = doomed[0];
				doomed.RemoveAt(0);
				Remove(gone);
			}
			string level = Application.levelToLoad;
			if (level == null)
				return;
			Application.levelToLoad = null;
			foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
				Remove(o);
			Application.loadedLevelName = level;
			Console.WriteLine("level: " + level);
			LevelBuilder?.Invoke(level);
		}

		static void Remove(GameObject gone)
		{
			if (gone.destroyed)
				return;
			gone.destroyed = true;
			objects.Remove(gone);
			gone.transform.parent = null;
			waiting.RemoveAll(w => w.owner.gameObject == gone);
			foreach (Component component in gone.components.Where(c => c.started))
				Call(component, "OnDestroy");
			foreach (Transform child in gone.transform.children.ToList())
				Remove(child.gameObject);
		}

		/// <summary>The enabled scripts of active objects.</summary>
		static List<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList();
		}

		internal static void Schedule(MonoBehaviour owner, float delay, string method, IEnumerator routine)
		{
			waiting.Add(new Waiting { owner = owner, due = time + delay, frame = frameCount, method = method, routine = routine });
		}

		/// <summary>Runs a coroutine up to its next yield; WaitForSeconds waits game time, anything else a frame.</summary>
		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (owner.gameObject.destroyed || !routine.MoveNext())
				return;
			Schedule(owner, routine.Current is WaitForSeconds wait ? wait.seconds : 0, null, routine);
		}

		/// <summary>Calls a message by name on the component's own type, private ones too.</summary>
		internal static object Call(Component target, string name, object value = null)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				method = type.GetMethods(Messages).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				methods[(type, name)] = method;
			}
			if (method == null)
				return null;
			return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}
}
