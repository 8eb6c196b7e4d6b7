// Stand-in for the Unity 4 engine, not Unity's code: time, input, screen, settings, prefs, application, resources,
// and Host, the stand-in's own player loop that plays Unity's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Host.time; } }
		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode
	{
		None, Tab, Return, Escape, Space,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		LeftShift, Mouse0
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static readonly bool[] mouseDown = new bool[3];

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown(KeyOf(name)); }
		public static bool GetKey(KeyCode key) { return held.Contains(key) || down.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
		public static bool GetMouseButton(int button) { return mouseDown[button]; }

		// "e", "space", "left shift": the names Unity gives keys.
		static KeyCode KeyOf(string name)
		{
			return Enum.TryParse(name.Replace(" ", ""), true, out KeyCode key) ? key : throw new ArgumentException("Input Key named: " + name + " is unknown");
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1024;
		public static int height { get; internal set; } = 768;
		public static bool showCursor { get; set; } = true;
		public static bool lockCursor { get; set; }
	}

	public enum CursorMode { Auto, ForceSoftware }

	/// <summary>Draws no cursor.</summary>
	public static class Cursor
	{
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
	}

	public static class QualitySettings
	{
		static int level;
		public static void SetQualityLevel(int index) { level = index; }
		public static int GetQualityLevel() { return level; }
		internal static void Reset() { level = 0; }
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { values[key] = value; }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		public static int loadedLevel { get; private set; }

		/// <summary>The stand-in's own: whether Quit was called, and the addresses opened.</summary>
		public static bool quitCalled { get; private set; }
		public static readonly List<string> openedURLs = new List<string>();

		/// <summary>Records the index as the loaded level; no scene is built.</summary>
		public static void LoadLevel(int index) { loadedLevel = index; }
		public static void Quit() { quitCalled = true; }
		public static void OpenURL(string url) { openedURLs.Add(url); }

		internal static void Reset()
		{
			loadedLevel = 0;
			quitCalled = false;
			openedURLs.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Resources
	{
		/// <summary>A template named after the path's last part when Resources/path.prefab lies beside
		/// this assembly, else null. It is not in the scene until instantiated.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
			return File.Exists(file) ? new GameObject(Path.GetFileName(path), false) : null;
		}
	}

	/// <summary>The stand-in's own, not Unity's: the scene and the player loop.</summary>
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static double time;
		internal static int frameCount;

		static readonly HashSet<KeyCode> pressNext = new HashSet<KeyCode>(), holdNext = new HashSet<KeyCode>();
		static readonly bool[] clickNext = new bool[3];
		static Vector2? clickPointNext;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Exceptions thrown by the scripts, which Unity logs and goes on.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		/// <summary>An empty scene, time 0, timeScale 1, no input, prefs cleared, level 0, quality 0, a 1024x768 screen.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects) go.destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			objects.Clear();
			components.Clear();
			pendingDestroy.Clear();
			errors.Clear();
			time = 0;
			frameCount = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			pressNext.Clear();
			holdNext.Clear();
			Array.Clear(clickNext, 0, 3);
			clickPointNext = null;
			Input.held.Clear();
			Input.down.Clear();
			Array.Clear(Input.mouseDown, 0, 3);
			PlayerPrefs.DeleteAll();
			Application.Reset();
			QualitySettings.Reset();
			Screen.width = 1024;
			Screen.height = 768;
			Screen.showCursor = true;
			Screen.lockCursor = false;
			GUI.color = Color.white;
			GUI.drawn = new List<GUIDrawn>();
			GUI.click = null;
			Physics.Reset();
		}

		/// <summary>The key is down (and held) in the next frame.</summary>
		public static void Press(KeyCode key) { pressNext.Add(key); }

		/// <summary>The key is held from the next frame until released; down in the first of them.</summary>
		public static void Hold(KeyCode key) { holdNext.Add(key); }
		public static void Release(KeyCode key) { holdNext.Remove(key); }

		/// <summary>The mouse button is down in the next frame.</summary>
		public static void Click(int button = 0) { clickNext[button] = true; }

		/// <summary>A left click at a GUI point (pixels from the top left) in the next frame.</summary>
		public static void ClickAt(float x, float y)
		{
			Click(0);
			clickPointNext = new Vector2(x, y);
		}

		/// <summary>Frames of the given length for a span of game-independent seconds.</summary>
		public static void Run(float seconds, float frame = 0.02f)
		{
			int frames = (int)Math.Ceiling(seconds / frame - 1e-4);
			for (int i = 0; i < frames; i++) Frame(frame);
		}

		/// <summary>One frame: Start, physics and contact messages, Update, coroutines, navigation, OnGUI, destruction.</summary>
		public static void Frame(float seconds = 0.02f)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			BeginInput();

			List<MonoBehaviour> pending;
			while ((pending = Behaviours().Where(b => b.awoken && !b.started && b.enabled).ToList()).Count > 0)
			{
				foreach (MonoBehaviour b in pending)
				{
					if (b.started || !b.enabled || !Live(b)) continue;
					b.started = true;
					Send(b, "Start", null);
				}
			}
			Physics.Step(Time.deltaTime);
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started && b.enabled).ToList())
			{
				if (Live(b)) Send(b, "Update", null);
			}
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				foreach (Coroutine c in b.coroutines.ToList())
				{
					if (c.stopped || !Live(b)) continue;
					if (frameCount >= c.resumeFrame && time + 1e-5 >= c.resumeAt) c.Step();
				}
				b.coroutines.RemoveAll(c => c.stopped);
			}
			foreach (NavMeshAgent agent in components.OfType<NavMeshAgent>().Where(a => a.enabled && Live(a)).ToList()) agent.Step(Time.deltaTime);
			GUI.BeginPass();
			GUI.click = clickPointNext;
			clickPointNext = null;
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started && b.enabled).ToList())
			{
				if (Live(b)) Send(b, "OnGUI", null);
			}
			GUI.EndPass();
			DestroyPending();
		}

		static bool Live(Component c) { return Object.Alive(c) && c.gameObject.activeInHierarchy; }

		static IEnumerable<MonoBehaviour> Behaviours() { return components.OfType<MonoBehaviour>().Where(Live); }

		static void BeginInput()
		{
			Input.down.Clear();
			Input.down.UnionWith(pressNext);
			Input.down.UnionWith(holdNext.Where(k => !Input.held.Contains(k)));
			Input.held.Clear();
			Input.held.UnionWith(holdNext);
			pressNext.Clear();
			for (int i = 0; i < 3; i++)
			{
				Input.mouseDown[i] = clickNext[i];
				clickNext[i] = false;
			}
		}

		static void DestroyPending()
		{
			foreach (Object o in pendingDestroy.ToList())
			{
				if (o is GameObject go)
				{
					foreach (Component c in go.GetComponentsInHierarchy<Component>(true).ToList()) Remove(c);
				}
				else if (o is Component c) Remove(c);
			}
			pendingDestroy.Clear();
		}

		static void Remove(Component c)
		{
			if (c is MonoBehaviour b) b.StopAllCoroutines();
			c.destroyed = true;
			c.gameObject.components.Remove(c);
			components.Remove(c);
			if (c is Transform t)
			{
				t.gameObject.destroyed = true;
				objects.Remove(t.gameObject);
				t.SetParentLocal(null);
			}
		}

		internal static void Awake(Component c)
		{
			if (c is MonoBehaviour b && !b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake", null);
			}
		}

		internal static void WakeHierarchy(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.GetComponentsInHierarchy<Component>(false).ToList()) Awake(c);
		}

		internal static void Fail(Exception e)
		{
			if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
			errors.Add(e);
			Console.Error.WriteLine(e);
		}

		/// <summary>Calls a message method found by name, as Unity does; it may take the value or nothing.</summary>
		internal static object Send(MonoBehaviour target, string methodName, object value)
		{
			MethodInfo method = Find(target.GetType(), methodName);
			if (method == null) return null;
			ParameterInfo[] parameters = method.GetParameters();
			object[] args = parameters.Length == 0 ? null : new[] { value == null || parameters[0].ParameterType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, parameters[0].ParameterType) };
			try { return method.Invoke(target, args); }
			catch (Exception e) { Fail(e); return null; }
		}

		static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			}
			return methods[(type, name)] = found;
		}
	}
}
