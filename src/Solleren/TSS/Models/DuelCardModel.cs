/*
 * Card model used in duels. The constructor points the card collection's loader at the duel card
 * API, with the chain-duel flag, and routes the result to the loaded or error callback. The card
 * limits come from the current game's general card model. The HP and provision members return
 * fixed values because duels do not use them, except the train troop maximum, which still reads
 * master data.
 */
using System;

using Solleren.TSS.RPC;
using Solleren.TSS.Models.Master;
using Solleren.TSS.Models.Items;
using Solleren.TSS.Models.Raid;
using Solleren.TSS.Models.Field;
using Solleren.TSS.Scenario.Battle;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.Models.Character;

namespace Solleren.TSS.Models {
  /// <summary>決闘で使用するカード情報</summary>
  public class DuelCardModel : CardModelBase {
    #region コンストラクタ/デストラクタ

    /// <summary>コンストラクタ</summary>
    /// <param name="game">ゲーム情報</param>
    /// <param name="isChainDuel">連続決闘かどうか</param>
    public DuelCardModel(GameModel game, bool isChainDuel)
      : base(game) {
      // The loader only runs when Cards calls it. On a failed request, OnError is called without
      // any card data.
      Cards.LoadAction = (Loaded, OnError) => Game.Api.GetDuelCardCharacterAsync(isChainDuel)
        .OnComplete(t => {
          if (t.Error == null)
            Loaded(t.Result.Card);
          else
            OnError();
        });
    }
    #endregion

    #region プロパティ

    /// <summary>カードの最大所持数</summary>
    public override int MaxCardNum {
      // Read from GameModel.Current's card model, not from the game passed to the constructor.
      get { return GameModel.Current.Card.MaxCardNum; }
    }

    /// <summary>拡張カードの最大数</summary>
    public override int RewardExtendCardNum {
      get { return GameModel.Current.Card.RewardExtendCardNum; }
    }

    #region HPに関する値  決闘では使われない

    /// <summary>
    /// Always a full rate of 100, whatever the card or bonus setting.
    /// </summary>
    public override float GetHpRate(CardMasterPair pair, bool displayBonus) {
      return 100f;
    }

    public override string GetHpText(CardMasterPair pair, bool displaysBonus, string maxHpText) {
      // Returns the max HP text unchanged, so the current and max values are never combined.
      return maxHpText;
    }

    public override Boolean IsHpGaugeHide(Boolean displaysBonus) {
      // The gauge is hidden in every case.
      return true;
    }
    #endregion

    #region 兵糧関連 決闘では無効な値が返る
    public override int GetNowMorale(Int32 cardId, Boolean isForceCalc) {
      // Fixed at 100 for every card; isForceCalc has no effect.
      return 100;
    }

    public override int GetNowTroops(Int32 cardId, Boolean isForceCalc) {
      // Always zero troops in duels.
      return 0;
    }

    public override int GetTrainTroopCountMax() {
      // Unlike the other provision values, this one is a real value taken from the small master
      // data.
      return Game.Master.SmallMasters.Data.TrainTroopCountMax;
    }
    #endregion

    #endregion
  }
}
