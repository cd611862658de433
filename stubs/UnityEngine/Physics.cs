// Stand-in for the engine's physics (UnityEngine), not the engine: colliders are axis-aligned boxes
// around their object's position, with no rotation, scale or forces. Objects meet where their boxes
// overlap after a character controller's move or a rigidbody's step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public Vector3 min => center - size / 2;
		public Vector3 max => center + size / 2;

		internal bool Intersects(Bounds other)
		{
			const float touch = 1e-4f;
			Vector3 a = min, b = max, c = other.min, d = other.max;
			return a.x <= d.x + touch && c.x <= b.x + touch && a.y <= d.y + touch && c.y <= b.y + touch && a.z <= d.z + touch && c.z <= b.z + touch;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		public Bounds bounds => new Bounds(transform.position + Center, Size);
		internal virtual Vector3 Center => Vector3.zero;
		internal virtual Vector3 Size => Vector3.one;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Center => center;
		internal override Vector3 Size => size;
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2;
		internal override Vector3 Size => new Vector3(2 * radius, Math.Max(height, 2 * radius), 2 * radius);
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2;
		public Vector3 velocity;
		float fall;
		internal override Vector3 Size => new Vector3(2 * radius, Math.Max(height, 2 * radius), 2 * radius);

		/// <summary>
		/// Moves, then meets what the boxes overlap: triggers get OnTriggerEnter, a solid collider
		/// OnControllerColliderHit, and one below the centre is stood on (Below).
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 start = transform.position;
			transform.position = start + motion;
			CollisionFlags flags = Physics.Meet(gameObject, this);
			velocity = (transform.position - start) / Time.deltaTime;
			return flags;
		}

		/// <summary>
		/// Moves at speed along the ground while falling at 9.81 a second; true when it stands.
		/// </summary>
		public bool SimpleMove(Vector3 speed)
		{
			fall += 9.81f * Time.deltaTime;
			bool stands = (Move(new Vector3(speed.x, -fall, speed.z) * Time.deltaTime) & CollisionFlags.Below) != 0;
			if (stands) fall = 0;
			return stands;
		}
	}

	[Flags]
	public enum CollisionFlags
	{
		None = 0,
		Below = 4
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Collision
	{
	}

	/// <summary>
	/// Moves by its velocity in each physics step; no gravity.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool freezeRotation;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform;
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>(), hits = new HashSet<(Collider, Collider)>(), ignored = new HashSet<(Collider, Collider)>();

		internal static void Reset()
		{
			touching.Clear();
			hits.Clear();
			ignored.Clear();
		}

		static IEnumerable<Collider> All() =>
			Host.Scene().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToArray();

		internal static void Step()
		{
			foreach (Rigidbody body in Host.Scene().SelectMany(g => g.components.OfType<Rigidbody>()).ToArray())
			{
				if (body.Gone) continue;
				body.transform.position += body.velocity * Time.deltaTime;
				Meet(body.gameObject, null);
			}
		}

		/// <summary>
		/// The mover's colliders, and its children's, meet every other collider that they overlap; a
		/// message goes once each time an overlap begins, and a controller's hits are kept apart, so
		/// that its own Move reports a solid collider even where another's move began the overlap.
		/// </summary>
		internal static CollisionFlags Meet(GameObject mover, CharacterController controller)
		{
			CollisionFlags flags = CollisionFlags.None;
			Collider[] own = mover.GetComponentsInChildren(typeof(Collider)).Cast<Collider>()
				.Where(c => c.enabled && c.gameObject.activeSelf).ToArray();
			foreach (Collider other in All().Except(own))
			{
				foreach (Collider mine in own)
				{
					if (mine.Gone || other.Gone || ignored.Contains((mine, other))) continue;
					if (!mine.bounds.Intersects(other.bounds))
					{
						touching.Remove((mine, other));
						touching.Remove((other, mine));
						hits.Remove((mine, other));
						hits.Remove((other, mine));
						continue;
					}
					bool solid = !mine.isTrigger && !other.isTrigger;
					if (solid && ReferenceEquals(mine, controller) && other.bounds.max.y <= controller.bounds.center.y)
					{
						float rise = other.bounds.max.y - controller.bounds.min.y;
						if (rise > 0) mover.transform.position += Vector3.up * rise;
						flags |= CollisionFlags.Below;
					}
					if (solid && controller != null && hits.Add((mine, other)))
						Host.Send(mover, "OnControllerColliderHit", new ControllerColliderHit { gameObject = other.gameObject });
					if (!touching.Add((mine, other)) || !touching.Add((other, mine)) || solid && controller != null) continue;
					if (!solid)
					{
						Host.Send(other.gameObject, "OnTriggerEnter", mine);
						Host.Send(mine.gameObject, "OnTriggerEnter", other);
					}
					else
					{
						Host.Send(mine.gameObject, "OnCollisionEnter", new Collision());
						Host.Send(other.gameObject, "OnCollisionEnter", new Collision());
					}
				}
			}
			return flags;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) =>
			Raycast(origin, direction, out hitInfo, distance, -1);

		/// <summary>
		/// The nearest enabled collider whose box the ray enters within distance, on a layer in the
		/// mask; a box that holds the origin is not entered.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			bool found = false;
			Vector3 d = direction.normalized;
			foreach (Collider c in All())
			{
				if ((layerMask & 1 << c.gameObject.layer) == 0 || !Enters(c.bounds, origin, d, out float t, out Vector3 normal)) continue;
				if (t <= distance && (!found || t < hitInfo.distance))
				{
					hitInfo = new RaycastHit { point = origin + d * t, normal = normal, distance = t, collider = c, transform = c.transform };
					found = true;
				}
			}
			return found;
		}

		static bool Enters(Bounds box, Vector3 o, Vector3 d, out float enter, out Vector3 normal)
		{
			float[] origin = { o.x, o.y, o.z }, dir = { d.x, d.y, d.z }, lo = { box.min.x, box.min.y, box.min.z }, hi = { box.max.x, box.max.y, box.max.z };
			float exit = float.PositiveInfinity;
			enter = float.NegativeInfinity;
			normal = Vector3.zero;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dir[i]) < 1e-8f)
				{
					if (origin[i] < lo[i] || origin[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - origin[i]) / dir[i], t2 = (hi[i] - origin[i]) / dir[i];
				if (Math.Min(t1, t2) > enter)
				{
					enter = Math.Min(t1, t2);
					float side = dir[i] > 0 ? -1 : 1;
					normal = new Vector3(i == 0 ? side : 0, i == 1 ? side : 0, i == 2 ? side : 0);
				}
				exit = Math.Min(exit, Math.Max(t1, t2));
			}
			return enter > 0 && enter <= exit;
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) =>
			Raycast(start, end - start, out hitInfo, (end - start).magnitude);

		/// <summary>
		/// Keeps the pair from meeting.
		/// </summary>
		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			ignored.Add((collider1, collider2));
			ignored.Add((collider2, collider1));
		}
	}
}
