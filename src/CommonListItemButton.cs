/*
 * Creates a list button as a child of this object from either a normal or a radio prefab, then
 * sizes it and places its label. Create stores the new component in NormalButton or RadioButton
 * and, for a radio button, groups it either by parent or by groupId. It then resizes the button
 * through AutoSpriteControlBase and positions the text by the horizontal column of the anchor.
 * Each call makes a new child, and earlier children are not removed.
 */
using EZGUI;
using UnityEngine;

/// <summary>
/// スクロールリストに表示されるボタン
/// 通常のボタンとラジオボタンを切り替えて表示できる
/// </summary>
public class CommonListItemButton : MonoBehaviour
{
    #region SerializeField

    [SerializeField]
    private GameObject normalButtonPrefab;

    [SerializeField]
    private GameObject radioButtonPrefab;

    /// <summary>
    /// Applies only to radio buttons; when false, groupId below sets the group.
    /// </summary>
    [SerializeField]
    private bool useParentForGrouping;

    [SerializeField]
    private int groupId;

    /// <summary>
    /// ボタンのサイズ
    /// </summary>
    [SerializeField]
    private Vector2 size = new Vector2(180, 40);

    #endregion

    /// <summary>ラジオボタン、ラジオボタンコンポーネント</summary>
    public CommonUIRadioBtn RadioButton { get; set; }

    /// <summary>ノーマルボタン、ノーマルボタンコンポーネント</summary>
    public CommonUIButton NormalButton { get; set; }

    /// <summary>ボタンタイプ</summary>
    public enum ButtonType
    {
        Normal,
        Radio
    }

    public enum AnchorPos
    {
        Middle_Left,
        Middle_Center,
        Middle_Right
    }

    /// <summary>ボタンの端からテキストまでのオフセット</summary>
    private const float textOffsetX = 12f;
    /// <summary>テキストの最大幅を決める際の余白</summary>
    private const float textPaddingX = 30f;

    /// <summary>
    /// ボタンを生成する
    /// </summary>
    /// <param name="type">ボタンのタイプ</param>
    /// <returns>CommonListItemButtonオブジェクト</returns>
    public CommonListItemButton Create(ButtonType type)
    {
        // Uses the serialized size and a left-aligned label.
        this.Create(type, this.size, TextAnchor.MiddleLeft);
        return this;
    }

    /// <summary>
    /// ボタンを生成する
    /// </summary>
    /// <param name="type">ボタンのタイプ</param>
    /// <param name="size">ボタンのサイズ</param>
    /// <returns>CommonListItemButtonオブジェクト</returns>
    public CommonListItemButton Create(ButtonType type, Vector2 size)
    {
        // Uses the given size with a left-aligned label.
        this.Create(type, size, TextAnchor.MiddleLeft);
        return this;
    }

    /// <summary>
    /// ボタンを生成する
    /// </summary>
    /// <param name="type">ボタンのタイプ</param>
    /// <param name="size">ボタンのサイズ</param>
    /// <param name="anchor">ボタン名の文字配置位置</param>
    /// <returns>CommonListItemButtonオブジェクト</returns>
    public CommonListItemButton Create(ButtonType type, Vector2 size, TextAnchor anchor)
    {
        GameObject button = null;
        switch (type)
        {
            case ButtonType.Normal:
                button = Instantiate(this.normalButtonPrefab) as GameObject;
                NormalButton = button.GetComponent<CommonUIButton>();
                break;
            case ButtonType.Radio:
                button = Instantiate(this.radioButtonPrefab) as GameObject;
                RadioButton = button.GetComponent<CommonUIRadioBtn>();
                // Without parent grouping, buttons that share a groupId form one radio group.
                if (!this.useParentForGrouping)
                {
                    RadioButton.useParentForGrouping = false;
                    RadioButton.SetGroup(this.groupId);
                }
                else
                {
                    RadioButton.useParentForGrouping = true;
                }
                break;
        }

        // The new button becomes a child of this object; a later Create adds another child and
        // overwrites the stored component.
        button.transform.parent = this.transform;

        // Both prefabs need an AutoSpriteControlBase on their root.
        var b = button.GetComponent<AutoSpriteControlBase>();
        b.SetSize(size.x, size.y);

        var textX = 0f;

        // Only the horizontal column of the anchor matters; upper, middle and lower all give a
        // vertically centered label.
        switch (anchor)
        {
            case TextAnchor.LowerLeft:
            case TextAnchor.MiddleLeft:
            case TextAnchor.UpperLeft:
                b.spriteText.anchor = SpriteText.Anchor_Pos.Middle_Left;
                // For a 180-wide button the left label sits at x = -(90 - 12) = -78, and a right
                // label at +78.
                textX = -(size.x / 2 - textOffsetX);
                break;
            case TextAnchor.LowerCenter:
            case TextAnchor.MiddleCenter:
            case TextAnchor.UpperCenter:
                b.spriteText.anchor = SpriteText.Anchor_Pos.Middle_Center;
                textX = 0f;
                break;
            case TextAnchor.LowerRight:
            case TextAnchor.MiddleRight:
            case TextAnchor.UpperRight:
                b.spriteText.anchor = SpriteText.Anchor_Pos.Middle_Right;
                textX = size.x / 2 - textOffsetX;
                break;
        }

        b.spriteText.transform.localPosition = new Vector3(textX, 0, -0.1f);
        // The label is limited to a single line of at most 150 units for a 180-wide button.
        b.spriteText.maxWidth = size.x - textPaddingX;
        b.spriteText.multiline = false;
        return this;
    }
}
