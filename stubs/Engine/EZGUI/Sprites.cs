// Stand-in for EZGUI's sprites (SpriteRoot, SpriteBase, SimpleSprite, AutoSpriteBase, PackedSprite, Sprite): data holders, no rendering.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EZGUI
{
    public class SpriteRoot : MonoBehaviour
    {
        public float width;
        public float height;
        public Color color = Color.white;
        public Material material;
        public Texture2D texture;
        public Rect uvRect = new Rect(0, 0, 1, 1);
        public Vector2 lowerLeftPixel;
        public Rect3D clippingRect;
        public bool managed;
        public object manager;
        public bool pixelPerfect;
        public bool uvsInitialized;
        public float worldUnitsPerScreenPixel = 1f;
        public Vector2 bleedCompensationUV;
        public Vector2 bleedCompensationUVMax;
        public CSpriteFrame frameInfo = new CSpriteFrame();
        public SpriteMesh m_spriteMesh;
        protected bool m_hidden;

        public Color Color
        {
            get { return color; }
            set { SetColor(value); }
        }

        public Rect3D ClippingRect
        {
            get { return clippingRect; }
            set { clippingRect = value; }
        }

        public virtual void SetSize(float w, float h)
        {
            width = w;
            height = h;
        }

        public virtual void SetColor(Color c)
        {
            color = c;
        }

        public virtual void Hide(bool tf)
        {
            m_hidden = tf;
        }

        public bool IsHidden()
        {
            return m_hidden;
        }

        public void SetMaterial(Material m)
        {
            material = m;
        }

        public void SetTexture(Texture2D t)
        {
            texture = t;
        }

        public void SetUVs(Rect uv)
        {
            uvRect = uv;
            frameInfo.uvs = uv;
        }

        public void SetUVsFromPixelCoords(Rect pxCoords)
        {
            // The pixel rectangle is passed on unchanged as UVs in this stub, unlike EZGUI, which
            // converts pixel coordinates to UVs by the texture's size.
            SetUVs(pxCoords);
        }

        public void SetLowerLeftPixel(int x, int y)
        {
            lowerLeftPixel = new Vector2(x, y);
        }

        public virtual void InitUVs()
        {
            uvRect = frameInfo.uvs;
        }

        protected virtual void Awake()
        {
        }

        public virtual void Start()
        {
        }
    }

    public class SpriteBase : SpriteRoot
    {
        public bool playAnimOnStart;
        public int defaultAnim;
        public int playingAnim = -1;

        public virtual bool IsAnimating()
        {
            return playingAnim >= 0;
        }
    }

    public class SimpleSprite : SpriteBase
    {
    }

    public class AutoSpriteBase : SpriteBase
    {
        TextureAnim[] states = new TextureAnim[0];

        public virtual TextureAnim[] States
        {
            get { return states; }
            set { states = value; }
        }

        /// <summary>Records the animation played (no rendering).</summary>
        public virtual void PlayAnim(int index)
        {
            // Nothing ever advances here, unlike EZGUI, which steps the sprite through the
            // animation's frames over time.
            playingAnim = index;
        }

        public virtual void PlayAnim(string name)
        {
            var s = States;
            for (int i = 0; i < s.Length; i++)
                if (s[i] != null && s[i].name == name)
                {
                    PlayAnim(i);
                    return;
                }
        }

        public virtual void StopAnim()
        {
            playingAnim = -1;
        }

        public virtual void DoMirror()
        {
        }

        public override void Start()
        {
            base.Start();
            if (playAnimOnStart)
                PlayAnim(defaultAnim);
        }
    }

    public class PackedSprite : AutoSpriteBase
    {
    }

    /// <summary>The fork's animated sprite: its animations with their frame rates.</summary>
    public class Sprite : AutoSpriteBase
    {
        public TextureAnim[] animations = { new TextureAnim("Default") };

        public override TextureAnim[] States
        {
            get { return animations; }
            set { animations = value; }
        }
    }
}
