// Stands in for 2D Toolkit (third-party engine-side code): tk2dTextMesh and tk2dFontData. Font art is engine data
// that is not here: a font is a fixed cell (lineHeight high, charWidth wide per character). The mesh keeps its text,
// colour, scale, anchor and character limit, and gives its renderer the box the shown text covers; nothing is drawn.
using UnityEngine;

namespace UnityEngine
{
	public enum TextAnchor { LowerLeft = 6 }
}

public class tk2dFontData : MonoBehaviour
{
	public float lineHeight = 32f;
	public float charWidth = 16f;
}

[RequireComponent(typeof(MeshRenderer))]
public class tk2dTextMesh : MonoBehaviour, ILocalBounds
{
	[SerializeField] string _text = "";
	[SerializeField] Color _color = Color.white;
	[SerializeField] Vector3 _scale = Vector3.one;
	[SerializeField] int _maxChars = 16;
	[SerializeField] TextAnchor _anchor = TextAnchor.LowerLeft;
	[SerializeField] tk2dFontData _font = null;

	public string text { get { return _text; } set { _text = value ?? ""; } }
	public Color color { get { return _color; } set { _color = value; } }
	public Vector3 scale { get { return _scale; } set { _scale = value; } }
	public int maxChars { get { return _maxChars; } set { _maxChars = value; } }

	/// The text as the mesh shows it: cut at maxChars.
	string FormattedText { get { return _text.Length > _maxChars ? _text.Substring(0, _maxChars) : _text; } }

	/// Builds the mesh from the current settings; here the box is worked out whenever it is asked for.
	public void Commit() { }

	Bounds ILocalBounds.LocalBounds
	{
		get
		{
			float lh = _font != null ? _font.lineHeight : 32f, cw = _font != null ? _font.charWidth : 16f;
			string[] lines = FormattedText.Split('\n');
			int widest = 0;
			foreach (string l in lines) if (l.Length > widest) widest = l.Length;
			Vector3 size = new Vector3(widest * cw * _scale.x, lines.Length * lh * _scale.y, 0f);
			int a = (int)_anchor;
			// TextAnchor runs UpperLeft..LowerRight; the box lies right of a left anchor and below an upper one.
			Vector3 c = new Vector3((1 - a % 3) * 0.5f * size.x, (a / 3 - 1) * 0.5f * size.y, 0f);
			return new Bounds(c, new Vector3(Mathf.Abs(size.x), Mathf.Abs(size.y), 0f));
		}
	}
}
