// Stands in for the Unity engine: Camera (its settings, and the screen-to-world mapping of an orthographic or perspective
// camera drawing to the whole Screen or its target texture), with TransparencySortMode and DepthTextureMode.
// Nothing is drawn.
namespace UnityEngine
{
	public enum TransparencySortMode { Default }
	[System.Flags] public enum DepthTextureMode { None = 0, Depth = 1 }

	public class Camera : Behaviour
	{
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public TransparencySortMode transparencySortMode { get; set; }
		public DepthTextureMode depthTextureMode { get; set; }
		public RenderTexture targetTexture { get; set; }

		float PixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		float PixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
		public float aspect { get { return PixelHeight > 0f ? PixelWidth / PixelHeight : 1f; } }

		/// Half the height and width of the view at distance z in front of the camera.
		Vector2 HalfSize(float z)
		{
			float h = orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector2(h * aspect, h);
		}

		/// A screen point (pixels, z = distance in front of the camera) in the world.
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector2 half = HalfSize(s.z);
			Vector3 local = new Vector3((s.x / PixelWidth * 2f - 1f) * half.x, (s.y / PixelHeight * 2f - 1f) * half.y, s.z);
			return transform.position + transform.rotation * local;
		}
	}
}
