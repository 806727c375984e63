// Stand-in for Unity's 2D physics, plain: a box collider on its object's position, bodies that the
// scripts move, OnTriggerEnter2D or OnCollisionEnter2D when two colliders start to overlap (one of
// them with a Rigidbody2D), and Raycast against the colliders on a layer mask.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;

		internal bool live => enabled && gameObject.activeInHierarchy;
		internal Vector2 center => transform.position;
		internal Vector2 min => center - size * 0.5f;
	}

	public class Collision2D
	{
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;

		public void MovePosition(Vector2 position) => transform.position = position;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public static class Physics2D
	{
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		static Collider2D[] Colliders() =>
			Engine.objects.Select(g => g.GetComponent<Collider2D>()).Where(c => c != null && c.live).ToArray();

		// Finds the pairs that start to overlap, then sends their messages.
		internal static void Step()
		{
			var now = new HashSet<(Collider2D, Collider2D)>();
			var all = Colliders();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider2D a = all[i], b = all[j];
					Vector2 gap = a.center - b.center, reach = (a.size + b.size) * 0.5f;
					if ((a.GetComponent<Rigidbody2D>() || b.GetComponent<Rigidbody2D>()) && Mathf.Abs(gap.x) < reach.x && Mathf.Abs(gap.y) < reach.y)
						now.Add((a, b));
				}
			foreach (var (a, b) in now.Except(touching).ToArray())
			{
				if (a.isTrigger || b.isTrigger)
				{
					a.gameObject.Send("OnTriggerEnter2D", b);
					b.gameObject.Send("OnTriggerEnter2D", a);
				}
				else
				{
					a.gameObject.Send("OnCollisionEnter2D", new Collision2D());
					b.gameObject.Send("OnCollisionEnter2D", new Collision2D());
				}
			}
			touching = now;
		}

		// The nearest collider on a masked layer that the segment from origin crosses.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			var hit = new RaycastHit2D();
			foreach (var c in Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
			{
				Vector2 min = c.min, max = c.min + c.size;
				float near = 0, far = distance;
				if (Slab(origin.x, direction.x, min.x, max.x, ref near, ref far) && Slab(origin.y, direction.y, min.y, max.y, ref near, ref far))
				{
					distance = near;
					hit.collider = c;
				}
			}
			return hit;
		}

		static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
		{
			if (direction == 0) return origin >= min && origin <= max;
			float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
			near = System.Math.Max(near, System.Math.Min(t1, t2));
			far = System.Math.Min(far, System.Math.Max(t1, t2));
			return near <= far;
		}
	}
}
