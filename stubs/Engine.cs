// Stand-in for the Unity engine: the frame loop that the host (the example, the tests) steps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 64;
		internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		const double Margin = 1e-6;

		internal class Scheduled { public MonoBehaviour owner; public string method; public double due; public float rate; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public string name; public double due; public long frame; }

		internal static double now;
		static long frame;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Scheduled> invokes = new List<Scheduled>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<(Object target, double due)> doomed = new List<(Object, double)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>One frame: physics, Start and Update, due Invokes and coroutines, then what is destroyed.</summary>
		public static void Step(float dt)
		{
			Time.deltaTime = dt;
			now += dt;
			frame++;
			Input.NextFrame();
			Physics.Contacts();
			MonoBehaviour[] behaviours = objects.ToArray().SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour b in behaviours)
				if (!b.started && Runs(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (MonoBehaviour b in behaviours)
				if (b.started && Runs(b))
					Call(b, "Update");
			foreach (Scheduled s in invokes.ToArray())
			{
				if (s.owner.destroyed)
					invokes.Remove(s);
				else if (s.due <= now + Margin && invokes.Contains(s))
				{
					if (s.rate > 0) s.due += s.rate; else invokes.Remove(s);
					Call(s.owner, s.method);
				}
			}
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && r.due <= now + Margin && r.frame <= frame)
					Resume(r);
			foreach (var d in doomed.ToArray())
				if (d.due <= now + Margin)
				{
					doomed.Remove(d);
					Kill(d.target);
				}
		}

		/// <summary>Steps frames of FrameTime for the given seconds.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Ceiling(seconds / FrameTime - 0.001); i > 0; i--)
				Step(FrameTime);
		}

		/// <summary>Destroys every object and clears time, input and schedules.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
				Kill(g);
			now = 0;
			frame = 0;
			Time.deltaTime = 0;
			invokes.Clear();
			routines.Clear();
			doomed.Clear();
			Physics.touching.Clear();
			Input.Clear();
			Application.loadedLevel = 0;
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeSelf; }

		internal static void Resume(Routine r)
		{
			routines.Remove(r);
			if (!r.body.MoveNext() || !r.owner.gameObject.activeSelf)
				return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.due = wait != null ? now + wait.seconds : 0;
			// Any yielded value other than WaitForSeconds resumes on the next frame here. Unity
			// instead waits for objects such as WaitForEndOfFrame or WaitForFixedUpdate by their
			// own rule.
			r.frame = wait != null ? 0 : frame + 1;
			routines.Add(r);
		}

		internal static void Wake(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake");
			}
			if (!(c is Behaviour b) || b.enabled)
				Call(c, "OnEnable");
		}

		internal static void Sleep(Component c)
		{
			if (!(c is Behaviour b) || b.enabled)
				Call(c, "OnDisable");
		}

		/// <summary>
		/// Destroying here only sends OnDisable and marks the object; it never sends OnDestroy.
		/// Unity sends OnDestroy to a destroyed MonoBehaviour that had been active.
		/// </summary>
		static void Kill(Object target)
		{
			if (target.destroyed)
				return;
			GameObject g = target as GameObject;
			Component part = target as Component;
			if (part != null)
			{
				if (part.gameObject.activeSelf)
					Sleep(part);
				part.gameObject.components.Remove(part);
			}
			else
			{
				if (g.activeSelf)
					g.SetActive(false);
				g.components.ForEach(c => c.destroyed = true);
				objects.Remove(g);
			}
			target.destroyed = true;
		}

		internal static MethodInfo Find(Type type, string name, int parameters)
		{
			if (!methods.TryGetValue((type, name, parameters), out MethodInfo found))
			{
				for (Type t = type; found == null && t != null; t = t.BaseType)
					found = t.GetMethods(Members).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
				methods[(type, name, parameters)] = found;
			}
			return found;
		}

		/// <summary>Calls a method by name, of any access; an exception is logged, as Unity does.</summary>
		internal static bool Call(Component c, string name, object argument = null)
		{
			MethodInfo m = Find(c.GetType(), name, argument == null ? 0 : 1);
			if (m == null)
				return false;
			try
			{
				m.Invoke(c, argument == null ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		internal static bool Send(GameObject g, string name, object argument)
		{
			bool received = false;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
				received |= Call(b, name, argument);
			return received;
		}
	}
}
