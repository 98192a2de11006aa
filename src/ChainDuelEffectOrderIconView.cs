/*
 * Shows one chain duel order label by picking a sprite rectangle on a shared texture from the
 * order, the direction and a two-deck flag. It is applied on Start from the serialized values, or
 * later through SetImage.
 */
using EZGUI;
using UnityEngine;

public class ChainDuelEffectOrderIconView : MonoBehaviour
{
    [SerializeField] private OrderType orderType;
    [SerializeField] private DirectionType directionType;
    [SerializeField] private bool isFor2Decks;

    #region private
    private static readonly Rect[] imageRects = new Rect[] {
        new Rect(692f, 0f, 166f, 60f),
        new Rect(692f, 60f, 166f, 60f),
        new Rect(692f, 120f, 166f, 60f),
        new Rect(858f, 0f, 166f, 60f),
        new Rect(858f, 60f, 166f, 60f),
        new Rect(858f, 120f, 166f, 60f)
    };

    private static readonly Rect[] imageRectsFor2Decks = new Rect[] {
        new Rect(692f, 180f, 166f, 60f),
        new Rect(692f, 120f, 166f, 60f),
        new Rect(858f, 180f, 166f, 60f),
        new Rect(858f, 120f, 166f, 60f)
    };

    #endregion

    private void Start()
    {
        SetImage(orderType, directionType, isFor2Decks);
    }

    public void SetImage(OrderType orderType, DirectionType directionType, bool isFor2Decks)
    {
        this.orderType = orderType;
        this.directionType = directionType;
        this.isFor2Decks = isFor2Decks;
        // Three-deck layout uses index = order + direction * 3, so Second (1) with Left (1) gives
        // 4, the rect at (858, 60). The two-deck layout uses direction * 2, so Second with Left
        // gives 3 in the two-deck table.
        int setImageType = ((int)orderType) + ((int)directionType) * (isFor2Decks ? 2 : 3);
        Rect[] rects = isFor2Decks ? imageRectsFor2Decks : imageRects;

        // The rect is in texture pixels and is converted to UVs against the material's main
        // texture.
        Rect uv = Utility.ToImageUVs(rects[setImageType], gameObject.GetComponent<Renderer>().material.mainTexture);
        SimpleSprite sprite = gameObject.GetComponent<SimpleSprite>();
        sprite.SetUVs(uv);
    }

    public enum OrderType
    {
        First,
        Second,
        Last,
    }

    public enum DirectionType
    {
        Right,
        LEFT = Right + 1,	// Left の別名
        RIGHT = Right,		// Right の別名（次の Left は Right + 1 のまま）
        Left
    }
}
