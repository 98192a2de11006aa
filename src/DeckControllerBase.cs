/*
 * Abstract Unity base behaviour for deck-editing screens that holds the card and map models,
 * checks whether cards and units can go into a deck, and works out cost and troop totals. On Start
 * it adjusts the screen, has the subclass supply the models through SetModels, loads the card list
 * if needed, and then runs StartScene, which may synchronize with the server before calling the
 * Initialize hook. In village mode, totals combine the edited unit's attack cards with those of
 * the other units saved in the current village. Saving or switching units checks those totals
 * against the village limit before calling CardModel.UpdateUnit. The methods share
 * CardModel.CurrentUnitId as the selected unit.
 */
using UnityEngine;
using System.Collections;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using System.Collections.Generic;
using Solleren.TSS.Infrastructure;
using Solleren.IteratorTasks;
using UnityEngine.UI;
using System;
using Solleren.TSS.Actors;

/// <summary>
/// [共通]デッキコントローラーベース
/// </summary>
public abstract class DeckControllerBase : EventDrivenBehavior
{
	/// <summary>
	/// デッキ画面ビュー
	/// </summary>
	[SerializeField]
	protected DeckView deckView;
	/// <summary>
	/// デッキユニット表示に関するビュー
	/// </summary>
	[SerializeField]
	protected DeckUnitView deckUnitView;

	/// <summary>
	/// カードモデルを取得する
	/// </summary>
	public CardModelBase CardModel{ get; set; }
	/// <summary>
	/// マップモデルを取得する
	/// </summary>
	public MapModelBase MapModel{ get; set; }
	/// <summary>
	/// 開始時のカードの状態
	/// </summary>
	public CardDetailViewStatus CardDetailViewStatus{ get; set; }
	/// <summary>
	/// 村デッキ画面かどうか
	/// </summary>
	public bool IsVillageDeckController{ get; protected set; }
	/// <summary>
	/// デッキタイプ
	/// </summary>
	protected DeckView.DeckType DeckType{get; set;}

	/// <summary>
	/// モデルを設定する
	/// </summary>
	protected abstract void SetModels();

	/// <summary>
	/// 指定されたカードに対してユニットが有効かどうかを判定します
	/// </summary>
	/// <returns>有効なユニットである場合はtrue、それ以外はfalse</returns>
	/// <param name="cardId">カードID</param>
	/// <param name="message">メッセージ</param>
	public abstract bool IsUnitValid(int cardId, out string message);

	private void Awake()
	{
        // Awake runs before Start, so the deck type is DUEL unless something sets it later.
        DeckType = DeckView.DeckType.DUEL;
	}

	private void Start()
    {
        GameModel.Current.SceneChanger.AdjustScreen();
        // This must run before the task below, because that task reads CardModel.Cards and a null
        // CardModel would throw here.
        SetModels();

        // StartScene is chained after the card load, so Initialize only ever sees a loaded card
        // list.
        GameModel.Current.StartTask(new Task(CardModel.Cards.LoadIfInvalid())
			.ContinueWith(() => StartScene()));
    }

	protected IEnumerator StartScene()
	{
        var isSynchronize = false;
        // One non-null entry whose ValidDate is at or before the current game time is enough to
        // force a sync, which is why the loop breaks; DateTime.Parse throws if a date string
        // cannot be parsed.
        foreach (var uds in GameModel.Current.User.UpDeckCostStatus)
        {
            if (uds == null) { continue; }
            if (GameModel.Current.Now >= DateTime.Parse(uds.ValidDate))
            {
                isSynchronize = true;
                break;
            }
        }
        // 制限日時が今より遅い場合のみ、再度サーバー情報と同期する
        if (isSynchronize)
        {
            // Initialize is deferred to the completion callback and the response is ignored, so
            // initialization waits for the sync to finish.
            GameModel.Current.Synchronize().OnComplete(res => Initialize());
        }
        else
        {
            Initialize();
        }
        // The single yield only makes this an iterator for the task; when syncing, Initialize may
        // not have run yet at this point.
        yield return null;
	}

    /// <summary>
    /// 初期化処理
    /// </summary>
    protected virtual void Initialize()
    {
    }

    /// <summary>
    /// [共通]カード一覧からのカードかどうかを判定します
    /// 素材限定と村限定のカードであった場合は使用不可のメッセージを返します
    /// ただし、アシストカードとして装備されている場合はアシスト中のメッセージを返します
    /// </summary>
    /// <returns>カード一覧からのカードである場合はtrue、それ以外はfalse</returns>
    /// <param name="cardId">カードID</param>
    /// <param name="message">カードIDがカード一覧からのカードだった場合に表示するメッセージ</param>
    public bool CheckCardType(int cardId, out string message)
    {
        // The message stays empty on the true path. The checks run in a fixed order and the first
        // match wins, so a card that is both material-only and village-only gets the material
        // message.
        message = string.Empty;
        var isMaterialExclusive = CardModel.Cards.IsMaterialExclusiveCard(cardId);
        if (isMaterialExclusive)
        {
            message = TermDefinition.Instance.NotDeckSetMessage;
            return false;
        }

        var isVillageExclusive = CardModel.Cards.IsVillageExclusiveCard(cardId);
        if (isVillageExclusive)
        {
            message = TermDefinition.Instance.NotDeckSetMessageForVillageSkillCard;
            return false;
        }

        var isAssist = GameModel.Current.Assist.IsAssistingOtherCard(CardModel, cardId);
        if (isAssist)
        {
            message = TermDefinition.Instance.DeckErrorMessageAssistCard;
            return false;
        }

        return true;
    }

    /// <summary>
    /// [村以外]ユニットが編集可能な状態かどうかを判定します
    /// 保存しているユニットが派遣中または生産中などで編集できない場合は
    /// 編集不可と判定します
    /// </summary>
    /// <returns>編集可能な状態である場合はtrue、それ以外はfalse</returns>
    /// <param name="message">編集不可だった際に表示するメッセージ</param>
    public bool CheckUnitCanEdit(out string message)
    {
        // A missing saved unit counts as editable; only an existing unit whose CanEdit is false
        // blocks editing.
        Unit unit = GetSavedUnitByCurrentUnitId();
        if (unit != null && !unit.CanEdit())
        {
            message = TermDefinition.Instance.CannotSetDeckDuetoDispatchOrProduction;
            return false;
        }

        message = string.Empty;
        return true;
    }

    /// <summary>
    /// [共通]カードのHPが残HP限界値を超えてるかどうかを判定します
    /// </summary>
    /// <returns>残HP限界値を超えていない場合はtrue、それ以外はfalse </returns>
    /// <param name="cardId">カードID</param>
    public bool CheckCardHp(int cardId)
    {
        var nowHp = CardModel.GetNowHp(cardId);
        var maxHp = CardModel.GetMaxHp(cardId);
        // The cast truncates the product, e.g. maxHp 333 with ratio 0.5 gives 166.5, so requiredHp
        // is 166, and a nowHp of 166 passes.
        var requiredHp = (int)(maxHp * GameModel.Current.User.RequiredHpRatioForDeck);

        return nowHp >= requiredHp; 
    }

    /// <summary>
    /// [共通]カードをタップした時に呼ばれる
    /// 対象のカード詳細画面を表示する
    /// </summary>
    /// <param name="cardId">カードID</param>
    protected void OnTapCardCallBack(int cardId)
    {
        // The detail screen receives the sell handler and ShowTutorial as callbacks, so a sale
        // there refreshes this deck.
        deckView.ShowCardDetailFromDeck(cardId, deckUnitView.GetEditingUnitOnDeck(), OnSellCardCallBack,
            ShowTutorial, this.CardDetailViewStatus);
    }

    /// <summary>
    /// [共通]カードが売却された際に呼ばれる
    /// 編集中のデッキを更新する
    /// </summary>
    public void OnSellCardCallBack()
    {
        foreach (var card in deckUnitView.deckStruct)
        {
            var cardObject = card.gameObject;
            // A slot whose card id no longer resolves in CardModel.Cards is treated as sold and
            // removed; slots without a game object are skipped.
            if (cardObject != null && CardModel.Cards.GetById(deckView.GetCardId(cardObject)) == null)
            {
                deckView.RemoveCard(card);
            }
        }

        // The list is refreshed once, after all removals.
        deckView.UpdateCardList();
    }

    /// <summary>
    /// [jeweler限定]対象デッキのコスト増幅量を取得する
    /// </summary>
    /// <returns>コストの増幅量</returns>
    public virtual int GetCostBonus()
    {
        return 0;
    }

    /// <summary>
    /// チュートリアルを表示する
    /// </summary>
    public virtual void ShowTutorial()
    {

    }

    /// <summary>
    /// チュートリアルを非表示
    /// </summary>
    public virtual void HideTutorial()
    {

    }

    /// <summary>
    /// ユニット名を取得する
    /// </summary>
    /// <returns>ユニット名</returns>
    public virtual string GetUnitLabelText()
    {
        return string.Empty;
    }

    /// <summary>
    /// 現在のユニットIDを元にユニットを取得する
    /// </summary>
    /// <returns>取得したユニット</returns>
    public Unit GetSavedUnitByCurrentUnitId()
    {
        return CardModel.Units.GetById(CardModel.CurrentUnitId);
    }

    /// <summary>
    /// 編集中のユニットのコストを取得する
    /// </summary>
    /// <returns>現在の編集ユニットのコスト</returns>
    public double GetTotalCost(Unit editingUnit)
    {
        int?[] unitAttackCardIdsOnDeck = null;
        // In village mode the cost also counts the attack cards of the village's other saved
        // units, so the figure is village-wide rather than per unit.
        if (IsVillageDeckController)
        {
            unitAttackCardIdsOnDeck = GetAllAttackCardIdsOnCurrentVillage(editingUnit.GetCardIds(CardCharacter.Role.ATTACK));
        }
        else
        {
            unitAttackCardIdsOnDeck = editingUnit.GetCardIds(CardCharacter.Role.ATTACK);
        }

        return CardModel.GetTotalCost(unitAttackCardIdsOnDeck);
    }

    /// <summary>
    /// 編集中のユニットの兵力を取得する
    /// </summary>
    /// <returns>現在の編集ユニットの兵力</returns>
    public int GetTotalTroopCount(Unit editingUnit)
    {
        // The troop count follows the same rule as GetTotalCost: village-wide in village mode,
        // otherwise only the edited unit.
        int?[] unitAttackCardIdsOnDeck = null;
        if (IsVillageDeckController)
        {
            unitAttackCardIdsOnDeck = GetAllAttackCardIdsOnCurrentVillage(editingUnit.GetCardIds(CardCharacter.Role.ATTACK));
        }
        else
        {
            unitAttackCardIdsOnDeck = editingUnit.GetCardIds(CardCharacter.Role.ATTACK);
        }

        return CardModel.GetTotalTroopCount(unitAttackCardIdsOnDeck);
    }

    /// <summary>
    /// 現在のユニットのデッキの位置
    /// </summary>
    /// <remarks>
    /// 現在のユニットがリストに無い場合は現在のユニットIDをリセットして-1を返す
    /// </remarks>
    /// <value>現在のユニットのデッキの位置</value>
    public int CurrentDeckIndex
    {
        get
        {
            // Outside village mode CurrentVillage is null, so this getter is only usable on
            // village screens.
            var savedUnits = GetSavedUnitsOnCurrentVillage();

            // 指定ユニットがない場合はデッキインデックスを-1にする
            var index = savedUnits.FindIndex(x => x.UnitId == CardModel.CurrentUnitId);
            // Reading this property has a side effect: when the current unit is not among the
            // village's saved units, CardModel's current unit id is reset.
            if (index == -1)
            {
                CardModel.ResetCurrentUnitId();
                index = -1;
            }

            return index;
        }
    }

    /// <summary>
    /// 現在の村情報を取得する
    /// </summary>
    /// <value>現在の村情報</value>
    public IVillage CurrentVillage
    {
        get
        {
            if (IsVillageDeckController)
            {
                return MapModel.Village.CurrentVillage;
            }

            // Non-village screens have no current village.
            return null;
        }
    }

    /// <summary>
    /// 現在の村に保存しているユニット+編集中のユニットに含まれている出撃カードの全出撃カードID配列を取得する
    /// </summary>
    /// <returns>現在の村に保存しているユニット+編集中のユニットに含まれている出撃カードの全出撃カードID配列</returns>
    /// <param name="unitAttackCardIdsOnDeck">編集中のユニットに含まれている出撃カードの出撃カードID配列</param>
    public int?[] GetAllAttackCardIdsOnCurrentVillage(int?[] unitAttackCardIdsOnDeck)
    {
        // Empty slots are dropped. For example, if the edited unit has [1, null, 2] and another
        // saved unit has [2, 3], the result is [1, 2, 3].
        var attackCardIds = new List<int?>();

        foreach (var id in unitAttackCardIdsOnDeck)
        {
            if (id.HasValue)
            {
                attackCardIds.Add(id.Value);
            }
        }

        // 現在のユニットではないもの
        foreach (var unit in GetSavedUnitsOnCurrentVillage())
        {
            // The saved copy of the unit being edited is skipped, so its pre-edit cards are not
            // counted alongside the edited ones.
            if (unit.UnitId == CardModel.CurrentUnitId)
            {
                continue;
            }

            foreach (var id in unit.GetCardIds(CardCharacter.Role.ATTACK))
            {
                // Only cards from other units are deduplicated; ids from the edited unit are added
                // as they are.
                if (id.HasValue && !attackCardIds.Contains(id.Value))
                {
                    attackCardIds.Add(id.Value);
                }
            }
        }

		return attackCardIds.ToArray();
    }

    /// <summary>
    /// 現在の村に保存しているユニットを取得する
    /// </summary>
    /// <returns>現在の村に保存しているユニット</returns>
    public List<Unit> GetSavedUnitsOnCurrentVillage()
    {
        // This throws when CurrentVillage is null, which means outside village mode.
        return CardModel.Units.GetByVillageId(CurrentVillage.VillageId);
    }

    /// <summary>
    /// 編集したデータを保存する
    /// </summary>
    /// <param name="editingUnit">編集中のユニットデータ</param>
    /// <param name="onSuccess">保存成功時のコールバック</param>
    protected bool ValidateAndSaveUnitOnCurrentVillage(Unit editingUnit, Action onSuccess)
    {
        // No save happens when there is no saved unit, when it cannot be edited, or when nothing
        // changed. In those cases onSuccess runs at once and the method returns true, so edits to
        // a non-editable unit are dropped.
        Unit unit = GetSavedUnitByCurrentUnitId();
        // 作戦中状態でなければ、編集前と編集後を比較して編集されていなければ更新処理を行わない
        if (unit != null && unit.CanEdit() && !unit.Equals(editingUnit))
        {
            var isConfirmed = ValidateUnitOnCurrentVillage(editingUnit.GetCardIds(CardCharacter.Role.ATTACK));

            if (isConfirmed)
            {
                // onSuccess is passed to UpdateUnit rather than called here, so it runs only when
                // the update completes. On a failed validation it never runs and false is
                // returned.
                CardModel.UpdateUnit(MapModel.Village.CurrentVillageId, editingUnit, onSuccess);
            }

            return isConfirmed;
        }

        if (onSuccess != null)
        {
            onSuccess();
        }

        return true;
    }

    /// <summary>
    /// 編集したデータを保存して、表示するインデックスを変更する
    /// </summary>
    /// <param name="editingUnit">編集中のユニットデータ</param>
    /// <param name="onSuccess">保存成功時のコールバック</param>
    protected void ChangeUnitIndexOnCurrentVillage(Unit editingUnit, Action onSuccess)
    {
        // The action moves the selection to the next saved unit and wraps around. For example,
        // with 3 units, index 2 goes to 0 and index 0 goes to 1.
        Action action = () => {
            // デッキユニットを切り替える
            var savedUnits = GetSavedUnitsOnCurrentVillage();

            // 指定ユニットが見つからないことはないので、引数検証で-1になるケースは考えなくていい
            var index = savedUnits.FindIndex(x => x.UnitId == CardModel.CurrentUnitId);
            // An index of -1 would also lead to 0.
            var nextIndex = savedUnits.Count - 1 <= index ? 0 : index + 1;

            var nextUnitId = savedUnits[nextIndex].UnitId;
            CardModel.CurrentUnitId = nextUnitId;

            if (onSuccess != null)
            {
                onSuccess();
            }
        };

        Unit unit = GetSavedUnitByCurrentUnitId();

        // 作戦中状態でなければ、編集前と編集後を比較して編集されていなければ更新処理を行わない
        if (unit != null && unit.CanEdit() && !unit.Equals(editingUnit))
        {
            if (ValidateUnitOnCurrentVillage(editingUnit.GetCardIds(CardCharacter.Role.ATTACK)))
            {
                // Switching waits for the update callback. If validation fails, the action never
                // runs and the current unit stays selected.
                CardModel.UpdateUnit(MapModel.Village.CurrentVillageId, editingUnit, action);
            }
        }
        else
        {
            // An unchanged or non-editable unit switches at once, without saving.
            action();
        }
    }

    /// <summary>
    /// 村に保存しているユニット+編集中のユニットのコストと兵力が村の限界値を超えていないかどうかを判定する
    /// </summary>
    /// <returns>村の限界値を超えていない場合はtrue、それ以外はfalse</returns>
    /// <param name="unitAttackCardIdsOnDeck">編集中のユニットに含まれている出撃カードの出撃カードID配列</param>
    private bool ValidateUnitOnCurrentVillage(int?[] unitAttackCardIdsOnDeck)
    {
        var isValid = false;
        // Both totals use the merged village-wide card list, and the current village's
        // ValidateCost decides whether the combined cost and troop count fit its limit.
        var totalCost = CardModel.GetTotalCost(GetAllAttackCardIdsOnCurrentVillage(unitAttackCardIdsOnDeck));
        var totalTroopCount = CardModel.GetTotalTroopCount(GetAllAttackCardIdsOnCurrentVillage(unitAttackCardIdsOnDeck));
        isValid = CurrentVillage.ValidateCost(totalCost, totalTroopCount);

        if (!isValid)
        {
            // The error dialog is shown here, so callers only need to act on the returned false.
            GameModel.Current.ShowOkDialog(TermDefinition.Instance.CardOverCostAndTroopMessage);
        }

        return isValid;
    }
}
