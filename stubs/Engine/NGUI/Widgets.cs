// Stand-in for NGUI's widgets (UIRect, UIWidget, UILabel, UIBasicSprite, UISprite, UITexture, UISpriteData, UIDrawCall): data holders, no rendering;
// a label lays its text out in plain glyph boxes to find the link at a point.
using System;
using System.Collections.Generic;
using System.Linq;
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

    // NGUI's markup, which takes no room: colours ([rrggbb], [rrggbbaa], [aa], [-]), styles ([b], [/u] ...) and links
    static readonly System.Text.RegularExpressions.Regex symbol = new System.Text.RegularExpressions.Regex(@"\G\[(-|/?[bius]|/?c|/?sub|/?sup|url=[^\]]*|/url|[0-9A-Fa-f]{2}|[0-9A-Fa-f]{6}|[0-9A-Fa-f]{8})\]");

    /// <summary>The shown characters' boxes (local, from the pivot), with their indexes in the text: from the top left, a
    /// character half the font size wide (a wide one, as kana, the whole size), lines broken at a new line or at the width.</summary>
    List<KeyValuePair<int, Rect>> Glyphs()
    {
        var glyphs = new List<KeyValuePair<int, Rect>>();
        int p = (int)rawPivot;
        float left = -mWidth * (p % 3) * 0.5f, top = mHeight * (p / 3) * 0.5f, x = 0f, y = 0f;
        for (int i = 0; i < mText.Length; i++)
        {
            var m = symbol.Match(mText, i);
            if (m.Success)
            {
                i += m.Length - 1;
                continue;
            }
            float w = mText[i] >= 0x1100 ? fontSize : fontSize / 2f;
            if (mText[i] == '\n' || (x > 0f && x + w > mWidth))
            {
                x = 0f;
                y += fontSize + spacingY;
            }
            if (mText[i] == '\n')
                continue;
            glyphs.Add(new KeyValuePair<int, Rect>(i, new Rect(left + x, top - y - fontSize, w, fontSize)));
            x += w + spacingX;
        }
        return glyphs;
    }

    /// <summary>The [url=...] link of the character at the point, as NGUI finds it: the last link opened before it and not closed.</summary>
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        Vector3 at = transform.InverseTransformPoint(worldPos);
        foreach (var glyph in Glyphs())
            if (glyph.Value.Contains(at))
            {
                int start = mText.LastIndexOf("[url=", glyph.Key, StringComparison.Ordinal);
                int end = start < 0 ? -1 : mText.IndexOf(']', start);
                if (end < 0)
                    return null;
                int close = mText.IndexOf("[/url]", end, StringComparison.Ordinal);
                return close < 0 || glyph.Key < close ? mText.Substring(start + 5, end - start - 5) : null;
            }
        return null;
    }

    /// <summary>The world point of the middle of the shown text's first place in the label (null when it doesn't show it).</summary>
    public Vector3? HostPlace(string shown)
    {
        var glyphs = Glyphs();
        int at = new string(glyphs.Select(g => mText[g.Key]).ToArray()).IndexOf(shown, StringComparison.Ordinal);
        if (at < 0)
            return null;
        return transform.TransformPoint(glyphs[at + (shown.Length - 1) / 2].Value.center);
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
