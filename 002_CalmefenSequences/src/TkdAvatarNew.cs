using UnityEngine;

/// <summary>
/// The scene side of a fighter: the mesh and materials of the chosen avatar and the pose shown.
/// </summary>
public class TkdAvatarNew : MonoBehaviour
{
    public int avatarId = -1;
    public Color rimColor = Color.gray;

    public Material[] materials { get; private set; }

    private SkinnedMeshRenderer meshRenderer
    {
        get { return GetComponentInChildren<SkinnedMeshRenderer>(true); }
    }

    /// <summary>
    /// The child carrying the mesh; TkdAnimUtils.Apply moves it relative to the avatar root.
    /// </summary>
    public Transform body
    {
        get { return meshRenderer.transform; }
    }

    /// <summary>
    /// Each avatar id has its own mesh and material; the material is copied so tints stay per avatar.
    /// </summary>
    public void LoadAvatar(int id)
    {
        avatarId = id;
        materials = new Material[] { new Material(Resources.Load<Material>("Avatars/Materials/Avatar" + id)) };
        meshRenderer.sharedMesh = Resources.Load<Mesh>("Avatars/Meshes/Avatar" + id);
        meshRenderer.materials = materials;
        meshRenderer.enabled = true;
    }

    /// <summary>
    /// Only unloads the avatar id currently loaded.
    /// </summary>
    public void UnloadAvatar(int id)
    {
        if (id != avatarId) return;

        avatarId = -1;
        materials = new Material[0];
        meshRenderer.sharedMesh = null;
        meshRenderer.materials = materials;
        meshRenderer.enabled = false;
    }

    public void ApplyTintSettings(TkdTintSettings tint)
    {
        if (tint == null || materials == null) return;

        rimColor = tint.RimColor;
        foreach (Material mat in materials)
        {
            mat.SetColor("_Tint", tint.TintColor);
            mat.SetColor("_RimColor", tint.RimColor);
            mat.SetFloat("_RimPower", tint.RimPower);
        }
    }
}
