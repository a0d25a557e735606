// Stands in for the Unity engine: Collider2D, BoxCollider2D, Physics2D point queries over the live box colliders,
// and LayerMask (the engine's built-in layers; the project's own layer names are engine settings that are not here).
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		[SerializeField] Vector2 m_Offset;
		public Vector2 offset { get { return m_Offset; } set { m_Offset = value; } }
		public virtual bool OverlapPoint(Vector2 point) { return false; }
	}

	public class BoxCollider2D : Collider2D
	{
		[SerializeField] Vector2 m_Size = Vector2.one;
		public Vector2 size { get { return m_Size; } set { m_Size = value; } }

		/// Whether the point lies in the box, in the collider's own (rotated, scaled) plane.
		public override bool OverlapPoint(Vector2 point)
		{
			if (!isActiveAndEnabled) return false;
			Vector3 local = transform.InverseTransformPoint(new Vector3(point.x, point.y, transform.position.z));
			return Mathf.Abs(local.x - offset.x) <= size.x * 0.5f && Mathf.Abs(local.y - offset.y) <= size.y * 0.5f;
		}
	}

	public static class Physics2D
	{
		public const int DefaultRaycastLayers = -5;

		/// The enabled collider on one of the mask's layers that holds the point, the one of lowest z first; null if none.
		public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers,
			float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity)
		{
			return Object.FindObjectsOfType<Collider2D>()
				.Where(c => ((1 << c.gameObject.layer) & layerMask) != 0)
				.Where(c => { float z = c.transform.position.z; return z >= minDepth && z <= maxDepth; })
				.Where(c => c.OverlapPoint(point))
				.OrderBy(c => c.transform.position.z)
				.FirstOrDefault();
		}
	}

	public struct LayerMask
	{
		static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		/// The layer's index, or -1 when no layer has that name.
		public static int NameToLayer(string layerName)
		{
			int i = System.Array.IndexOf(builtIn, layerName);
			return string.IsNullOrEmpty(layerName) ? -1 : i;
		}
	}
}
