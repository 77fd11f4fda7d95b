using UnityEngine;

[AddComponentMenu("")]
[RequireComponent(typeof(Camera))]
public class ImageEffectBase : MonoBehaviour
{
    public Shader shader;
    private Material m_Material;

    protected virtual void Start()
    {
        // Disable if we don't support image effects
        if (!SystemInfo.supportsImageEffects)
        {
            enabled = false;
            return;
        }

        // Disable the image effect if the shader can't
        // run on the users graphics card
        if (!shader || !shader.isSupported)
        {
            // A missing shader also turns the effect off.
            enabled = false;
        }
    }

    protected Material material
    {
        get
        {
            if (m_Material == null)
            {
                // Created on first use, hidden and never saved with the scene.
                m_Material = new Material(shader);
                m_Material.hideFlags = HideFlags.HideAndDontSave;
            }
            return m_Material;
        }
    }

    protected virtual void OnDisable()
    {
        if (m_Material)
        {
            // DestroyImmediate also works in edit mode; a later use creates a new material.
            DestroyImmediate(m_Material);
        }
    }
}
