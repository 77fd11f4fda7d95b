/*
 * Applies the inherited shader material to each rendered camera frame as a single full-screen
 * pass.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Edge Detection (Color)")]
public class EdgeDetectEffect : ImageEffectBase
{
    public float threshold = 0.2f;

    void OnRenderImage (RenderTexture source, RenderTexture destination)
    {
        // The shader receives the threshold squared, so 0.2 arrives as 0.04.
        material.SetFloat("_Treshold", threshold * threshold);
        Graphics.Blit (source, destination, material);
    }
}
