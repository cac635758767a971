// Stand-in for the Unity engine: vectors, time, logging, input, saved preferences and scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this / magnitude : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 way = target - current;
			return way.magnitude <= maxDistanceDelta ? target : current + way.normalized * maxDistanceDelta;
		}

		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Engine.now; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
		/// <summary>
		/// Draws nothing here. Unity draws the ray as a line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class HideInInspector : Attribute { }

	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	public class GUISkin : Object { }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector3 position;
	}

	/// <summary>Touches and clicks that the host presses; each lasts the next frame.</summary>
	public static class Input
	{
		static List<Touch> pressed = new List<Touch>(), touches = new List<Touch>();
		static bool clicked, mouseDown;

		public static int touchCount { get { return touches.Count; } }
		public static Vector3 mousePosition { get; private set; }
		public static Touch GetTouch(int index) { return touches[index]; }
		/// <summary>
		/// Only button 0 can report a press here. Unity also reports the right and middle buttons,
		/// 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

		public static void Tap(Vector3 position) { pressed.Add(new Touch { phase = TouchPhase.Began, position = position }); }

		public static void Click(Vector3 position)
		{
			mousePosition = position;
			clicked = true;
		}

		internal static void NextFrame()
		{
			touches = pressed;
			pressed = new List<Touch>();
			mouseDown = clicked;
			clicked = false;
		}

		internal static void Clear()
		{
			NextFrame();
			NextFrame();
		}
	}

	/// <summary>Kept in memory; a missing key reads 0, 0 or "".</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

		public static int GetInt(string key) { return saved.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return saved.TryGetValue(key, out object v) && v is float f ? f : 0f; }
		public static string GetString(string key) { return saved.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { saved[key] = value; }
		public static void SetFloat(string key, float value) { saved[key] = value; }
		public static void SetString(string key, string value) { saved[key] = value; }
		public static void DeleteAll() { saved.Clear(); }
	}

	public class AsyncOperation { }

	/// <summary>Loading a scene only records its index; the scene's contents are the host's.</summary>
	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static AsyncOperation LoadLevelAsync(int index)
		{
			loadedLevel = index;
			return new AsyncOperation();
		}
	}
}
