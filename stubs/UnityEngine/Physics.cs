// Stand-in for the Unity engine's physics: a plain Rigidbody2D (an impulse changes velocity, a
// non-kinematic body moves by its velocity each fixed step, no gravity and no contact solving),
// colliders, joints, contacts, and raycasts over the box colliders.
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }
	public enum RigidbodyType2D { Dynamic, Kinematic, Static }
	public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezeAll = 7 }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1f;
		public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
		public bool freezeRotation;
		public RigidbodyConstraints2D constraints;
		public bool isKinematic
		{
			get { return bodyType == RigidbodyType2D.Kinematic; }
			set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
		}
		public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			if (bodyType != RigidbodyType2D.Dynamic) return;
			velocity = velocity + force / mass * (mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime);
		}
		internal void Step()
		{
			// The body moves by velocity alone, with no gravity, drag, constraints or collisions,
			// all of which Unity's 2D physics applies.
			if (bodyType == RigidbodyType2D.Dynamic) transform.position = transform.position + (Vector3)(velocity * Time.fixedDeltaTime);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public Vector2 size = new Vector2(1, 1);
		public Bounds bounds { get { return new Bounds(transform.position + (Vector3)offset, new Vector3(size.x, size.y, 0)); } }
		internal bool ContainsPoint(Vector2 p)
		{
			Bounds b = bounds;
			return p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y;
		}
	}
	public class BoxCollider2D : Collider2D { }

	public class Collider : Behaviour
	{
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public Bounds bounds { get { return new Bounds(transform.position + center, size); } }
	}
	public class BoxCollider : Collider { }

	public class WheelJoint2D : Behaviour { }

	public class Collision2D
	{
		internal Collision2D(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public float distance { get; internal set; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled box collider on an active object that the ray enters within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in UnityPlayer.Live<Collider>())
			{
				float d;
				if (Enter(ray, c.bounds, out d) && d <= maxDistance && d < best)
				{
					best = d;
					hit = new RaycastHit { collider = c, distance = d };
				}
			}
			return hit.collider != null;
		}
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }

		static bool Enter(Ray ray, Bounds b, out float distance)
		{
			float near = 0f, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, dir = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (dir[i] == 0f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
				float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
				if (near > far) return false;
			}
			// An origin inside the box gives a hit at distance 0 here, whereas Unity's
			// Physics.Raycast skips colliders that contain the origin.
			distance = near;
			return true;
		}
	}

	public static class Physics2D
	{
		/// <summary>With a zero direction, as the scripts call it, the 2D collider under the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			// The direction is ignored, so this never casts along a nonzero direction as Unity
			// does.
			return new RaycastHit2D { collider = UnityPlayer.Live<Collider2D>().LastOrDefault(c => c.ContainsPoint(origin)) };
		}
	}
}
