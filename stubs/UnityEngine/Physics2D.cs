// Stands in for Unity's 2D physics: axis-aligned box colliders and point queries.
using System;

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

		// The box is centred on the object, size times scale; rotation is ignored.
		internal Vector2 extent()
		{
			Vector3 scale = transform.lossy_scale();
			return new Vector2(Math.Abs(box_size.x * scale.x) / 2, Math.Abs(box_size.y * scale.y) / 2);
		}

		internal bool holds(Vector2 point)
		{
			Vector3 centre = transform.position;
			Vector2 half = extent();
			return Math.Abs(point.x - centre.x) <= half.x && Math.Abs(point.y - centre.y) <= half.y;
		}

		internal bool overlaps(BoxCollider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			Vector2 ha = extent(), hb = other.extent();
			return Math.Abs(a.x - b.x) < ha.x + hb.x && Math.Abs(a.y - b.y) < ha.y + hb.y;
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
