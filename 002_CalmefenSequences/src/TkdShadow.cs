/*
 * Builds and drives a shadow copy of a skinned character. Setup creates a separate root GameObject
 * on the Shadows layer, gives it a SkinnedMeshRenderer that uses the character's mesh and bones,
 * and assigns four copies of the shadow material. Update then pushes the color and light direction
 * into those copies each frame, finding the camera on demand. OnDestroy removes both the copies
 * and the object.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class TkdShadow : MonoBehaviour
{
    private Color _color;
    private SkinnedMeshRenderer shadowSMR;
    public Renderer objToProjectRenderer;
    private GameObject _objShadow;
    public Material shadowMaterial;
    private Material _shadowMaterial;

    public Transform shadowLight;
    public Camera cam;

    private Matrix4x4 mat = default(Matrix4x4);

    public GameObject Setup(Transform[] bones, Transform root, Mesh mesh)
    {
        if (TkdPerformanceSettings.GetIsLowEndDevice())
        {
            return null;
        }

        // Without a ShadowLight-tagged object, the shadow object is still created but gets no
        // renderer, and Update then returns early because shadowLight stays unset.
        var light = GameObject.FindGameObjectWithTag("ShadowLight");
        this._objShadow = new GameObject(this.objToProjectRenderer.gameObject.name + " shadow");
        this._objShadow.layer = LayerMask.NameToLayer("Shadows");

        if (light)
        {
            this.shadowLight = light.transform;
            // objToProjectRenderer must be a SkinnedMeshRenderer, or this cast throws.
            var skinnedMeshFilter = (SkinnedMeshRenderer) this.objToProjectRenderer;

            this.shadowSMR = this._objShadow.AddComponent<SkinnedMeshRenderer>();
            this.shadowSMR.sharedMesh = mesh;
            this.shadowSMR.bones = bones;
            this.shadowSMR.rootBone = root;
            // These are separate instances, so the values Update sets go into this shadow's own
            // copies and leave the shadowMaterial asset unchanged.
            this.shadowSMR.materials = new Material[]
            {
                Instantiate(this.shadowMaterial),
                Instantiate(this.shadowMaterial),
                Instantiate(this.shadowMaterial),
                Instantiate(this.shadowMaterial),
            };
            this.shadowSMR.shadowCastingMode = ShadowCastingMode.Off;
            this.shadowSMR.receiveShadows = false;
            this._shadowMaterial = this.shadowSMR.sharedMaterial;
        }

        return this._objShadow;
    }

    private void OnDestroy()
    {
        // The four material copies made in Setup go with the shadow.
        if (this.shadowSMR)
        {
            foreach (Material material in this.shadowSMR.sharedMaterials)
            {
                Destroy(material);
            }
        }
        // The shadow object is created without a parent, so destroying this component's GameObject
        // would not remove it.
        if (this._objShadow)
        {
            Destroy(this._objShadow);
        }
    }

    private Vector3 L;
    float c;
    float d;
    Vector3 n, E;

    void Update()
    {
        if (!shadowLight)
        {
            return;
        }

        if (!cam)
        {
            var tkdCamera = TkdCamera.Instance();
            if (tkdCamera)
            {
                cam = tkdCamera.GetComponent<Camera>();
            }
        }

        if (cam && _objShadow)
        {
            // A TkdShadowConfig on the light replaces the default half-transparent black.
            var config = this.shadowLight.GetComponent<TkdShadowConfig>();
            if (config)
            {
                this._color = config.Color;
            }
            else
            {
                this._color = new Color(0, 0, 0, 0.5f);
            }

            foreach (Material material in this.shadowSMR.materials)
            {
                material.SetColor("_Color", this._color);
                // The light's up axis, rotated into world space, is the direction passed to the
                // shader.
                material.SetVector("_Light", this.shadowLight.rotation * Vector3.up);
            }
        }
    }
}
