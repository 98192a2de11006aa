/*
 * Runs the village deck-editing screen on top of the card and world-map models. SetModels binds
 * those models, then Initialize resets the current role and selected unit, starts the deck view
 * with a fixed sort setup, wires the unit and card-deck views, and reports the scene ready.
 * Deck-index and role changes raised by the views go to base-class methods that validate and save
 * the unit for the current village.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System;
using System.Collections.Generic;
using UnityEngine;

public class DeckController : DeckControllerBase, IDeckViewEvent
{
    [SerializeField]
    public CardDeckView cardDeckView;
    
    protected override void SetModels()
    {
        CardModel = GameModel.Current.Card;
        MapModel = GameModel.Current.WorldMap;
        CardDetailViewStatus = new CardDetailViewStatus(Solleren.TSS.Models.Card.CardDetailType.Deck);
    }

    protected override void Initialize()
    {
        base.Initialize();

        // Updates the units' move types from the battle queue before any view is started with
        // these units.
        CardModel.Units.UpdateMoveType(CardModel.BattleQueue);

        // 呼出し元が陣営からではないならば常にatkにする
        if (!CardModel.ComesFromSortiePanel)
        {
            CardModel.CurrentRole = CardCharacter.Role.ATTACK;
        }

        // カードデータがアクセスできないunit情報が選択状態にある場合、リセットする
        List<Unit> units = CardModel.Units.GetByVillageId(MapModel.Village.CurrentVillageId);
        // If the current village has no units, or none has the selected unit id, Find returns null
        // and the selection is reset.
        if (units.Find(x => x.UnitId == CardModel.CurrentUnitId) == null)
        {
            CardModel.ResetCurrentUnitId();
        }

        IsVillageDeckController = true;
        // The sort setup is assigned before BeginDeckView, so the view already holds it when it
        // starts.
        deckView.SortConf = CreateDeckSortConfig();
        deckView.BeginDeckView(DeckView.DeckType.DECK, CardModel, MapModel, OnTapCardCallBack);
        // The map callback truncates the point's coordinates to int, so X = 3.7 becomes column 3.
        deckUnitView.Initialize(this, this, deckView, CardModel.CurrentRole, true, true, (p) => WorldMapController.ShowMap((int)p.X, (int)p.Y));
        cardDeckView.Initialize(this, deckUnitView);

        // チュートリアルならば説明を先に表示する
        if (GameModel.Current.User.IsTutorial)
        {            
            ShowTutorial();
        }

        // Readiness is signalled only after every view, and the tutorial if any, has been set up.
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    public override bool IsUnitValid(int cardId, out string message)
    {
        // The && stops early: if the card-type check fails, the edit check is skipped and its
        // message is kept; otherwise message holds the edit check's result.
        return CheckCardType(cardId, out message) && CheckUnitCanEdit(out message);
    }

    public override int GetCostBonus()
    {
        return GameModel.Current.User.GetUpDeckCost();
    }

    public override void ShowTutorial()
    {
        cardDeckView.ShowTutorial();
    }

    public override void HideTutorial()
    {
        cardDeckView.HideTutorial();
    }

    public override string GetUnitLabelText()
    {
        // CurrentDeckIndex counts from zero, so index 0 gives the unit term followed by "1".
        return TermDefinition.Instance.Unit + (CurrentDeckIndex + 1);
    }

    private SortConfig CreateDeckSortConfig()
    {
        // Entries are kept in the order listed, and only Type 4 sorts descending.
        return new SortConfig
        {
            ProfKey = "SortDeck",
            OrderList = new OrderSetting[]
            {
                new OrderSetting{ Type = 1  },
                new OrderSetting{ Type = 13 },
                new OrderSetting{ Type = 21 },
                new OrderSetting{ Type = 4,  Descending = true },
                new OrderSetting{ Type = 0  },
                new OrderSetting{ Type = 2  },
                new OrderSetting{ Type = 3  },
                new OrderSetting{ Type = 5  },
                new OrderSetting{ Type = 6  },
                new OrderSetting{ Type = 14 },
                new OrderSetting{ Type = 7  },
                new OrderSetting{ Type = 8  },
                new OrderSetting{ Type = 9  },
                new OrderSetting{ Type = 10 },
                new OrderSetting{ Type = 18 },
                new OrderSetting{ Type = 19 },
                new OrderSetting{ Type = 22 }
            }
        };
    }

    public void OnChangeDeckIndex(Unit editingUnit, Action onSuccess)
    {
        ChangeUnitIndexOnCurrentVillage(editingUnit, onSuccess);
    }

    public void OnChangeCardRole(Unit editingUnit, CardCharacter.Role nextCardRoleToShow)
    {
        // The role is changed and the deck redrawn only in the success callback, so a failed save
        // leaves the shown role as it was.
        Action onSuccess = () =>
            {
                CardModel.CurrentRole = nextCardRoleToShow;
                deckUnitView.RefreshDeck(editingUnit, nextCardRoleToShow, false);
            };
        OnValidateAndSaveUnit(editingUnit, onSuccess);
    }

    public bool OnValidateAndSaveUnit(Unit editingUnit, Action onSuccess)
    {
        return ValidateAndSaveUnitOnCurrentVillage(editingUnit, onSuccess);
    }
}
