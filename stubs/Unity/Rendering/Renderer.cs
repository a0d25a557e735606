// Stands in for the Unity engine: Renderer, MeshRenderer, SkinnedMeshRenderer and
// UnityEngine.Rendering.ShadowCastingMode. A renderer keeps its materials and knows its world bounds (its mesh's box
// carried through its transform); nothing is drawn.
using UnityEngine.Rendering;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] shared = new Material[0];
		bool instanced;

		public bool enabled { get; set; } = true;
		public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
		public bool receiveShadows { get; set; } = true;

		public Material sharedMaterial
		{
			get { return shared.Length > 0 ? shared[0] : null; }
			set { Material[] m = shared.Length == 0 ? new Material[1] : (Material[])shared.Clone(); m[0] = value; shared = m; instanced = false; }
		}
		public Material[] sharedMaterials { get { return (Material[])shared.Clone(); } set { shared = (Material[])(value ?? new Material[0]).Clone(); instanced = false; } }

		/// The renderer's own copies of its materials, made on first use as the engine does.
		public Material material
		{
			get { Instance(); return shared.Length > 0 ? shared[0] : null; }
			set { sharedMaterial = value; instanced = true; }
		}
		public Material[] materials
		{
			get { Instance(); return (Material[])shared.Clone(); }
			set { sharedMaterials = value; instanced = true; }
		}
		void Instance()
		{
			if (instanced) return;
			instanced = true;
			Material[] m = new Material[shared.Length];
			for (int i = 0; i < m.Length; i++) m[i] = shared[i] != null ? (Material)Instantiate(shared[i]) : null;
			shared = m;
		}

		/// The box of what is drawn, in its own space (the mesh's box; empty when there is none).
		internal virtual Bounds LocalBounds
		{
			get
			{
				ILocalBounds b = GetComponent<ILocalBounds>();
				return b != null ? b.LocalBounds : new Bounds();
			}
		}
		public Bounds bounds { get { return Bounds.Transformed(LocalBounds, LocalToWorld(transform)); } }

		internal static Matrix4x4 LocalToWorld(Transform t)
		{
			Matrix4x4 m = Matrix4x4.TRS(t.localPosition, t.localRotation, t.localScale);
			return t.parent == null ? m : LocalToWorld(t.parent) * m;
		}
	}

	/// A component that gives its object's renderer the box it draws (sprite, text mesh).
	internal interface ILocalBounds
	{
		Bounds LocalBounds { get; }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
		public Transform[] bones { get; set; } = new Transform[0];
		public Transform rootBone { get; set; }
		internal override Bounds LocalBounds { get { return sharedMesh != null ? sharedMesh.bounds : new Bounds(); } }
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On }
}
