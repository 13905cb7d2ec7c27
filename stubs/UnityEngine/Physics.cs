// Stand-in for the engine: colliders as boxes, the ray test against them, the character
// controller and rigid body. It simulates no physics; the host raises the contacts.
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		/// <summary>The box, centred on the object and along the world axes, that rays cross.</summary>
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>How far along the ray its box begins, or -1 when it misses or the ray starts inside.</summary>
		internal float Entry(Vector3 origin, Vector3 direction)
		{
			float near = float.MinValue, far = float.MaxValue;
			Vector3 center = transform.position;
			bool Slab(float o, float d, float half)
			{
				if (d == 0)
					return o >= -half && o <= half;
				float t1 = (-half - o) / d, t2 = (half - o) / d;
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
				return true;
			}
			bool crossed = Slab(origin.x - center.x, direction.x, size.x / 2)
				& Slab(origin.y - center.y, direction.y, size.y / 2)
				& Slab(origin.z - center.z, direction.z, size.z / 2);
			return crossed && near <= far && near > 0 ? near : -1;
		}
	}

	public class CapsuleCollider : Collider { }

	public class CharacterController : Collider
	{
		/// <summary>Whether it stands on something, as the host found it.</summary>
		public bool isGrounded;
		public float slopeLimit = 45;

		public void Move(Vector3 motion) => transform.position += motion;
	}

	public class ControllerColliderHit
	{
		public Transform transform;
		public Vector3 normal;
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>The nearest collider whose box the ray crosses.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider collider in Engine.scene.SelectMany(o => o.components).OfType<Collider>())
			{
				float distance = collider.Entry(origin, direction.normalized);
				if (distance >= 0 && distance < nearest)
				{
					nearest = distance;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider;
		}
	}

	public static class Debug
	{
		public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
	}
}
