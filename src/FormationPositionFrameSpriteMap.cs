/*
 * Chooses the UV rectangle of a defence-position cell frame from the position type alone. Setting
 * Type calls UpdateSpriteUVs, which uses the SpriteIndex and SpriteUVsArray overrides.
 */
using Solleren.TSS.Models;
using UnityEngine;

/// <summary>
/// 守備形態のセルフレーム用SpriteMapセル
/// </summary>
public class FormationPositionFrameSpriteMap : CommonSpriteMapBase
{
    /// <summary>
    /// 守備形態種別
    /// </summary>
    [SerializeField]
    private DuelModel.FormationPositionType type;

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
    /// UV情報配列
    /// </summary>
    private static readonly Rect[] spriteUVsArray = {
               new Rect(0.0f, 0.0f,   0.2578125f, 0.37890625f),
               new Rect(0.26171875f, 0.0f,   0.2578125f, 0.37890625f),
               new Rect(0.5234375f, 0.0f,   0.2578125f, 0.37890625f)
           };

    /// <summary>
    /// UV情報配列
    /// </summary>
    protected override Rect[] SpriteUVsArray
    {
        get { return spriteUVsArray; }
    }

    /// <summary>
    /// スプライト番号
    /// </summary>
    protected override int SpriteIndex { get { switch (Type) { case DuelModel.FormationPositionType.AdvancedGuard: return 0; case DuelModel.FormationPositionType.MiddleGuard: return 1; case DuelModel.FormationPositionType.RearGuard: return 2; default: return 0; } } }
}
