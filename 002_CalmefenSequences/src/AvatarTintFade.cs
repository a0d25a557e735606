/*
 * Tints every skinned mesh under this object by setting the _Tint colour on its materials, either
 * at once or by blending over time in Update. FadeTo starts from the last colour set through
 * SetTint.
 */
using UnityEngine;

public class AvatarTintFade : MonoBehaviour
{

  public Color defaultColor = new Color32(0xFF, 0xEC, 0xEC, 0xFF);
  public Vector3 defaultLocalPosition;


  private Color currentColor;
  private Color fromColor;
  private Color toColor;
  private float startTime;
  private float duration;
  private bool fading;

  void Awake()
  {
  }

  public void SetTint(Color color)
  {
    currentColor = color;
    // Includes inactive children.
    foreach (var meshRenderer in GetComponentsInChildren<SkinnedMeshRenderer>(true))
    {
      foreach (var material in meshRenderer.materials)
      {
        material.SetColor("_Tint", currentColor);
      }
    }
  }

  public void SetToDefaultTint()
  {
    SetTint(defaultColor);
  }

  public void FadeToDefault(float duration)
  {
    FadeTo(defaultColor, duration);
  }

  public void FadeTo(Color toColor, float duration) {
    fading = true;
    startTime = Time.time;
    this.duration = duration;
    fromColor = currentColor;
    this.toColor = toColor;
  }

  void Update()
  {
    if (fading) {
      // Fraction of the fade done, clamped to 0 to 1; with a duration of 2, after 0.5 s t is 0.25
      // and the tint is a quarter of the way along.
      var t = Mathf.Clamp01((Time.time - startTime) / duration);
      if (t >= 1) {
        fading = false;
        SetTint(toColor);
      } else {
        SetTint(Color.Lerp(fromColor, toColor, t));
      }
    }
  }

  public void ToLocalPosition(Vector3 pos, float duration)
  {
    transform.GetOrAddComponent<ChainReactionRunner>().ToLocalPosition(pos, duration);
  }
}
