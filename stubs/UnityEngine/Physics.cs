// Stand-in for the Unity engine: box colliders, raycasts, trigger messages and the camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal bool Holds(Vector3 point, Vector3 margin)
		{
			for (int axis = 0; axis < 3; axis++)
			{
				if (Math.Abs(point[axis] - transform.position[axis]) >= size[axis] / 2 + margin[axis])
				{
					return false;
				}
			}
			return true;
		}
	}

	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			foreach (var box in Colliders<Collider>().Where(c => !c.Holds(origin, Vector3.zero)))
			{
				float near = 0, far = maxDistance;
				for (int axis = 0; axis < 3; axis++)
				{
					float low = (box.transform.position[axis] - box.size[axis] / 2 - origin[axis]) / direction[axis];
					float high = (box.transform.position[axis] + box.size[axis] / 2 - origin[axis]) / direction[axis];
					near = Math.Max(near, Math.Min(low, high));
					far = Math.Min(far, Math.Max(low, high));
				}
				if (near <= far)
				{
					maxDistance = near;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}

		internal static void Triggers()
		{
			var live = Colliders<Collider>();
			var now = new HashSet<(Collider, Collider)>();
			foreach (var a in live)
			{
				// Unlike Unity, no Rigidbody is needed: any pair with at least one trigger counts.
				// A pair touches when one centre lies inside the other's box widened by half the
				// first one's size.
				foreach (var b in live.Where(b => b != a && (a.isTrigger || b.isTrigger) && a.Holds(b.transform.position, b.size * 0.5f)))
				{
					now.Add((a, b));
				}
			}
			foreach (var (a, b) in now.Except(touching).ToList())
			{
				Send(a, "OnTriggerEnter", b);
			}
			foreach (var (a, b) in touching.Except(now).Where(p => live.Contains(p.Item1) && live.Contains(p.Item2)).ToList())
			{
				Send(a, "OnTriggerExit", b);
			}
			touching = now;
		}

		static void Send(Collider to, string message, Collider other)
		{
			to.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => Player.Send(b, message, other));
		}

		internal static List<T> Colliders<T>() => GameObject.Live().SelectMany(g => g.components.OfType<T>()).ToList();
	}

	public static class Physics2D
	{
		/// <summary>
		/// Unlike Unity, the direction is ignored. This returns the first 2D box that contains the
		/// origin.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			return new RaycastHit2D
			{
				collider = Physics.Colliders<Collider2D>().FirstOrDefault(c => Math.Abs(origin.x - c.transform.position.x) < c.size.x / 2 && Math.Abs(origin.y - c.transform.position.y) < c.size.y / 2)
			};
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main => FindObjectOfType<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + position;

		public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(position), Vector3.forward);
	}
}
