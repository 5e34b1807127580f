// Stand-in for the Unity engine: the host's side (the scene's objects and its frames), the input of a
// frame, the screen, time, saved settings, and the phone's browser and log as lines on standard output.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();

		/// <summary>
		/// One frame: Start once for each enabled script on an active object before its first update,
		/// then FixedUpdate and Update for each.
		/// </summary>
		public static void RunFrame()
		{
			foreach (var script in Scripts())
				if (!script.started)
				{
					script.started = true;
					Call(script, "Start");
				}
			foreach (var script in Scripts()) Call(script, "FixedUpdate");
			foreach (var script in Scripts()) Call(script, "Update");
		}

		static List<MonoBehaviour> Scripts()
		{
			var scripts = new List<MonoBehaviour>();
			foreach (var o in objects)
				foreach (var component in o.components)
					if (o.activeSelf && component is MonoBehaviour script && script.enabled) scripts.Add(script);
			return scripts;
		}

		/// <summary>Calls the script's method of that name, private ones too; what it throws is printed.</summary>
		internal static void Call(MonoBehaviour script, string methodName)
		{
			var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			try
			{
				method?.Invoke(script, null);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine($"{e.InnerException.GetType().Name} in {script.GetType().Name}.{methodName}: {e.InnerException.Message}");
			}
		}
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public enum KeyCode { None, Escape }

	/// <summary>The input of the coming frame, as the host sets it.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static KeyCode keyDown = KeyCode.None;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
	}

	public static class Screen
	{
		public static int width = 480, height = 800;
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
	}

	/// <summary>Ints and strings kept by key while the process lives.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

		public static int GetInt(string key) { return saved.TryGetValue(key, out var value) && value is int i ? i : 0; }
		public static void SetInt(string key, int value) { saved[key] = value; }
		public static string GetString(string key) { return saved.TryGetValue(key, out var value) && value is string s ? s : ""; }
		public static void SetString(string key, string value) { saved[key] = value; }
		public static void DeleteAll() { saved.Clear(); }
	}

	public static class Application
	{
		public static void OpenURL(string url) { Console.WriteLine($"open {url}"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine($"log {message}"); }
	}
}
