/*
 * Deck controller for war and strife battles. It points the shared deck machinery at the war card
 * and map models, wires the deck list, unit view and war card bar to itself, and answers unit edit
 * events with war rules. Initialize refreshes move types and resets the current unit when it is
 * not in the current village. It stops with a restart error when no war map can be opened; only
 * past that check does it tell the scene changer the scene is ready.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System;
using UnityEngine;

public class WarDeckController : DeckControllerBase, IDeckViewEvent
{
	[SerializeField] public WarCardDeckView warCardDeckView;

	protected override void SetModels()
	{
		this.CardModel = GameModel.Current.War.Card;
		this.MapModel = GameModel.Current.War.MapModel;
		// Selects the war form of the card detail display.
		this.CardDetailViewStatus = new CardDetailViewStatus(Solleren.TSS.Models.Card.CardDetailType.War);
    }

	protected override void Initialize()
	{
		base.Initialize();
		
		// Move types are refreshed from the battle queue before units are read, so later move-type
		// checks see current states.
		this.CardModel.Units.UpdateMoveType(this.CardModel.BattleQueue);
		var units = this.CardModel.Units.GetByVillageId(this.MapModel.Village.CurrentVillageId);
		// If no unit of the current village has the stored current unit id, the id is reset.
		if (units.Find( x => {return x.UnitId == CardModel.CurrentUnitId; }) == null)
		{
			CardModel.ResetCurrentUnitId();
		}

		// Strife battles check the strife flag; other wars check the war flag.
		if (!(GameModel.Current.War.IsStrife ? GameModel.Current.Strife.OpenableWarMap : GameModel.Current.War.OpenableWarMap))
		{
			//攻略中の拠点が見つからない
			var ex = new Solleren.TSS.Models.Tasks.RpcoderException("RESTART", string.Empty, null);
			GameModel.Current.HandleRpcoderException(ex);
			// Returning here skips the view setup and the ready notification below.
			return;
		}

		this.IsVillageDeckController = true;
		this.deckView.SortConf = this.CreateWarDeckSortConfig();
		this.deckView.BeginDeckView(DeckView.DeckType.WARDECK, this.CardModel, this.MapModel, this.OnTapCardCallBack);

		this.deckUnitView.Initialize(this, this, this.deckView, this.CardModel.CurrentRole, 
			true, true, TermDefinition.Instance.DragHereToSetWarCards, TermDefinition.Instance.DragHereToSupportCard, (Solleren.TSS.Models.Point p) =>
        {
			WarMapController.ShowMap(p, GameModel.Current.War.IsStrife);
		});

		this.warCardDeckView.Initialize(this, this.deckUnitView);

		// Called last, after every view is initialized.
		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
	}

	/// <summary>
	/// ユニットが編集可能かどうか
	/// </summary>
	public override bool IsUnitValid(int cardId, out string message)
	{
		// The && short-circuits: when the card type check fails, the unit check does not run and
		// the card type message is the one returned.
		return this.CheckCardType(cardId, out message) && this.CheckUnitCanEdit(out message);
	}

	public override string GetUnitLabelText()
	{
		// The index is zero-based, so index 0 is shown with the number 1.
		return TermDefinition.Instance.Unit + (this.CurrentDeckIndex + 1);
	}

	private SortConfig CreateWarDeckSortConfig()
	{
		SortConfig conf = new SortConfig()
		{
			ProfKey = "SortWarDeck",
			OrderList = new []
			{
				new OrderSetting() {Type = 6},		// 射程
                new OrderSetting() {Type = 14},		// カードの出撃/戦闘状況
                new OrderSetting() {Type = 7},		// 属性相性優勢順
				new OrderSetting() {Type = 8},		// 属性（攻撃）
				new OrderSetting {Type = 3 }		// コスト
			}
		};
		return conf;
	}

	#region IDeckViewEvent contents
	
	/// <summary>
	///  カードIndex変更完了
	/// </summary>
	public void OnChangeDeckIndex(Unit editingUnit, Action onSuccess)
	{
		this.ChangeUnitIndexOnCurrentVillage(editingUnit, onSuccess);
	}

	/// <summary>
	///  配置カード変更完了
	/// </summary>
	public void OnChangeCardRole(Unit editingUnit, CardCharacter.Role nextCardRole)
	{
		// ユニットチェック
		Action preSave = () =>
		{
			// The role change and redraw happen only inside the success callback, after the unit
			// passes validation and saving.
			this.CardModel.CurrentRole = nextCardRole;
			this.deckUnitView.RefreshDeck(editingUnit, nextCardRole, false);
		};
		this.OnValidateAndSaveUnit(editingUnit, preSave);
	}

	/// <summary>
	/// ユニット変更総括
	/// </summary>
	public bool OnValidateAndSaveUnit(Unit editingUnit, Action onSuccess)
	{
		return this.ValidateAndSaveUnitOnCurrentVillage(editingUnit, onSuccess);
	}
	#endregion
}
