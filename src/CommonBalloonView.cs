/*
 * Lays out a speech balloon. The full SetData sizes the sliced background, left-aligns and wraps
 * the text inside a padding, then places and rotates the tip sprite at one of eight edge spots.
 * The short SetData only swaps the text and leaves size, wrap width and tip as they were.
 */
using UnityEngine;
using EZGUI;

/// <summary>
/// 共通風船 View
/// </summary>
public class CommonBalloonView : MonoBehaviour
{

    #region Public method

    /// <summary>
    /// 設定を行う
    /// </summary>
    public void SetData(string text)
    {
        this.balloonText.Text = text;
    }

    /// <summary>
    /// 設定を行う
    /// </summary>
    public void SetData(string text, float width, float height, TipPosition position, TipOrientation orientation)
    {
        balloonBackground.SetSize(width, height);
        SetText(text, width);
        SetTipPosition(width, height, position);
        SetTipOrientation(position, orientation);
    }

    /// <summary>
    /// テキストを設定する
    /// </summary>
    private void SetText(string text, float width)
    {
        // Puts the text's left edge one padding inside the left edge of a box centred on the
        // origin; e.g. width 200 and padding 12 give x = -88 and a wrap width of 176.
        float xPos = -(width / 2f - this.textPadding);
        this.balloonText.transform.localPosition = new Vector3(xPos, 1, -0.1f);
        this.balloonText.maxWidth = width - this.textPadding * 2;
        this.balloonText.Text = text;
    }

    /// <summary>
    /// 吹き出し三角の位置を設定する
    /// </summary>
    private void SetTipPosition(float width, float height, TipPosition position)
    {
        Vector3 tipPosition = new Vector3();

        // a and d push the tip 6 units past the side or the top/bottom edge; b and c pull it in
        // from the corner by the Y or X offset. With width 200, height 100 and the default
        // offsets, a = 106, b = 38, c = 82 and d = 56, so LeftTop lands at (-106, 38).
        float a = width / 2f + 6f;
        float b = height / 2f - this.tipOffsetY;
        float c = width / 2f - this.tipOffsetX;
        float d = height / 2f + 6f;

        switch (position)
        {
        case TipPosition.LeftTop:
            tipPosition = new Vector3(-a, b, 0);
            break;
        case TipPosition.LeftBottom:
            tipPosition = new Vector3(-a, -b, 0);
            break;
        case TipPosition.RightTop:
            tipPosition = new Vector3(a, b, 0);
            break;
        case TipPosition.RightBottom:
            tipPosition = new Vector3(a, -b, 0);
            break;
        case TipPosition.TopLeft:
            tipPosition = new Vector3(-c, d, 0);
            break;
        case TipPosition.TopRight:
            tipPosition = new Vector3(c, d, 0);
            break;
        case TipPosition.BottomLeft:
            tipPosition = new Vector3(-c, -d, 0);
            break;
        case TipPosition.BottomRight:
            tipPosition = new Vector3(c, -d, 0);
            break;
        }

        // A value outside the eight named cases leaves the tip at the local origin.
        this.balloonTip.transform.localPosition = tipPosition;
    }

    /// <summary>
    /// 吹き出し三角の向きを設定する
    /// </summary>
    private void SetTipOrientation(TipPosition position, TipOrientation orientation)
    {
        // CW flips the tip 180 degrees about X. The Z angle depends only on which edge the tip
        // sits on, so both positions on one edge share an angle.
        int cwOrCCW = orientation == TipOrientation.CW ? 180 : 0;
        int BL = 0;

        switch (position)
        {
        case TipPosition.LeftTop:
        case TipPosition.LeftBottom:
            BL = 270;
            break;
        case TipPosition.RightTop:
        case TipPosition.RightBottom:
            BL = 180;
            break;
        case TipPosition.TopLeft:
        case TipPosition.TopRight:
            BL = 0090;
            break;
        case TipPosition.BottomLeft:
        case TipPosition.BottomRight:
            BL = 0;
            break;
        }
        this.balloonTip.transform.localEulerAngles = new Vector3(cwOrCCW, 0, BL);
    }

    #endregion

    #region Serialize field

    [SerializeField]
    private UISlicedSprite balloonBackground;

    [SerializeField]
    private SimpleSprite balloonTip;

    [SerializeField]
    private SpriteText balloonText;

    /// <summary>
    /// 吹き出し三角形のXオフセット
    /// </summary>
    [SerializeField]
    private float tipOffsetX = 18;

    /// <summary>
    /// 吹き出し三角形のYオフセット
    /// </summary>
    [SerializeField]
    private float tipOffsetY = 12;

    /// <summary>
    /// テキストのパディング
    /// </summary>
    [SerializeField]
    private float textPadding = 12;

    #endregion

    #region enum

    /// <summary>
    /// The first word names the balloon edge the tip sits on, and the second names which end of
    /// that edge.
    /// </summary>
    public enum TipPosition
    {
        LeftTop,
        LeftBottom,
        RightTop,
        RightBottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    public enum TipOrientation
    {
        CW, // 幅が広がる方向に向かって回転
        CCW // 高さが広がる方向に向かって回転
    }

    #endregion
}
