/*
 * Shows a fraction as a tiled sprite's length: on low-end devices by scaling the transform on x,
 * otherwise by resizing dimensions between MinDimension and MaxDimension.
 */
using UnityEngine;

[RequireComponent(typeof(tk2dTiledSprite))]
public class TiledProgressBar : MonoBehaviour {
	tk2dTiledSprite _sprite;
	tk2dTiledSprite sprite {
		get {
			if (_sprite == null) {
				_sprite = GetComponent<tk2dTiledSprite>();
				if (_sprite != null) {
					// Keeps the sign of the starting x scale so low-end scaling preserves a
					// mirrored bar.
					sign = Mathf.Sign(sprite.transform.localScale.x);
				}	
			}
	
			return _sprite;
		}
	}
	
	float _visualPercent;
	float visualPercent {
		get {
			return _visualPercent;	
		}
		
		set {
			_visualPercent = value;
			if (TkdPerformanceSettings.GetIsLowEndDevice()) {
				var scale = sprite.transform.localScale;
				scale.x = sign * _visualPercent;
				sprite.transform.localScale = scale;
			} else {
				var dim = sprite.dimensions;
				// E.g. Min 0, Max 100 and 0.25 give a dimension of 25.
				dim[direction] = MinDimension + (MaxDimension - MinDimension) * _visualPercent;
				sprite.dimensions = dim;	
			}
		}
	}
	
	public float MaxDimension = 100;
	public float MinDimension = 0;
	
	int direction;
	
	float sign;
	
	public void SetPercent (float percent) {
		visualPercent = percent;
	}
}
