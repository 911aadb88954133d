// Stand-in for EasyMotion2D (2D sprite animation for Unity): sprites, render-mode settings and the small enums.
using System;
using UnityEngine;

namespace EasyMotion2D
{
    // One picture: an area (imageRect) of an atlas texture. Init() takes the whole image when no area is set.
    public class Sprite : ScriptableObject
    {
        public Texture2D image;
        public Texture atlas;
        public Rect imageRect;

        public void Init()
        {
            if (image != null && (imageRect.width <= 0f || imageRect.height <= 0f))
                imageRect = new Rect(0f, 0f, image.width, image.height);
        }
    }

    // Blend settings asset handed to SpriteRenderer.renderMode (held, not drawn).
    public class SpriteRenderModeSetting : ScriptableObject { }

    public enum SpriteRenderMode { AlphaBlend, Additive }

    // When a renderer rebuilds its geometry: None/Manual only on Apply(); Automatically/Pixels every frame (Pixels snapped to whole pixels).
    public enum SpriteRendererUpdateMode { None, Manual, Automatically, Pixels }

    public enum SpriteAnimationComponentUpdateType { SACUT_POSITION }
}
