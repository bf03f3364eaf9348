// Stand-in for the Unity engine's player loop, time, input and saved settings. The class Engine is
// not Unity's: it holds the host calls with which the example and the tests play the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> Objects = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<AsyncOperation> loading = new List<AsyncOperation>();
		static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static bool sceneLoading;
		static float fixedTime;
		internal static int frame;
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static HashSet<int> mouseUp = new HashSet<int>();

		/// <summary>Scenes asked for with Application.LoadLevelAsync, in the order their loads finished.</summary>
		public static List<int> LoadedScenes = new List<int>();
		public static bool QuitCalled;
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration, mousePosition;

		/// <summary>Starts a new, empty scene that is being loaded: the Awake of what is added before the first Frame waits for it.
		/// Saved settings, input, time and ads start afresh.</summary>
		public static void Reset()
		{
			Objects.Clear(); coroutines.Clear(); loading.Clear(); LoadedScenes.Clear();
			held.Clear(); down.Clear(); up.Clear(); mouseUp.Clear();
			PlayerPrefs.values.Clear();
			touches = new Touch[0];
			acceleration = mousePosition = Vector3.zero;
			QuitCalled = false;
			Time.time = fixedTime = 0;
			Time.timeScale = 1;
			frame = 0;
			sceneLoading = true;
			Physics.touching.Clear();
			GoogleMobileAds.Api.RewardBasedVideoAd.instance = null;
			GoogleMobileAds.Api.BannerView.Shown = null;
		}

		public static void Press(KeyCode key) { held.Add(key); down.Add(key); }
		public static void Release(KeyCode key) { held.Remove(key); up.Add(key); }
		public static void MouseUp(int button, Vector3 position) { mouseUp.Add(button); mousePosition = position; }

		/// <summary>The event system: hands the call to every handler of type T on the object.</summary>
		public static void Send<T>(GameObject target, Action<T> call)
		{
			if (target.activeInHierarchy && Objects.Contains(target)) foreach (T handler in target.GetComponents<T>()) call(handler);
		}

		/// <summary>Runs frames until the game clock has gone on by that many seconds.</summary>
		public static void Run(float seconds)
		{
			float end = Time.time + seconds - 1e-4f;
			while (Time.time < end) Frame();
		}

		/// <summary>One frame of 1/60 s times Time.timeScale.</summary>
		public static void Frame()
		{
			if (sceneLoading)
			{
				sceneLoading = false;
				foreach (GameObject g in Objects.ToList()) Wake(g);
			}
			frame++;
			foreach (AsyncOperation op in loading) { op.isDone = true; LoadedScenes.Add(op.scene); }
			if (loading.Count > 0) Unload();
			loading.Clear();
			foreach (Behaviour b in Live().Where(b => !b.started).ToList())
			{
				b.started = true;
				Call(b, "Start");
			}
			float dt = Time.timeScale / 60f, end = Time.time + dt;
			while (fixedTime + Time.fixedDeltaTime <= end + 1e-5f)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.time = fixedTime;
				Time.inFixed = true;
				foreach (Behaviour b in Live()) Call(b, "FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.inFixed = false;
			}
			Time.time = end;
			Time.frameDelta = dt;
			foreach (Behaviour b in Live()) Call(b, "Update");
			// A coroutine on an object that is inactive waits here and goes on once the object is
			// active again; Unity stops such coroutines for good.
			foreach (Coroutine c in coroutines.ToList())
				if (c.frameStarted != frame && c.owner.gameObject.activeInHierarchy && Time.time >= c.resumeAt) Step(c);
			foreach (Behaviour b in Live()) Call(b, "LateUpdate");
			down.Clear(); up.Clear(); mouseUp.Clear();
		}

		/// <summary>A loaded scene replaces the one left: its objects are destroyed and get OnDestroy.</summary>
		static void Unload()
		{
			List<GameObject> left = Objects.ToList();
			Objects.Clear(); coroutines.Clear(); Physics.touching.Clear();
			foreach (Behaviour b in left.SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.awoken)) Call(b, "OnDestroy");
		}

		static List<Behaviour> Live()
		{
			return Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.enabled && b.awoken).ToList();
		}

		internal static void Wake(GameObject g)
		{
			if (sceneLoading || !g.activeInHierarchy) return;
			foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
				if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			foreach (Transform child in g.transform) Wake(child.gameObject);
		}

		internal static void Call(Component c, string message, params object[] args)
		{
			var key = Tuple.Create(c.GetType(), message);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) methods[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A disabled behaviour gets no Awake here, though it is still marked awoken; Unity
			// calls Awake on a disabled script when its object is active.
			if (m == null || !(c is Behaviour) || !((Behaviour)c).enabled && message != "OnDestroy") return;
			if (m.GetParameters().Length != args.Length) return;
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.frameStarted = frame;
			if (!c.routine.MoveNext()) { coroutines.Remove(c); return; }
			WaitForSeconds w = c.routine.Current as WaitForSeconds;
			// Any yield other than WaitForSeconds waits a single frame here, a nested Coroutine or
			// an AsyncOperation among them; Unity waits until those finish.
			c.resumeAt = w == null ? 0 : Time.time + w.seconds;
		}

		internal static void Load(AsyncOperation op) { loading.Add(op); }
	}

	public static class Time
	{
		internal static bool inFixed;
		internal static float frameDelta;
		public static float time { get; internal set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : frameDelta; } }
	}

	public enum KeyCode { None, Space, Escape, UpArrow, DownArrow, LeftArrow, RightArrow, LeftShift, A, D, F, P, S, W, Z }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static bool GetKey(KeyCode k) { return Engine.held.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return Engine.down.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return Engine.up.Contains(k); }
		public static bool GetMouseButtonUp(int button) { return Engine.mouseUp.Contains(button); }
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }
		public static Vector3 acceleration { get { return Engine.acceleration; } }
		public static Touch[] touches { get { return Engine.touches; } }
		public static int touchCount { get { return Engine.touches.Length; } }
		public static Touch GetTouch(int i) { return Engine.touches[i]; }

		public static float GetAxis(string axis)
		{
			// Keys set the axis to -1, 0 or 1 at once, where Unity ramps it by the axis's
			// sensitivity and gravity; an axis name other than these two gives 0 here, where Unity
			// throws.
			if (axis == "Vertical") return Axis(KeyCode.UpArrow, KeyCode.W) - Axis(KeyCode.DownArrow, KeyCode.S);
			if (axis == "Horizontal") return Axis(KeyCode.RightArrow, KeyCode.D) - Axis(KeyCode.LeftArrow, KeyCode.A);
			return 0;
		}

		static float Axis(KeyCode a, KeyCode b) { return GetKey(a) || GetKey(b) ? 1 : 0; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Settings live only in memory for the run, and Reset clears them; Unity keeps them on
		/// disk between runs.
		/// </summary>
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int scene;
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		/// <summary>Nothing is loaded: the scene asked for is recorded in Engine.LoadedScenes on a later frame, where the
		/// objects of the scene left are destroyed.</summary>
		public static AsyncOperation LoadLevelAsync(int index)
		{
			AsyncOperation op = new AsyncOperation { scene = index };
			Engine.Load(op);
			return op;
		}

		public static void Quit() { Engine.QuitCalled = true; }
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft, LandscapeRight }

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static ScreenOrientation orientation;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class ScreenCapture
	{
		/// <summary>Nothing is rendered, so the file is empty.</summary>
		public static void CaptureScreenshot(string filename) { File.WriteAllBytes(filename, new byte[0]); }
	}
}
