/*
 * Gathers the avatar meshes AvatarMesh1 to AvatarMesh8 into an eight-slot array, giving each an
 * AvatarController through GetOrAddComponent, and finds the Animator on the Avatars element;
 * enabling and disabling the view do nothing.
 */
using UnityEngine;

public class ViewSelectCharacter3d : View
{
    public AvatarController[] avatars { get; private set; }

    public Animator avatarsAnimator { get; private set; }

    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        avatars = new AvatarController[8];

        {
            for (int i = 0; i < this.avatars.Length; i++)
            {
                var mesh = this.GetElement<TkdAvatarNew>("*/AvatarMesh" + (i + 1));
                // A missing mesh leaves its slot in avatars null.
                if (mesh != null)
                {
                    this.avatars[i] = mesh.gameObject.GetOrAddComponent<AvatarController>();
                }
            }

            avatarsAnimator = this.GetElement<Animator>("*/Avatars");
        }
    }

    protected override void OnViewEnabled()
    {

    }

    protected override void OnViewDisabled()
    {
    }
}
