/*
 * Card model for dungeon play: cards load through the dungeon card API, and editing a unit saves
 * the unit's attack-role card ids through the dungeon unit API. Most inherited troop, dispatch,
 * union, sell and protect operations are overridden with empty bodies or return zero or null, so
 * they send no request and change no state. ResetCurrentUnitId takes the current unit from the
 * dungeon model.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Card;
using Solleren.TSS.Models.Execute;
using Solleren.TSS.Models.Present;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.Models.Union;
using Solleren.TSS.RPC;
using System;
using System.Collections.Generic;

namespace Solleren.TSS.Models {

  /// <summary>
  /// ダンジョン用
  /// </summary>
  public class DungeonCardModel : CardModelBase {

    public DungeonCardModel(GameModel game) : base(game) {
      // On success MaxCardNum becomes the number of cards returned before Loaded receives them; on
      // error only OnError runs.
      Cards.LoadAction = (Loaded, OnError) =>
        Game.Api.GetDungeonCardCharacterAsync().OnComplete(t => {
          if (t.Error == null) {
            MaxCardNum = t.Result.Cards.Count;
            Loaded(t.Result.Cards);
          } else {
            OnError();
          }
        });
    }

    protected override IEnumerable<IDisposable> RegisterIntervalUpdate(IUpdater updater) {
      return null;
    }

    public override int GetTotalTroopCount(IEnumerable<int?> ids) {
      return 0;
    }

    public override void DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<QueueBattle> callback) {
    }

    public override void CancelQueueBattle(int queueId) {
    }

    public override void ReturnTroopsNow(int queueId) {
    }

    public override void ReturnReinforce(int unitId) {
    }

    /// <summary>
    /// ユニオン：合体進化
    /// </summary>
    public override Task<UnionLevelUpResponse> UnionLevelUp(int baseId, IEnumerable<int> materialIds, bool isCharge) {
      return null;
    }

    /// <summary>
    /// ユニオン：合体計算(合体進化)
    /// </summary>
    public override Task<UnionLevelUpResponse> UnionCalcLevelUp(int baseId, IEnumerable<int> materialIds, bool isCharge) {
      return null;
    }

    /// <summary>
    /// ユニオン：スキルリミットブレイク
    /// </summary>
    public override Task<UnionSkillLimitBreakResponse> UnionLimitBreakSkill(int skillId, int baseId, int materialId) {
      return null;
    }

    /// <summary>
    /// ユニオン：スキルエンチャント
    /// </summary>
    public override Task<UnionSkillEnchantResponse> UnionEnchantSkill(int skillId, int baseId, int materialId) {
      return null;
    }

    /// <summary>
    /// ユニオン：スキル付与(付与したいのがスキルアップストーン(武技書)の場合はpurchasedItemIdは無しで)
    /// </summary>
    public override void UnionAddSkill(int baseId, int materialId, int skillId, int? purchasedItemId, Action<UnionAddSkillResponse> successFunc) {
    }

    /// <summary>
    /// ユニオン結果の更新
    /// </summary>
    void UpdateUnionResult(CardCharacter card, IEnumerable<int> materialIds) {
    }

    /// <summary>
    /// ユニオン結果の更新(スキル付与のみ)
    /// </summary>
    private void UpdateUnionResult(CardCharacter card, int materialId) {
    }

    // ダンジョンではカードの売却/破棄はない
    public override void SellCardCharacter(IEnumerable<int> cardIds, Action<SellCardCharacterResponse> successFunc) {
    }

    public override Task<ProtectCardCharacterResponse> ProtectCardCharacter(IEnumerable<int> cardIds, bool protectFlg) {
      return null;
    }

    /// <summary>
    /// 引数のユニットにカード情報・ユニット情報を更新する.
    /// </summary>
    public override void UpdateUnit(int villageId, Unit editingUnit, Action onSuccess) {
      // A request is sent only when Units does not already Have this unit; otherwise onSuccess
      // runs at once without contacting the server.
      if (!Units.Have(editingUnit)) {
        GameModel.Current.IndicatorController.BeginIndicator();
        Game.StartTask(
          Game.Api.SetDungeonUnitCardCharacterAsync(
              editingUnit.UnitId,
              new List<int?>(editingUnit.GetCardIds(CardCharacter.Role.ATTACK)))
              .OnComplete(t => {
                // The indicator is closed before the error check, so it also closes on failure;
                // onSuccess is not called then.
                GameModel.Current.IndicatorController.EndIndicator();
                if (t.Error == null) {
                  // The returned card replaces its cached entry, then the edited unit is stored in
                  // Units.
                  Cards.Replace(t.Result.Card);
                  Units.Update(editingUnit);
                  if (onSuccess != null) {
                    onSuccess();
                  }
                }
              }));
      } else {
        if (onSuccess != null) {
          onSuccess();
        }
      }
    }


    public override int GetTrainTroopCountMax() {
      return 0;
    }

    public override int GetNowTroops(int cardId, bool isForceCalc) {
      return 0;
    }

    public override string GetUnitLockText(int tabNo) {
      return "未実装";
    }

    public override CardDetailType GetSoriteType() {
      return CardDetailType.Sortie;
    }

    public override void ResetCurrentUnitId() {
      // The current unit id follows the dungeon model's current unit, so that must already be set.
      CurrentUnitId = GameModel.Current.Dungeon.CurrentUnit.UnitId;
    }
  }
}
