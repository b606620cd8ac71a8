// A plain stand-in for the Unity engine (not Unity itself): the host's handle on a small frame loop
// that does what the Unity player does. No script calls it; the example and the tests do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The build settings: scene names by index.</summary>
		public static List<string> scenes = new List<string>();
		/// <summary>Called with the new scene's name once a level load has emptied the scene.</summary>
		public static Action<string> sceneLoaded;
		/// <summary>What the engine was asked to do, one line each.</summary>
		public static List<string> log = new List<string>();
		/// <summary>What the last OnGUI pass drew, one line each.</summary>
		public static List<string> gui = new List<string>();

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public float repeat;
			public int frame;
		}

		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly Queue<Action> input = new Queue<Action>();
		static Vector3? click;
		static string loadName;
		static int loadIndex;
		static double now;
		static int frame;

		public static void Step(float dt = 0.02f)
		{
			frame++;
			Input.mouseDown = false;
			Input.keyDown = Input.keyUp = KeyCode.None;
			click = null;
			if (input.Count > 0) input.Dequeue()();
			Time.deltaTime = dt * Time.timeScale;
			now += Time.deltaTime;

			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); }
			MonoBehaviour[] live = behaviours.ToArray();
			foreach (MonoBehaviour b in live)
				if (Runs(b) && !b.started)
				{
					b.started = true;
					if (Call(b, "Start") is IEnumerator routine) StartCoroutine(b, routine);
				}
			// FixedUpdate runs exactly once per Step, unlike Unity, where it follows a fixed
			// timestep and may run zero or several times in a frame.
			foreach (MonoBehaviour b in live) if (Runs(b) && b.started) Call(b, "FixedUpdate");
			foreach (MonoBehaviour b in live) if (Runs(b) && b.started) Call(b, "Update");

			foreach (Timer t in timers.ToArray())
			{
				if (t.owner.destroyed) { timers.Remove(t); continue; }
				if (t.frame >= frame || t.due > now + 1e-5) continue;
				if (t.routine != null) { timers.Remove(t); Resume(t.owner, t.routine); }
				else
				{
					if (t.repeat > 0) t.due += t.repeat; else timers.Remove(t);
					Call(t.owner, t.method);
				}
			}

			gui.Clear();
			// OnGUI runs once per Step, unlike Unity, which calls it several times a frame, for
			// layout and for each event.
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Runs(b)) { GUI.matrix = Matrix4x4.identity; Call(b, "OnGUI"); }

			foreach (var d in destroys.ToArray())
				if (d.Value <= now + 1e-5) { destroys.Remove(d); DestroyNow(d.Key); }
			if (loadName != null)
			{
				string name = loadName;
				loadName = null;
				Clear();
				Application.loadedLevel = loadIndex;
				Application.loadedLevelName = name;
				sceneLoaded?.Invoke(name);
			}
		}

		/// <summary>A click at GUI point (x, y): the next Step is the frame the left button goes down,
		/// the Step after the frame it comes up, where the first GUI.Button under the point is pressed.</summary>
		public static void Click(float x, float y)
		{
			input.Enqueue(() => { Input.mouseDown = true; Input.mousePosition = new Vector3(x, Screen.height - y, 0); });
			input.Enqueue(() => click = new Vector3(x, y, 0));
		}

		/// <summary>The next Step is the frame the key goes down, the Step after the frame it comes up.</summary>
		public static void Press(KeyCode key)
		{
			input.Enqueue(() => Input.keyDown = key);
			input.Enqueue(() => Input.keyUp = key);
		}

		public static void Reset()
		{
			Clear();
			input.Clear();
			loadName = null;
			now = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Screen.width = 1280;
			Screen.height = 720;
			Input.mouseDown = false;
			Input.keyDown = Input.keyUp = KeyCode.None;
			click = null;
			GUI.matrix = Matrix4x4.identity;
			GUI.skin = null;
			AudioListener.volume = 1;
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			log.Clear();
			gui.Clear();
			PlayerPrefs.DeleteAll();
		}

		static void Clear()
		{
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear();
			behaviours.Clear();
			timers.Clear();
			destroys.Clear();
		}

		internal static void Log(string line) { log.Add(line); }

		internal static void RequestLoad(string name, int index)
		{
			Log("LoadLevel " + name);
			loadName = name;
			loadIndex = index;
		}

		internal static bool UseClick(Rect rect)
		{
			if (click == null || !rect.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void DestroyAfter(Object obj, float t)
		{
			if (obj) destroys.Add(new KeyValuePair<Object, double>(obj, now + t));
		}

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				foreach (Component c in go.components) { c.destroyed = true; if (c is MonoBehaviour m) behaviours.Remove(m); }
				objects.Remove(go);
				foreach (GameObject child in objects.ToArray())
					if (ReferenceEquals(child.transform.parent, go.transform)) DestroyNow(child);
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour m) behaviours.Remove(m);
			}
		}

		internal static void Schedule(MonoBehaviour owner, string method, float time, float repeat)
		{
			timers.Add(new Timer { owner = owner, method = method, due = now + time, repeat = repeat });
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Resume(owner, routine);
			return new Coroutine();
		}

		static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			// Any yielded value other than WaitForSeconds waits one frame, unlike Unity, where
			// yielding a Coroutine, for one, waits until that coroutine ends.
			float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
			timers.Add(new Timer { owner = owner, routine = routine, due = now + wait, frame = wait > 0 ? 0 : frame });
		}

		internal static void Send(GameObject target, string method, object value)
		{
			foreach (Component c in target.components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed)
				{
					MethodInfo m = Find(b.GetType(), method, value);
					// A target with no matching method is passed over silently, unlike Unity's
					// SendMessage, which by default logs an error when nothing receives it.
					if (m != null) Invoke(b, m, m.GetParameters().Length == 1 ? new[] { value } : null);
				}
		}

		static object Call(MonoBehaviour b, string method)
		{
			MethodInfo m = Find(b.GetType(), method, null);
			return m == null ? null : Invoke(b, m, null);
		}

		static object Invoke(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try { return m.Invoke(b, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>A message method by name, private or public, taking no argument or the value.</summary>
		static MethodInfo Find(Type type, string name, object value)
		{
			string key = type.FullName + "." + name + "/" + value?.GetType().FullName;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					ParameterInfo[] p = m.GetParameters();
					if (m.Name == name && (p.Length == 0 || p.Length == 1 && value != null && p[0].ParameterType.IsInstanceOfType(value)))
					{
						found = m;
						break;
					}
				}
			return methods[key] = found;
		}

		internal static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}
	}
}
