// Stands in for the Unity engine: Material (its named floats, colours, textures and texture offsets/scales kept by
// name; vectors are not kept), Texture, RenderTexture and Mesh. No pixels are drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();

		protected Material() { }
		public Material(Material source) { CopyPropertiesFromMaterial(source); name = source.name; }

		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0f; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public Color GetColor(string name) { return colors.TryGetValue(name, out Color v) ? v : new Color(0f, 0f, 0f, 0f); }
		public void SetColor(string name, Color value) { colors[name] = value; }
		/// <summary>
		/// The value is dropped here, while Unity stores a vector as the colour of the same name,
		/// so there GetColor reads it back.
		/// </summary>
		public void SetVector(string name, Vector4 value) { }
		Texture GetTexture(string name) { return textures.TryGetValue(name, out Texture v) ? v : null; }
		void SetTexture(string name, Texture value) { textures[name] = value; }
		public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero; }
		public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
		public Vector2 GetTextureScale(string name) { return scales.TryGetValue(name, out Vector2 v) ? v : Vector2.one; }
		public void SetTextureScale(string name, Vector2 value) { scales[name] = value; }

		void CopyPropertiesFromMaterial(Material m)
		{
			floats = new Dictionary<string, float>(m.floats);
			colors = new Dictionary<string, Color>(m.colors);
			textures = new Dictionary<string, Texture>(m.textures);
			offsets = new Dictionary<string, Vector2>(m.offsets);
			scales = new Dictionary<string, Vector2>(m.scales);
		}

		/// Interpolates the colours and floats of two materials into this one.
		public void Lerp(Material start, Material end, float t)
		{
			t = Mathf.Clamp01(t);
			foreach (string k in Keys(start.floats, end.floats)) SetFloat(k, Mathf.Lerp(start.GetFloat(k), end.GetFloat(k), t));
			foreach (string k in Keys(start.colors, end.colors)) SetColor(k, Color.Lerp(start.GetColor(k), end.GetColor(k), t));
		}
		static IEnumerable<string> Keys<T>(Dictionary<string, T> a, Dictionary<string, T> b)
		{
			HashSet<string> s = new HashSet<string>(a.Keys);
			s.UnionWith(b.Keys);
			return s;
		}

		internal override Object CloneAsset()
		{
			Material copy = new Material(this);
			copy.name = name + "(Clone)";
			return copy;
		}
	}

	public class Texture : Object
	{
		protected Texture() { }
		public int width { get; set; }
		public int height { get; set; }
	}

	public enum RenderTextureFormat { ARGB32 = 0 }

	public class RenderTexture : Texture
	{
		protected RenderTexture() { }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			this.width = width; this.height = height; this.depth = depth; this.format = format;
		}
		public int depth { get; set; }
		public RenderTextureFormat format { get; set; }
	}

	public class Mesh : Object
	{
		public Mesh() { }
		/// The mesh's own (local) box.
		public Bounds bounds { get; set; }
	}
}
