// Stand-in for Unity's physics and camera: boxes that do not turn, a Rigidbody that moves by its velocity,
// enter messages when two boxes start to overlap, and a pointer ray that looks along +z. No solver.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// A box of this size around its object's position.
	/// </summary>
	public class Collider : Component
	{
		public Vector3 size;

		public bool isTrigger;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collision
	{
		public Collider collider;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public class Camera : Component
	{
		public static Camera main
		{
			get { return Engine.Active().Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		/// <summary>
		/// The ray starts at the camera moved by the pointer's x and y.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = transform.position + new Vector3(position.x, position.y, 0) };
		}
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// The nearest active collider ahead whose box holds the ray's x and y.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			foreach (Collider box in Colliders().Where(c => c.transform.position.z >= ray.origin.z))
			{
				Vector3 offset = box.transform.position - ray.origin;
				if (Math.Abs(offset.x) <= box.size.x / 2 && Math.Abs(offset.y) <= box.size.y / 2
					&& (hit.collider == null || box.transform.position.z < hit.collider.transform.position.z))
				{
					hit.collider = box;
				}
			}
			return hit.collider != null;
		}

		static List<Collider> Colliders()
		{
			return Engine.Active().SelectMany(o => o.components.OfType<Collider>()).ToList();
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 offset = a.transform.position - b.transform.position;
			return Math.Abs(offset.x) < (a.size.x + b.size.x) / 2 && Math.Abs(offset.y) < (a.size.y + b.size.y) / 2
				&& Math.Abs(offset.z) < (a.size.z + b.size.z) / 2;
		}

		/// <summary>
		/// Moves the rigidbodies, then sends OnTriggerEnter or OnCollisionEnter to both objects of each
		/// pair of colliders that starts to overlap, where one of them has a Rigidbody.
		/// </summary>
		internal static void Step()
		{
			foreach (Rigidbody body in Engine.Active().SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
			{
				body.transform.position += body.velocity * Time.timeScale;
			}
			List<Collider> colliders = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) || !Overlap(a, b))
					{
						continue;
					}
					now.Add((a, b));
					if (touching.Contains((a, b)))
					{
						continue;
					}
					if (a.isTrigger || b.isTrigger)
					{
						Engine.Send(a.gameObject, "OnTriggerEnter", b);
						Engine.Send(b.gameObject, "OnTriggerEnter", a);
					}
					else
					{
						Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
						Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
					}
				}
			}
			touching = now;
		}
	}
}
