/*
 * Tells whether a collaboration is active, using the collaboration id in the current login info,
 * and adds up rarity-based bonus percentages for cards that belong to that collaboration.
 * GetCollboBonusPercent looks up each card through the given card model. It uses IsCollaboCardNow
 * to skip cards from other collaborations or with no collaboration, then sums the matching bonus
 * entries.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System.Collections.Generic;

/// <summary>
/// コラボレーションモデル
/// </summary>
public class CollaboModel : ModelBase
{
    public CollaboModel(GameModel game) : base(game) { }

    /// <summary>
    /// コラボＩＤ
    /// <para>値が存在する場合、コラボを行っている状態</para>
    /// <para>nullの場合、コラボを行っていない状態</para>
    /// </summary>
    public int? CurrentCollaboId { get { return GameModel.Current.LoginInfo.CollaboId; } }

    /// <summary>
    /// コラボボーナス有効
    /// </summary>
    public bool IsCollaboEnabled { get { return CurrentCollaboId.HasValue; } }

    /// <summary>
    /// コラボボーナスが有効か
    /// </summary>
    public bool IsCollaboBonusEnabled(List<CardRarityCollaboPointBonus> cardRarityCollaboPointBonusList)
    {
        // This reads the collaboration state through GameModel.Current.Collabo, not through this
        // instance. A null or empty bonus list counts as no bonus.
        return GameModel.Current.Collabo.IsCollaboEnabled && cardRarityCollaboPointBonusList != null && cardRarityCollaboPointBonusList.Count > 0;

    }

    /// <summary>
    /// コラボボーナスの合計割合を取得
    /// </summary>
    public int GetCollboBonusPercent(int?[] cardIds, List<CardRarityCollaboPointBonus> list, CardModelBase cardModel)
    {
        // An empty or all-null cardIds array returns 0.
        int totalCollaboBonusPercent = 0;
        foreach (var cardId in cardIds)
        {
            // カードIDの存在確認
            if (!cardId.HasValue) continue;

            // カードの取得
            var card = cardModel.Cards.GetCardAndMaster(cardId.Value);

            // コラボカード
            if (!IsCollaboCardNow(card.Master.CollaboId)) continue;

            // Every list entry whose rarity matches is added, so duplicate entries for one rarity
            // add up. For example, two current-collaboration cards of rarity 3 and one entry
            // (rarity 3, 10) give 20.
            foreach (var bonus in list)
            {
                if (bonus.Rarity == card.Master.Rarity)
                {

                    totalCollaboBonusPercent += bonus.BonusPercent;
                }

            }

        }

        return totalCollaboBonusPercent;
    }

    /// <summary>
    /// 現在のコラボ中に本カードを取得できる場合はtrue
    /// </summary>
    bool IsCollaboCardNow(int? CollaboId)
    {
        // Short-circuit order ensures CurrentCollaboId.Value is only read once IsCollaboEnabled
        // has confirmed it has a value.
        return IsCollaboEnabled && CollaboId.HasValue && CollaboId.Value == CurrentCollaboId.Value;
    }
}
