/*
 * Controls the tower deck editing screen. SetModels points the base class at the tower card model
 * with no map model. Initialize selects unit 1, sets up the deck view with a tower-specific sort
 * order, wires the unit views to this controller and then reports the scene ready. Card validation
 * and saving use the base class helpers. The tutorial, label, deck index and card role hooks do
 * nothing on this screen.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Card;
using Solleren.TSS.RPC;
using System;
using UnityEngine;

public class TowerDeckController : DeckControllerBase, IDeckViewEvent
{
    [SerializeField] public TowerCardDeckView cardDeckView;

    #region GetRequireInformation

    /// <summary>Modelを登録する</summary>
    protected override void SetModels()
    {
        // MapModel stays null, and that null is what Initialize passes to BeginDeckView.
        CardModel = GameModel.Current.TowerCard;
        MapModel = null;
        CardDetailViewStatus = new CardDetailViewStatus(CardDetailType.TowerDeck);
    }

    #endregion

    /// <summary>画面の初期化を行う</summary>
    protected override void Initialize()
    {
        base.Initialize();
        
        // Initialize always selects unit 1 for this screen.
        CardModel.CurrentUnitId = 1;

        IsVillageDeckController = false;

        deckView.SortConf = this.CreateTowerDeckSortConfig();
        deckView.BeginDeckView(DeckView.DeckType.TOWER_DECK, CardModel, MapModel, OnTapCardCallBack);
        deckUnitView.Initialize(this, this, deckView, false,true);

        cardDeckView.Initialize(this, deckUnitView);
        
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    #region validator

    /// <summary>引数に渡したカードIDが、編成に含められるかチェックする</summary>
    public override bool IsUnitValid(int cardId, out string message)
    {
        // The && short-circuits: when the card type check fails, message keeps its text and
        // CheckUnitCanEdit is not called.
        return CheckCardType(cardId, out message) && CheckUnitCanEdit(out message);
    }

    #endregion

    /// <summary>Tutorialを表示する</summary>
    public override void ShowTutorial() { }

    /// <summary>Tutorialを非表示にする</summary>
    public override void HideTutorial() { }

    /// <summary>部隊Noなどのラベル表示内容を取得する</summary>
    public override string GetUnitLabelText() { return string.Empty; }

    public void OnChangeDeckIndex(Solleren.TSS.RPC.Unit editingUnit, Action onSuccess)
    {
    }

    public void OnChangeCardRole(Solleren.TSS.RPC.Unit editingUnit, CardCharacter.Role nextCardRole)
    {
    }

    public bool OnValidateAndSaveUnit(Solleren.TSS.RPC.Unit editingUnit, Action onSuccess)
    {
      
        // 現在のUnitIndexに紐づくデータを取得
        var unit = GetSavedUnitByCurrentUnitId();
        
        // 編成できる部隊で、編集している内容と保存されている内容が異なる場合に保存を実行する
        bool isDataUpdate = unit != null && unit.CanEdit() && !unit.Equals(editingUnit);

        if (isDataUpdate)
        {
            // 保存
            CardModel.UpdateUnit(editingUnit.VillageId, editingUnit,  onSuccess);
            // When saving, onSuccess is handed to UpdateUnit rather than called here, and true is
            // returned as soon as the update starts.
            return true;
        }

        // With nothing to save, whether the unit is missing, not editable or unchanged, onSuccess
        // runs at once; every path returns true.
        if (onSuccess != null)
        {
            onSuccess();
        }

        return true;
    }
    private SortConfig CreateTowerDeckSortConfig()
    {
        var sortConf = new SortConfig();
        sortConf.ProfKey = "SortDeck";

        // Fifteen sort keys in a fixed order; only LEVEL is descending, and the rest keep the
        // default direction.
        sortConf.OrderList = new OrderSetting[15];
        sortConf.OrderList[0] = new OrderSetting {Type = OrderSetting.ElemType.NAME };
        sortConf.OrderList[1] = new OrderSetting { Type = OrderSetting.ElemType.WEAPON_TYPE };
        sortConf.OrderList[2] = new OrderSetting { Type = OrderSetting.ElemType.LEVEL , Descending = true};
        sortConf.OrderList[3] = new OrderSetting { Type = OrderSetting.ElemType.ID };
        sortConf.OrderList[4] = new OrderSetting { Type = OrderSetting.ElemType.RANK };
        sortConf.OrderList[5] = new OrderSetting { Type = OrderSetting.ElemType.THEME };
        sortConf.OrderList[6] = new OrderSetting { Type = OrderSetting.ElemType.SKILL };
        sortConf.OrderList[7] = new OrderSetting { Type = OrderSetting.ElemType.ACQUISITION_DATE };
        sortConf.OrderList[8] = new OrderSetting { Type = OrderSetting.ElemType.PICKUP_DAY };
        sortConf.OrderList[9] = new OrderSetting { Type = OrderSetting.ElemType.RECOMMENDED_LEVEL};
        sortConf.OrderList[10] = new OrderSetting { Type = OrderSetting.ElemType.CARD_LEVEL };
        sortConf.OrderList[11] = new OrderSetting { Type = OrderSetting.ElemType.ELEMENTAL };
        sortConf.OrderList[12] = new OrderSetting { Type = OrderSetting.ElemType.CHARACTERISTICS };
        sortConf.OrderList[13] = new OrderSetting { Type = OrderSetting.ElemType.GOD };
        sortConf.OrderList[14] = new OrderSetting { Type = OrderSetting.ElemType.DISTRIBUTION };
        // The entries are set after the array was stored, so their names are filled here (the sort dialog shows them).
        CardOrder.FillSettingName(sortConf.OrderList);

        return sortConf;
    }
}
