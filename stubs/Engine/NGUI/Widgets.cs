// Stand-in for NGUI's widgets (UIRect, UIWidget, UILabel, UIBasicSprite, UISprite, UITexture, UISpriteData, UIDrawCall): data holders, no rendering.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRect : MonoBehaviour
{
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;

        public void Set(float rel, float abs)
        {
            relative = rel;
            absolute = Mathf.FloorToInt(abs + 0.5f);
        }
    }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint();
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint();
    protected float mAlpha = 1f;

    public GameObject cachedGameObject
    {
        get { return gameObject; }
    }

    public Transform cachedTransform
    {
        get { return transform; }
    }

    public virtual float alpha
    {
        get { return mAlpha; }
        set { mAlpha = value; }
    }

    public virtual void SetRect(float x, float y, float width, float height)
    {
    }

    public void UpdateAnchors()
    {
    }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    protected int mWidth = 100;
    protected int mHeight = 100;
    protected int mDepth;
    protected Color mColor = Color.white;
    protected Material mMat;
    protected Texture mTex;
    public Pivot rawPivot = Pivot.Center;
    public bool autoResizeBoxCollider;

    public int width
    {
        get { return mWidth; }
        set { mWidth = Math.Max(value, 2); }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = Math.Max(value, 2); }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public Color color
    {
        get { return mColor; }
        set { mColor = value; mAlpha = value.a; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; mAlpha = value; }
    }

    public Pivot pivot
    {
        get { return rawPivot; }
        set { rawPivot = value; }
    }

    public Vector2 localSize
    {
        get { return new Vector2(mWidth, mHeight); }
    }

    public virtual Material material
    {
        get { return mMat; }
        set { mMat = value; }
    }

    public virtual Texture mainTexture
    {
        get { return mTex; }
        set { mTex = value; }
    }

    public override void SetRect(float x, float y, float w, float h)
    {
        width = Mathf.RoundToInt(w);
        height = Mathf.RoundToInt(h);
    }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }

    /// <summary>Fits the object's box collider to the widget's size.</summary>
    public void ResizeCollider()
    {
        var box = GetComponent<BoxCollider>();
        if (box != null)
            box.size = new Vector3(mWidth, mHeight, 0f);
    }

    public virtual void MakePixelPerfect()
    {
    }

    public void MarkAsChanged()
    {
    }

    public void Invalidate(bool includeChildren)
    {
    }
}

public class UILabel : UIWidget, IHostText
{
    string mText = "";
    public int fontSize = 16;
    public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
    public int spacingX;
    public int spacingY;
    public int maxLineCount;
    public bool multiLine = true;

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    /// <summary>The [url=...] link of the label's text; the first one, as no glyphs are laid out.</summary>
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        int start = mText.IndexOf("[url=", StringComparison.Ordinal);
        if (start < 0)
            return null;
        start += 5;
        int end = mText.IndexOf(']', start);
        return end < 0 ? null : mText.Substring(start, end - start);
    }

    public string HostText
    {
        get { return mText; }
    }
}

public class UISpriteData
{
    public string name;
    public int x;
    public int y;
    public int width;
    public int height;
}

public class UIBasicSprite : UIWidget
{
}

public class UISprite : UIBasicSprite
{
    string mSpriteName;

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    /// <summary>The sprite's data; no atlas is loaded, so its size is the widget's.</summary>
    public UISpriteData GetAtlasSprite()
    {
        if (string.IsNullOrEmpty(mSpriteName))
            return null;
        return new UISpriteData { name = mSpriteName, width = mWidth, height = mHeight };
    }
}

public class UITexture : UIBasicSprite
{
    public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
}

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }
}

public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right, Justified }
}
