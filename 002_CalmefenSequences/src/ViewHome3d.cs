/*
 * Home-screen 3D avatar. Validation takes an AvatarController from the avatar mesh through
 * GetOrAddComponent, and SetupAvatar configures it by ID and plays a fixed character-select clip
 * at 45 frames per second.
 */
using UnityEngine;

public class ViewHome3d: View
{
    public AvatarController avatar { get; private set; }

    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        var mesh = GetElement<TkdAvatarNew>("*/AvatarMesh");
        // If the mesh is not found, avatar stays null and SetupAvatar does nothing.
        if (mesh != null)
        {
            avatar = mesh.gameObject.GetOrAddComponent<AvatarController>();
        }
    }

    protected override void OnViewEnabled()
    {

    }

    protected override void OnViewDisabled()
    {

    }

    public void SetupAvatar(int avatarID)
    {
        if (avatar != null)
        {
            avatar.Setup(avatarID);
            avatar.FramesPerSecond = 45;
            avatar.Play("AvatarMale01@CharacterSelect01", 0f);
        }
    }
}
