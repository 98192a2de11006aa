/*
 * Configures deck editing for dungeon units: it binds the dungeon card model with no map model,
 * builds the deck and unit views with a dungeon-specific sort order, and saves an edited unit
 * through the card model only when it differs from the saved one.
 */
using System;

using UnityEngine;

using Solleren.TSS.Communicator;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.ViewModels;
using Solleren.TSS.RPC;

public class DungeonDeckController : DeckControllerBase, IDeckViewEvent {

    [SerializeField] public DungeonCardDeckView cardDeckView;

    protected override void SetModels ()
    {
        this.CardModel = GameModel.Current.Dungeon.Card;
        this.MapModel = null;
        this.CardDetailViewStatus = new CardDetailViewStatus (Solleren.TSS.Models.Card.CardDetailType.Dungeon);
    }

	protected override void Initialize ()
	{
		base.Initialize ();

        // Move types are refreshed from the dungeon queues before any view is built from the card
        // model.
        this.CardModel.Units.UpdateMoveType(GameModel.Current.Dungeon.Queues);

        // A role chosen on the sortie panel is kept; any other entry starts on the attack role.
        if (!CardModel.ComesFromSortiePanel)
        {
            this.CardModel.CurrentRole = CardCharacter.Role.ATTACK;
        }

        this.CardModel.CurrentUnitId = GameModel.Current.Dungeon.CurrentUnit.UnitId;
		this.IsVillageDeckController = false;
		this.deckView.SortConf = this.CreateDeckSortConfig ();
		this.deckView.BeginDeckView (DeckView.DeckType.DUNGEON, this.CardModel, this.MapModel, this.OnTapCardCallBack);
		// Tapping a point opens the world map there, with both coordinates cast to int.
		this.deckUnitView.Initialize(this, this, deckView, this.CardModel.CurrentRole, true, true, (Point p) => {
            WorldMapController.ShowMap((int)p.X, (int)p.Y);
        });

        this.deckUnitView.EnableDeckSwitchButton(false);
        this.cardDeckView.Initialize(this.deckUnitView);

		// The scene is reported ready only after every view has been initialised.
		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady ();
	}

    public override bool IsUnitValid(int cardId, out string message) {
        // Short-circuit: a failing card-type check keeps its own message; otherwise message is
        // whatever CheckUnitCanEdit wrote.
        return (this.CheckCardType(cardId, out message) && this.CheckUnitCanEdit(out message));
    }

    public override int GetCostBonus()
    {
        return GameModel.Current.User.GetUpDeckCost();
    }

    public override void ShowTutorial()
    {
        //do nothing.
    }

    public override void HideTutorial()
    {
        //do nothing.
    }

    public override string GetUnitLabelText()
    {
        // One-based: CurrentUnitIndex 0 gives the unit term followed by 1.
        return TermDefinition.Instance.Unit + (GameModel.Current.Dungeon.CurrentUnitIndex + 1);
    }

    /// <summary>
    /// Stored under the key SortDeck; level is the only descending entry, every other entry is
    /// ascending.
    /// </summary>
    private SortConfig CreateDeckSortConfig()
    {
        SortConfig config = new SortConfig();
        config.ProfKey = "SortDeck";
        config.OrderList = new OrderSetting[] {
                new OrderSetting{ Type = global::Sort.SortType.DECK,                Descending = false},
                new OrderSetting{ Type = global::Sort.SortType.CARD_ATTRIBUTE,      Descending = false},
                new OrderSetting{ Type = global::Sort.SortType.LEVEL,               Descending = true},
                new OrderSetting{ Type = global::Sort.SortType.RARITY,              Descending = false},
                new OrderSetting{ Type = global::Sort.SortType.COMBAT,              Descending = false},
                new OrderSetting{ Type = global::Sort.SortType.ATTACK_FIGHTTING,    Descending = false},
                new OrderSetting{ Type = global::Sort.SortType.DEFENCE_FIGHTING,    Descending = false},
                new OrderSetting{ Type = global::Sort.SortType.CARD_KIND,           Descending = false},
                new OrderSetting{ Type = global::Sort.SortType.HP,                  Descending = false},
                new OrderSetting{ Type = global::Sort.SortType.ATTACK,              Descending = false},
                new OrderSetting{ Type = global::Sort.SortType.DEFENCE,             Descending = false},
                new OrderSetting{ Type = global::Sort.SortType.QUICKNESS,           Descending = false},
                new OrderSetting{ Type = global::Sort.SortType.TECHNIC,             Descending = false},
                new OrderSetting{ Type = global::Sort.SortType.DEVELOPMENT_DEGREE,  Descending = false},
                new OrderSetting{ Type = global::Sort.SortType.ACQUISITION,         Descending = false},
        };
        return config;
    }

    public void OnChangeDeckIndex(Unit editingUnit, Action onSuccess) { }

    public void OnChangeCardRole(Unit editingUnit, CardCharacter.Role nextCardRoleToShow) { }

    /// <summary>
    /// When a saved unit with the current id exists, can be edited and differs from editingUnit,
    /// CardModel.UpdateUnit receives onSuccess; otherwise onSuccess runs at once. True is returned
    /// on both paths.
    /// </summary>
    public bool OnValidateAndSaveUnit(Unit editingUnit, Action onSuccess) {

        Unit savedUnit = this.GetSavedUnitByCurrentUnitId();
        if (savedUnit != null && savedUnit.CanEdit() && !savedUnit.Equals(editingUnit)) {
            bool apiRequested = true;
            if( apiRequested ){
                this.CardModel.UpdateUnit(editingUnit.VillageId, editingUnit, onSuccess);
            }
            return apiRequested;
        }
        else {
            if (onSuccess != null) {
                onSuccess();    
            }
            return true;
        }
    }

}
