// Stand-in for the Unity engine: objects, game objects and components, and their life cycle.
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		/// <summary>Destroys the object at the end of the frame, or t seconds later.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (!IsNull(obj))
				Engine.doomed.Add((obj, Engine.now + t));
		}

		/// <summary>An active copy of a GameObject, each component's fields copied.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unlike Unity, the clone here is always active instead of taking the original's
			// active state. Field values are copied as they are, so a reference to a component of
			// the original still points there, not to the clone's counterpart. An original that is
			// not a GameObject fails this cast, though Unity can clone a component.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
			copy.SetActive(false);
			copy.transform.position = position;
			foreach (Component part in source.components.Skip(1))
			{
				Component clone = (Component)Activator.CreateInstance(part.GetType(), true);
				for (Type t = part.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var field in t.GetFields(Engine.Members))
						field.SetValue(clone, field.GetValue(part));
				copy.Add(clone);
			}
			copy.SetActive(true);
			return copy;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			Array result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get { return active; } }
		/// <summary>
		/// Objects here have no parents, so activeInHierarchy equals activeSelf. In Unity, an
		/// inactive parent makes it false.
		/// </summary>
		public bool activeInHierarchy { get { return active; } }

		public void SetActive(bool value)
		{
			if (value == active || destroyed)
				return;
			active = value;
			if (!value)
				Engine.routines.RemoveAll(r => r.owner.gameObject == this);
			foreach (Component c in components.ToArray())
				if (value) Engine.Wake(c); else Engine.Sleep(c);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Add(c);
			return c;
		}

		internal void Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (active)
				Engine.Wake(c);
		}

		/// <summary>Calls the method on every MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName)
		{
			if (!Engine.Send(this, methodName, null))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled)
					return;
				isEnabled = value;
				if (gameObject != null && gameObject.activeSelf && !destroyed)
					Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Schedule(methodName, time, -1); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Schedule(methodName, time, repeatRate); }

		void Schedule(string methodName, float time, float repeatRate) { Engine.invokes.Add(new Engine.Scheduled { owner = this, method = methodName, due = Engine.now + time, rate = repeatRate }); }

		/// <summary>Runs the body at once up to its first yield; a coroutine cannot start on an inactive object.</summary>
		public void StartCoroutine(IEnumerator routine) { StartCoroutine(routine, null); }

		void StartCoroutine(IEnumerator routine, string methodName)
		{
			if (!gameObject.activeSelf)
				Debug.LogError("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
			else
				Engine.Resume(new Engine.Routine { owner = this, body = routine, name = methodName });
		}

		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Engine.Find(GetType(), methodName, 0).Invoke(this, null), methodName); }

		/// <summary>Stops the coroutines of this behaviour that were started by that method name.</summary>
		public void StopCoroutine(string methodName) { Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName); }

		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(s => s.owner == this && s.method == methodName); }
	}
}
