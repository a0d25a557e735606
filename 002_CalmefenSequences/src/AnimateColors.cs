/*
 * Every frame, tints the sibling tk2d sprite between two colours, looping over duration seconds
 * and shaped by the curve.
 */
using UnityEngine;

//-------------------------------------------------------
public class AnimateColors : MonoBehaviour 
{
	public Color color1;
	public Color color2;
	public float duration;
	public AnimationCurve curve;
	
	private tk2dBaseSprite _sprite;
	private tk2dBaseSprite sprite
	{
		get
		{
			if(_sprite == null)
			{
				_sprite = GetComponent<tk2dBaseSprite>();
			}
			return _sprite;
		}
	}
	
	//-------------------------------------------------------
	private void Update()
	{
		sprite.color = GetColor();
	}
	
	//-------------------------------------------------------
	private Color GetColor()
	{
		// Repeat wraps real time into the range from zero to duration. With a duration of 2 at 5
		// seconds, progress is 0.5. Real time keeps running when timeScale is zero.
		float progress = (Mathf.Repeat(Time.realtimeSinceStartup, duration) / duration);

		return Color.Lerp(color1, color2, curve.Evaluate(progress));
	}
}
