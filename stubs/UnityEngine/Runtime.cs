// Stand-in for Unity's runtime services (Time, Input, Screen, Application, Debug) and the host-facing Host class, which is not Unity's.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float timeScale = 1f;
		public static int frameCount { get; private set; }
		internal static void Advance(float dt)
		{
			unscaledTime += dt; deltaTime = dt * timeScale; time += deltaTime; frameCount++;
		}
		internal static void Reset() { time = deltaTime = unscaledTime = 0; timeScale = 1; frameCount = 0; }
	}

	public enum KeyCode { None, Escape, P }

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		internal static bool mouseHeld, mouseHeldBefore, mouseDown;
		internal static HashSet<KeyCode> pending = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		internal static void BeginFrame()
		{
			mouseDown = mouseHeld && !mouseHeldBefore;
			mouseHeldBefore = mouseHeld;
			up = down;
			down = pending;
			pending = new HashSet<KeyCode>();
		}
		internal static void Reset()
		{
			mousePosition = Vector3.zero; mouseHeld = mouseHeldBefore = mouseDown = false;
			pending.Clear(); down.Clear(); up.Clear(); axes.Clear();
		}
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static string persistentDataPath = ".";
		internal static bool quit;
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void OpenURL(string url) { Debug.Log("Open URL: " + url); }
		public static void Quit() { quit = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Log(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Host.Log("Warning: " + message); }
		public static void LogError(object message) { Host.Log("Error: " + message); }
	}

	/// <summary>
	/// The host's side of the engine (not Unity's): scenes, frames, taps, mouse and keys, screen,
	/// persistentDataPath, the quit flag and a reset for tests.
	/// </summary>
	public static class Host
	{
		public const float FrameTime = 1f / 30f;
		/// <summary>Where Debug lines go; the console by default.</summary>
		public static Action<string> Logger = Console.WriteLine;
		internal static void Log(string line) { if (Logger != null) Logger(line); }

		public static void RegisterScene(string name, Action builder) { Engine.scenes[name] = builder; }
		/// <summary>Loads a level at once, as the player does for its first scene.</summary>
		public static void LoadLevel(string name) { Engine.LoadNow(name); }
		public static void Step(float dt = FrameTime) { Engine.Frame(dt); }
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !Application.quit; i++) Step();
		}

		/// <summary>Sends the mouse messages a tap raises, when the object is active in hierarchy with an enabled Collider2D.</summary>
		public static bool Tap(GameObject go)
		{
			if (go == null || !go.activeInHierarchy) return false;
			Collider2D c = go.GetComponent<Collider2D>();
			if (c == null || !c.enabled) return false;
			foreach (string m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton" })
				foreach (Component comp in go.components.ToArray())
				{
					MonoBehaviour mb = comp as MonoBehaviour;
					if (mb != null && !mb.destroyed && mb.awoken) mb.Send(m);
				}
			return true;
		}

		public static void SetMouse(Vector3 position, bool held) { Input.mousePosition = position; Input.mouseHeld = held; }
		/// <summary>The key reads as pressed during the next frame.</summary>
		public static void PressKey(KeyCode key) { Input.pending.Add(key); }
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void SetPersistentDataPath(string path) { Application.persistentDataPath = path; }
		public static bool QuitRequested { get { return Application.quit; } }

		/// <summary>Every live scene object, in creation order.</summary>
		public static List<GameObject> Objects() { return Engine.Live(); }

		/// <summary>Takes a built hierarchy out of the scene, as a prefab asset: never awoken, only cloned.</summary>
		public static void MakePrefab(GameObject go)
		{
			go.prefab = true;
			foreach (Transform t in go.transform) MakePrefab(t.gameObject);
		}

		public static void Reset()
		{
			Engine.Reset(); Time.Reset(); Input.Reset(); Application.quit = false; Application.loadedLevelName = null;
			Screen.width = 1280; Screen.height = 720;
		}
	}
}
