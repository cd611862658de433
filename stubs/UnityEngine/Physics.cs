// Stand-in for the engine's physics (UnityEngine), not the engine: colliders are boxes.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class CapsuleCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		public Vector3 velocity;
		public CollisionFlags Move(Vector3 motion) => CollisionFlags.None;
		public bool SimpleMove(Vector3 speed) => false;
	}

	public enum CollisionFlags
	{
		None = 0,
		Below = 4
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject;
	}

	public class Collision
	{
	}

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
		internal static void Reset()
		{
		}

		internal static void Step()
		{
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) => Raycast(origin, direction, out hitInfo, distance, -1);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			return false;
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) => Raycast(start, end - start, out hitInfo, (end - start).magnitude);

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
		}
	}
}
