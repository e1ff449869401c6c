// Stands in for Unity's 2D physics: box colliders turned with their object about z, and point queries.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		Vector2 box_size = new Vector2(1, 1);
		internal bool resized;

		public Vector2 size
		{
			get { return box_size; }
			set {
				if (value.x != box_size.x || value.y != box_size.y) resized = true;
				box_size = value;
			}
		}

		internal override void copy_state(Component original)
		{
			base.copy_state(original);
			box_size = ((BoxCollider2D)original).box_size;
		}

		// The box is centred on the object, size times scale, turned by the object's rotation about z.
		Vector2 extent()
		{
			Vector3 scale = transform.lossy_scale();
			return new Vector2(Math.Abs(box_size.x * scale.x) / 2, Math.Abs(box_size.y * scale.y) / 2);
		}

		// The box's own x and y directions.
		Vector2[] axes()
		{
			double angle = transform.rotation.euler.z * Math.PI / 180;
			return new[] { new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)), new Vector2((float)-Math.Sin(angle), (float)Math.Cos(angle)) };
		}

		static float dot(Vector2 a, float x, float y) { return a.x * x + a.y * y; }

		// Half the width along a direction of a box with these half sizes and own directions.
		static float reach(Vector2 direction, Vector2 half, Vector2[] own)
		{
			return half.x * Math.Abs(dot(direction, own[0].x, own[0].y)) + half.y * Math.Abs(dot(direction, own[1].x, own[1].y));
		}

		internal bool holds(Vector2 point)
		{
			Vector3 centre = transform.position;
			Vector2 half = extent();
			Vector2[] own = axes();
			return Math.Abs(dot(own[0], point.x - centre.x, point.y - centre.y)) <= half.x && Math.Abs(dot(own[1], point.x - centre.x, point.y - centre.y)) <= half.y;
		}

		// Two boxes overlap unless one of their four side directions parts them.
		internal bool overlaps(BoxCollider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			Vector2 half_a = extent(), half_b = other.extent();
			Vector2[] own_a = axes(), own_b = other.axes();
			foreach (Vector2 direction in own_a.Concat(own_b))
				if (Math.Abs(dot(direction, b.x - a.x, b.y - a.y)) >= reach(direction, half_a, own_a) + reach(direction, half_b, own_b)) return false;
			return true;
		}
	}

	public static class Physics2D
	{
		// The collider whose box holds the point, the nearest to the camera where several do.
		public static Collider2D OverlapPoint(Vector2 point)
		{
			BoxCollider2D best = null;
			foreach (BoxCollider2D box in Object.FindObjectsOfType<BoxCollider2D>())
				if (box.enabled && box.holds(point) && (best == null || box.transform.position.z < best.transform.position.z)) best = box;
			return best;
		}
	}
}
