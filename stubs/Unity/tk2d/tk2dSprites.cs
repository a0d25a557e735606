// Stands in for 2D Toolkit (third-party engine-side code): tk2dSpriteCollectionData, tk2dBaseSprite, tk2dSprite,
// tk2dSlicedSprite and tk2dTiledSprite. Sprite art is engine data that is not here: a collection is a placeholder
// that holds every sprite name asked of it; a sprite keeps its sprite, colour, scale and size, and gives its renderer
// the box it covers (one unit square for a plain sprite, its dimensions for a sliced or tiled one), nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public List<tk2dSpriteDefinition> spriteDefinitions = new List<tk2dSpriteDefinition>();

	/// The sprite of that name (a placeholder sprite is added for a name not yet held).
	public int GetSpriteIdByName(string name)
	{
		int i = spriteDefinitions.FindIndex(d => d.name == name);
		if (i >= 0) return i;
		spriteDefinitions.Add(new tk2dSpriteDefinition { name = name });
		return spriteDefinitions.Count - 1;
	}
	public bool IsValidSpriteId(int id) { return id >= 0 && id < spriteDefinitions.Count; }

	static tk2dSpriteCollectionData placeholder;
	/// The collection a sprite uses when none is set.
	internal static tk2dSpriteCollectionData Placeholder
	{
		get
		{
			if (placeholder == null) placeholder = new GameObject("tk2dSpriteCollectionData", true).AddComponent<tk2dSpriteCollectionData>();
			return placeholder;
		}
	}
}

[RequireComponent(typeof(MeshRenderer))]
public class tk2dBaseSprite : MonoBehaviour, ILocalBounds
{
	public enum Anchor { LowerLeft, MiddleCenter = 4 }

	[SerializeField] tk2dSpriteCollectionData collection;
	[SerializeField] protected Color _color = Color.white;
	[SerializeField] protected Vector3 _scale = Vector3.one;
	[SerializeField] protected int _spriteId;

	public tk2dSpriteCollectionData Collection
	{
		get { if (collection == null) collection = tk2dSpriteCollectionData.Placeholder; return collection; }
		set { collection = value; }
	}
	public Color color { get { return _color; } set { _color = value; } }
	public Vector3 scale { get { return _scale; } set { _scale = value; } }

	public bool SetSprite(string spriteName) { _spriteId = Collection.GetSpriteIdByName(spriteName); return true; }
	public bool SetSprite(tk2dSpriteCollectionData newCollection, int newSpriteId) { Collection = newCollection; _spriteId = newSpriteId; return Collection.IsValidSpriteId(newSpriteId); }

	/// The size the sprite covers before its scale.
	protected virtual Vector2 Size { get { return Vector2.one; } }
	protected virtual Anchor Pivot { get { return Anchor.MiddleCenter; } }

	Bounds ILocalBounds.LocalBounds
	{
		get
		{
			Vector2 s = Size;
			Vector3 size = new Vector3(s.x * _scale.x, s.y * _scale.y, 0f);
			int a = (int)Pivot;
			Vector3 c = new Vector3((1 - a % 3) * 0.5f * size.x, (1 - a / 3) * 0.5f * size.y, 0f);
			return new Bounds(c, new Vector3(Mathf.Abs(size.x), Mathf.Abs(size.y), 0f));
		}
	}
}

public class tk2dSprite : tk2dBaseSprite { }

/// A sprite drawn at its own dimensions (sliced or tiled).
public abstract class tk2dSizedSprite : tk2dBaseSprite
{
	[SerializeField] Vector2 _dimensions = new Vector2(50f, 50f);
	[SerializeField] Anchor _anchor = Anchor.LowerLeft;

	public Vector2 dimensions { get { return _dimensions; } set { _dimensions = value; } }
	protected override Vector2 Size { get { return _dimensions; } }
	protected override Anchor Pivot { get { return _anchor; } }
}

public class tk2dSlicedSprite : tk2dSizedSprite { }

public class tk2dTiledSprite : tk2dSizedSprite { }
