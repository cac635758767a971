// Stand-in for the Unity engine: sphere colliders, contact messages, raycasts and the camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A sphere around the object's position.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct Ray
	{
		public Vector3 origin { get; }
		public Vector3 direction { get; }
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
		public Vector3 point { get; internal set; }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static Collider[] Colliders() { return (Collider[])Object.FindObjectsOfType(typeof(Collider)); }

		/// <summary>Sends OnTriggerEnter (either is a trigger) or OnCollisionEnter to both of each pair that starts to overlap.</summary>
		internal static void Contacts()
		{
			// Any two overlapping colliders get messages here, with no Rigidbody needed as in
			// Unity. Only the Enter messages exist: a pair that separates gets no Exit message,
			// and a pair that stays gets no Stay message.
			Collider[] all = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					bool trigger = a.isTrigger || b.isTrigger;
					Engine.Send(a.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? b : new Collision { gameObject = b.gameObject });
					Engine.Send(b.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? a : new Collision { gameObject = a.gameObject });
				}
			touching = now;
		}

		/// <summary>Every layer but 2, "Ignore Raycast".</summary>
		public const int DefaultRaycastLayers = ~(1 << 2);

		/// <summary>The nearest collider that the ray enters within maxDistance, on a layer in the mask.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = default(RaycastHit);
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				Vector3 toCentre = c.transform.position - ray.origin;
				float along = toCentre.x * ray.direction.x + toCentre.y * ray.direction.y + toCentre.z * ray.direction.z;
				float outside = toCentre.magnitude * toCentre.magnitude - c.radius * c.radius;
				float square = along * along - outside;
				if (outside <= 0 || square < 0)
					continue;
				float distance = along - (float)Math.Sqrt(square);
				if (distance >= 0 && distance <= maxDistance)
				{
					maxDistance = distance;
					hitInfo = new RaycastHit { transform = c.transform, point = ray.origin + ray.direction * distance };
				}
			}
			return hitInfo.transform != null;
		}
	}

	/// <summary>A pinhole at the object's position, looking along +z.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main { get { return FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); } }

		float HalfHeight { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
		float HalfWidth { get { return HalfHeight * Screen.width / Screen.height; } }

		public Ray ViewportPointToRay(Vector3 position)
		{
			return new Ray(transform.position, new Vector3((position.x * 2 - 1) * HalfWidth, (position.y * 2 - 1) * HalfHeight, 1));
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return ViewportPointToRay(new Vector3(position.x / Screen.width, position.y / Screen.height, 0));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3((d.x / d.z / HalfWidth + 1) / 2 * Screen.width, (d.y / d.z / HalfHeight + 1) / 2 * Screen.height, d.z);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720, whereas Unity reports the actual window or screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}
}
