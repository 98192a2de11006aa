/*
 * Chooses the UV rectangle of a defence-position cell sprite for duels from a position type and a
 * left/right side. Setting either property calls UpdateSpriteUVs, which uses the SpriteUVsArray
 * and SpriteIndex overrides.
 */
using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// 守備形態セルの戦闘中ポジション用SpriteMap
/// </summary>
public class FormationPositionDuelSpriteMap : CommonSpriteMapBase
{
    /// <summary>
    /// 守備形態種別
    /// </summary>
    [SerializeField]
    private DuelModel.FormationPositionType type;

    /// <summary>
    /// true : 右側のみ画像が左右反転している
    /// </summary>
    [SerializeField]
    private bool isRight;

    /// <summary>
    /// 守備形態種別
    /// </summary>
    public DuelModel.FormationPositionType Type
    {
        get { return type; }
        set
        {
            type = value;
            UpdateSpriteUVs();
        }
    }

    /// <summary>
    /// true : 右側のみ画像が左右反転している
    /// </summary>
    public bool IsRight
    {
        get { return isRight; }
        set
        {
            isRight = value;
            UpdateSpriteUVs();
        }
    }

    /// <summary>
    /// UV情報配列
    /// </summary>
    private static readonly Rect[] spriteUVsArray = 
        {
            new Rect(0.859375f, 0.3984375f, 0.060546875f, 0.1875f),
            new Rect(0.859375f, 0.19921875f, 0.060546875f, 0.1875f),
            new Rect(0.859375f, 0.0f, 0.060546875f, 0.1875f),
            new Rect(0.79296875f, 0.3984375f, 0.060546875f, 0.1875f),
            new Rect(0.79296875f, 0.19921875f, 0.060546875f, 0.1875f),
            new Rect(0.79296875f, 0.0f, 0.060546875f, 0.1875f)
        };

    /// <summary>
    /// UV情報配列
    /// </summary>
    protected override Rect[] SpriteUVsArray { get { return spriteUVsArray; } }

    /// <summary>
    /// スプライト番号
    /// </summary>
    protected override int SpriteIndex
    {
        get
        {
            // Worked example: MiddleGuard with IsRight false gives index 4, the fifth rectangle.
            // With IsRight true it gives 1. Any unlisted type gives 0, the right-side advanced
            // guard sprite.
            switch (Type)
            {
                case DuelModel.FormationPositionType.AdvancedGuard: return IsRight ? 0 : 3;
                case DuelModel.FormationPositionType.MiddleGuard: return IsRight ? 1 : 4;
                case DuelModel.FormationPositionType.RearGuard: return IsRight ? 2 : 5;
                default: return 0;
            }
        }
    }
}
