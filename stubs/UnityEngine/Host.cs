// Stand-in for the engine's own part (UnityEngine), not the engine: Host runs the frame loop, feeds
// input and holds the log and the GUI labels; Time, Input, Screen, Application, GUI and Profiler
// are what the scripts read of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		internal static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
		static readonly HashSet<string> pressed = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static bool mouseHeld, click;
		internal static float mouseX, mouseY;
		internal static int frame;
		internal static double time, delta = 0.02;
		internal static int? levelToLoad;

		/// <summary>
		/// The log: scripts' exceptions and the engine's errors, also written on stderr.
		/// </summary>
		public static readonly List<string> Log = new List<string>();

		/// <summary>
		/// The texts that GUI.Label drew in the last frame.
		/// </summary>
		public static readonly List<string> Labels = new List<string>();

		/// <summary>
		/// An empty scene, time 0, no input, no labels, level 0.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			Log.Clear();
			Labels.Clear();
			held.Clear();
			down.Clear();
			pressed.Clear();
			axes.Clear();
			mouseHeld = click = false;
			frame = 0;
			time = 0;
			delta = 0.02;
			levelToLoad = null;
			Time.timeScale = 1;
			Application.loadedLevel = 0;
			Screen.lockCursor = false;
			Random.source = new System.Random(0);
			RenderTexture.active = null;
			Physics.Reset();
		}

		/// <summary>
		/// Takes an inactive object out of the scene as a prefab asset: no calls reach it, Find does not
		/// see it, a level load keeps it and Destroy refuses it. Instantiate makes active copies of it.
		/// </summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren(typeof(Transform))) t.gameObject.asset = true;
			return go;
		}

		/// <summary>
		/// One frame: Start, FixedUpdate, the physics step, Update, coroutines, LateUpdate, OnGUI, then
		/// the frame's destroys and any level load.
		/// </summary>
		public static void Frame()
		{
			frame++;
			delta = 0.02 * Time.timeScale;
			time += delta;
			down.UnionWith(pressed);
			pressed.Clear();
			foreach (MonoBehaviour b in Live())
			{
				if (!b.started && b.enabled)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			}
			Each("FixedUpdate");
			Physics.Step();
			Each("Update");
			foreach (Coroutine c in routines.ToArray())
			{
				if (!c.done && (c.owner.Gone || !c.owner.gameObject.activeSelf)) c.done = true;
				if (!c.done && frame > c.frame && time + 1e-6 >= c.until && (c.waitFor == null || c.waitFor.done)) Step(c);
			}
			routines.RemoveAll(c => c.done);
			Each("LateUpdate");
			Labels.Clear();
			Each("OnGUI");
			click = false;
			down.Clear();
			foreach (KeyValuePair<Object, double> d in doomed.ToArray())
			{
				if (time + 1e-6 >= d.Value)
				{
					doomed.Remove(d);
					Kill(d.Key);
				}
			}
			if (levelToLoad is int level)
			{
				levelToLoad = null;
				foreach (GameObject g in Scene(true)) if (!Kept(g)) Kill(g);
				Application.loadedLevel = level;
			}
		}

		/// <summary>
		/// Runs frames, 50 to a second of game time at the normal time scale.
		/// </summary>
		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / 0.02); n > 0; n--) Frame();
		}

		/// <summary>
		/// Presses a key ("0", "k") or button ("Fire1"): down in the next frame, held until released.
		/// </summary>
		public static void Press(string name)
		{
			held.Add(name);
			pressed.Add(name);
		}

		public static void Release(string name) => held.Remove(name);

		public static void SetAxis(string name, float value) => axes[name] = value;

		/// <summary>
		/// Holds the mouse at a point in GUI coordinates, origin top left, until MouseUp.
		/// </summary>
		public static void MouseDown(float x, float y)
		{
			mouseX = x;
			mouseY = y;
			mouseHeld = click = true;
		}

		public static void MouseUp() => mouseHeld = click = false;

		internal static IEnumerable<GameObject> Scene(bool inactiveToo = false) =>
			objects.Where(g => !g.asset && !g.destroyed && (inactiveToo || g.activeSelf)).ToArray();

		static MonoBehaviour[] Live() =>
			Scene().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled && !b.destroyed).ToArray();

		static void Each(string name)
		{
			foreach (MonoBehaviour b in Live())
			{
				if (b.enabled && !b.Gone && b.gameObject.activeSelf) Call(b, name, null);
			}
		}

		static bool Kept(GameObject g) => g.kept || g.transform.parent != null && Kept(g.transform.parent.gameObject);

		internal static void Wake(GameObject go)
		{
			if (go.asset || go.Gone || !go.activeSelf) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (b.awoken || b.Gone) continue;
				b.awoken = true;
				Call(b, "Awake", null);
				Call(b, "Main", null);
			}
		}

		/// <summary>
		/// The instance method of that name, public or not, that takes at most one parameter.
		/// </summary>
		internal static MethodInfo Method(Type type, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				}
				methods[key] = method;
			}
			return method;
		}

		/// <summary>
		/// Calls the script's method by name, if it has one, with the argument where it takes one; a
		/// returned IEnumerator runs as a coroutine, and an exception goes on the log.
		/// </summary>
		internal static bool Call(MonoBehaviour b, string name, object arg)
		{
			MethodInfo method = Method(b.GetType(), name);
			if (method == null) return false;
			try
			{
				ParameterInfo[] parameters = method.GetParameters();
				object[] args = parameters.Length == 0 ? null : new[] { Convert(arg, parameters[0].ParameterType) };
				if (method.Invoke(b, args) is IEnumerator routine) StartCoroutine(b, routine);
			}
			catch (Exception e)
			{
				Error(b.GetType().Name + "." + name, e);
			}
			return true;
		}

		static object Convert(object value, Type type) =>
			value == null || type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type);

		/// <summary>
		/// Sends a message to every script of the object; false when none has the method.
		/// </summary>
		internal static bool Send(GameObject go, string name, object arg)
		{
			bool received = false;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) received |= Call(b, name, arg);
			return received;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			routines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				Error(c.owner.GetType().Name + " coroutine", e);
				return;
			}
			object yielded = c.routine.Current;
			c.frame = frame;
			c.until = yielded is WaitForSeconds wait ? time + wait.seconds : 0;
			c.waitFor = yielded as Coroutine;
		}

		internal static void EndCoroutines(Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in routines) if (which(c)) c.done = true;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj is GameObject g ? g.asset : obj is Component c && c.gameObject.asset)
			{
				Error("Destroying assets is not permitted to avoid data loss.");
				return;
			}
			doomed.Add(new KeyValuePair<Object, double>(obj, time + t));
		}

		static void Kill(Object obj)
		{
			if (obj.Gone) return;
			obj.destroyed = true;
			if (obj is GameObject g)
			{
				foreach (Transform child in g.transform) Kill(child.gameObject);
				g.transform.parent?.children.Remove(g.transform);
				objects.Remove(g);
				EndCoroutines(c => ReferenceEquals(c.owner.gameObject, g));
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				EndCoroutines(c => ReferenceEquals(c.owner, component));
			}
		}

		/// <summary>
		/// Copies the object's hierarchy with its components; references into it point at the copies.
		/// </summary>
		internal static Object Instantiate(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> copies = new List<GameObject>();
			GameObject root = Copy(source.transform, null, map, copies);
			root.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToArray())
			{
				for (Type t = pair.Key.GetType(); t != typeof(Component) && t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo field in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					{
						if (!field.IsInitOnly) field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
					}
				}
			}
			root.transform.localPosition = position ?? source.transform.position;
			root.transform.localRotation = position != null ? rotation : source.transform.rotation;
			foreach (GameObject copy in copies) Wake(copy);
			return map[original];
		}

		static GameObject Copy(Transform t, Transform parent, Dictionary<Object, Object> map, List<GameObject> copies)
		{
			GameObject go = t.gameObject;
			GameObject copy = new GameObject(go.name, go.asset || go.activeSelf);
			copies.Add(copy);
			map[go] = copy;
			map[t] = copy.transform;
			copy.transform.parent = parent;
			foreach (Component c in go.components.Skip(1))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in t.children) Copy(child, copy.transform, map, copies);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object copy)) return copy;
			if (value is System.Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				System.Array mapped = (System.Array)array.Clone();
				for (int i = 0; i < mapped.Length; i++) mapped.SetValue(Remap(mapped.GetValue(i), map), i);
				return mapped;
			}
			return value;
		}

		static void Error(string where, Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Error(where + ": " + e.GetType().Name + ": " + e.Message);
		}

		internal static void Error(string message)
		{
			Log.Add(message);
			Console.Error.WriteLine(message);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime => (float)Host.delta;
		public static float time => (float)Host.time;
	}

	public static class Input
	{
		public static bool GetKeyDown(string name) => Host.down.Contains(name);
		public static bool GetButtonDown(string buttonName) => Host.down.Contains(buttonName);
		public static bool GetButton(string buttonName) => Host.held.Contains(buttonName);
		public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out float value) ? value : 0;
	}

	public static class Screen
	{
		public static bool lockCursor;
		public static int width => 1280;
	}

	public static class Profiler
	{
		public static string logFile;
		public static bool enabled;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// The current folder.
		/// </summary>
		public static string dataPath => Environment.CurrentDirectory;

		/// <summary>
		/// Takes effect at the end of the frame: every scene object not kept by DontDestroyOnLoad goes.
		/// </summary>
		public static void LoadLevel(int index) => Host.levelToLoad = index;
	}

	public static class GUI
	{
		/// <summary>
		/// True in the first OnGUI of a mouse hold inside the rect.
		/// </summary>
		public static bool Button(Rect position, string text) => Host.click && position.Contains(Host.mouseX, Host.mouseY);

		/// <summary>
		/// True in every OnGUI while the mouse is held inside the rect.
		/// </summary>
		public static bool RepeatButton(Rect position, string text) => Host.mouseHeld && position.Contains(Host.mouseX, Host.mouseY);

		public static void Label(Rect position, string text) => Host.Labels.Add(text);
	}
}
