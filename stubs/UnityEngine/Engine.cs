// Stand-in for the Unity engine (UnityEngine): the player loop, scenes, time, input, settings and
// the web request. Engine is the one host-facing class, the only part the game's scripts do not
// call: the host registers scene builders, runs frames, sets touches and the screen size, and
// resets the world between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> live = new List<GameObject>();
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static string request;
		internal static AsyncOperation loading;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static double clock;
		static int frame;

		class Routine { public MonoBehaviour owner; public IEnumerator steps; public double at; public int frame; }

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		// The touches of the frames to come.
		public static void SetTouches(params Touch[] frameTouches)
		{
			touches.Clear();
			touches.AddRange(frameTouches);
		}

		// A prefab is not live: Find does not see it and its scripts run only in its clones.
		public static GameObject Prefab(GameObject prefab)
		{
			live.Remove(prefab);
			foreach (var child in prefab.transform.children) Prefab(child.gameObject);
			return prefab;
		}

		// Opens a scene now: all that DontDestroyOnLoad does not keep goes, then its builder runs.
		public static void Load(string scene)
		{
			Action build = Scenes[scene];
			foreach (var root in live.Where(g => g.transform.parent is null && !g.kept).ToList()) Destroy(root);
			request = null;
			loading = null;
			Application.loadedLevelName = scene;
			Console.WriteLine("scene: " + scene);
			build();
		}

		public static void Reset()
		{
			foreach (var go in live.ToList()) Destroy(go);
			routines.Clear();
			touches.Clear();
			request = null;
			loading = null;
			clock = 0;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll();
		}

		// One frame: the player's input, Awake, Start, Update, coroutines and invokes, LateUpdate,
		// then a requested scene load. Returns whether a scene was loaded. As in Unity, the input
		// comes after the frame's time step is set, so a change of timeScale counts from the next.
		public static bool Frame(float seconds, Action input = null)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			input?.Invoke();
			foreach (var b in Object.FindObjectsOfType<MonoBehaviour>())
				if (!b.awoken && Runs(b)) { b.awoken = true; Call(b, "Awake"); }
			var behaviours = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (var b in behaviours)
				if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
			foreach (var b in behaviours)
				if (b.started && Runs(b)) Call(b, "Update");
			foreach (var r in routines.ToList())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.frame < frame && clock >= r.at - 1e-6) Step(r);
			}
			foreach (var b in behaviours)
				if (b.started && Runs(b)) Call(b, "LateUpdate");
			if (loading != null)
			{
				if (loading.progress >= 0.9f && loading.allowSceneActivation) request = loading.scene;
				else loading.progress = Math.Min(0.9f, loading.progress + 0.1f);
			}
			if (request == null) return false;
			Load(request);
			return true;
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Run(MonoBehaviour owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
		}

		// Resumes a routine; it waits for the next frame, or for scaled time after WaitForSeconds.
		static void Step(Routine r)
		{
			bool more = false;
			try { more = r.steps.MoveNext(); }
			catch (Exception e) { Log(e); }
			if (!more) { routines.Remove(r); return; }
			r.frame = frame;
			r.at = r.steps.Current is WaitForSeconds w ? clock + w.seconds : 0;
		}

		// Calls a method by name, public or not; an exception is logged and the frame goes on.
		internal static object Call(object target, string name, params object[] args)
		{
			var key = (target.GetType(), name, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
			try { return m?.Invoke(target, args); }
			catch (TargetInvocationException e) { Log(e.InnerException); return null; }
		}
		static void Log(Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message); }

		// Copies a prefab with its children and components; fields that point into the copied
		// hierarchy point at the copy's own parts.
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(pair.Key);
						if (value is Object o && map.ContainsKey(o)) value = map[o];
						f.SetValue(pair.Value, value);
					}
			return copy;
		}
		static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			map[original] = copy;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (var c in original.components.Where(c => !(c is Transform)))
			{
				var n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (var child in original.transform.children)
			{
				Transform t = CloneTree(child.gameObject, map).transform;
				t.parent = copy.transform;
				t.localPosition = child.localPosition;
				t.localRotation = child.localRotation;
			}
			return copy;
		}

		internal static void Destroy(Object obj)
		{
			if (obj is null || obj.destroyed) return;
			obj.destroyed = true;
			if (obj is Component c) { c.gameObject.components.Remove(c); return; }
			var go = (GameObject)obj;
			live.Remove(go);
			foreach (var part in go.components) part.destroyed = true;
			foreach (var child in go.transform.children.ToList()) Destroy(child.gameObject);
			go.transform.parent?.children.Remove(go.transform);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		// Loads at the end of the frame; the last request of a frame wins.
		public static void LoadLevel(string name) { Engine.request = name; }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.loading = new AsyncOperation { scene = name }; }
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	// Progress climbs a tenth a frame and waits at 0.9 while activation is held back.
	public class AsyncOperation
	{
		internal string scene;
		public float progress { get; internal set; }
		public bool allowSceneActivation = true;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public static class Input
	{
		public static int touchCount { get { return Engine.touches.Count; } }
		public static Touch GetTouch(int index) { return Engine.touches[index]; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	// Kept in memory for the life of the process.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		internal static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// A real GET through .NET's HttpClient, so http_proxy can point it at this machine. It is
	// done when the constructor returns; error is null on success.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string error;

		public WWW(string url)
		{
			try
			{
				using (var response = client.Send(new HttpRequestMessage(HttpMethod.Get, url)))
					response.EnsureSuccessStatusCode();
			}
			catch (Exception e) { error = e.Message; }
		}
	}
}
