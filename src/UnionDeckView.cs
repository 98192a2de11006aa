/*
 * Runs the card union screen: the player drags one base card and one or more material cards onto
 * two slots, and the screen checks each drop, shows the cost and hints, then sends the union
 * request and shows the result. Begin must run first; until then Update does nothing. After that,
 * Update polls DeckView every frame for drops and sends them to SetCardInDeck, which either
 * accepts a card or shows a warning. The base slot, the front material slot and materialStack (the
 * materials queued behind the front one) are the shared state that almost every method reads. The
 * union type field picks between level-up style unions and skill-add unions, and it changes which
 * checks, costs and execution paths apply.
 */
using System.Linq;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.ViewModels;
using EZGUI;
using Solleren.TSS.Collections;
using Solleren.Extensions;


public class UnionDeckView : MonoBehaviour {
	
	/// <summary>
	/// Horizontal step between stacked material cards. AdjustMaterialCardPosition uses its own
	/// literal 5f instead of this constant.
	/// </summary>
	private const float materialStackOffsetX = 5f;
	/// <summary>
	/// Multiplier that turns each stacked card's X offset into a Z offset.
	/// AdjustMaterialCardPosition uses it so cards further back in the stack sit at a different
	/// depth.
	/// </summary>
	private const float materialStackOffsetZ = 0.2f;
	/// <summary>
	/// Used as the denominator of the material counter text and as the default for
	/// materialStackSize.
	/// </summary>
	private const int MaxMaterialCards = 10;
	
	private enum UNION_TYPE {
		UNION_NORMAL, // カード強化
		UNION_ADD, // スキル追加
	}
	
	[SerializeField] private EZGUI.UIButton historyButton;
	[SerializeField] private EZGUI.UIButton lotButton;
	[SerializeField] private EZGUI.UIButton deckButton;
	[SerializeField] private EZGUI.UIButton exitButton;
	[SerializeField] private EZGUI.UIButton unionButton;
	[SerializeField] private EZGUI.UIButton sortButton;
	[SerializeField] private EZGUI.UIButton filterButton;
	[SerializeField] private EZGUI.UIButton lvUpDeckButton;
	[SerializeField] private EZGUI.UIButton addSkillDeckButton;
	
	[SerializeField] public UIPanelManager uiPanelManager;
	[SerializeField] private GameObject deckViewGameObject;
	[SerializeField] private GameObject skillSelectDailogGameObject;
	[SerializeField] private GameObject paymentDailogGameObject;
	[SerializeField] private SkillUnionCPSelectPanel cpSelectPanel;
	[SerializeField] private GameObject unionAnimationPanel;
	[SerializeField] private GameObject unionWarningObject;
	[SerializeField] private GameObject levelUpDeck;
	[SerializeField] private GameObject addSkillDeck;
	[SerializeField] private SpriteText titleUnion;
	[SerializeField] private SpriteText ConsumptionCPNum;
	[SerializeField] private SpriteText PossessionCPNum;
	[SerializeField] private SpriteText ConsumptionCPLabel;
	[SerializeField] private SpriteText PossessionCPLabel;
	[SerializeField] private SpriteText levelUpDeckText;
	[SerializeField] private SpriteText addSkillDeckText;
	[SerializeField] private SpriteText baseCardText;
	[SerializeField] private SpriteText materialCardNumText;
	
	[SerializeField] private GameObject unionResultWindowGameObject;
	[SerializeField] private GameObject unionWindowGameObject;
	
	[SerializeField] private GameObject selectLimitBreakSkillPanel;
	[SerializeField] private EnchantSkillSelectionPanelController enchantSkillSelectionPanel;

	[SerializeField] private UnionNavigationPopupBalloon navigationBalloon;
	[SerializeField] private GameObject popupBalloon;
	[SerializeField] private GameObject limitBreakLabel;
	[SerializeField] private GameObject skillLimitBreakLabel;
	[SerializeField] private GameObject skillEnchantLabel;
	[SerializeField] private GameObject arousalLabel;
	
	[SerializeField] private CardArousalEffectView arousalEffectView;

	/// <summary>
	/// Material limit checked in SetCardInDeck and passed to the recommendation builder. It is
	/// serialized, so the inspector value can replace the default of MaxMaterialCards.
	/// </summary>
	[SerializeField] private int materialStackSize = MaxMaterialCards;
	
	private DeckView _deckView;
	private UIBistateInteractivePanel uiSkillSelectDialogPanel;
	private UIBistateInteractivePanel uiPaymentDialogPanel;

	private bool _initialized;
	/// <summary>
	/// Recomputed every frame in Update from the base slot. OnPressUnion needs it to be true, in
	/// addition to isCardSet, before a union can start.
	/// </summary>
	private bool isBaseCardSet;
	/// <summary>
	/// Snapshot of the base card taken before a union request. The result window and the
	/// enchant-growth messages compare it with the card that comes back from the server.
	/// </summary>
	private CardCharacter beforeCard;
	private CardModelBase cardModel;
	/// <summary>
	/// World position of the base slot. It is also where the navigation balloon points when no base
	/// card is set.
	/// </summary>
	private Vector3 deckPosBase = new Vector3( -110, -108, -20 );
	/// <summary>
	/// World position of the front material slot. Stacked materials are offset from here, and drops
	/// are tested 30 units to its right.
	/// </summary>
	private Vector3 deckPosMaterial = new Vector3( -28, -108, -20 );
	/// <summary>
	/// The base slot array holds exactly one entry. GetBaseCard always reads index 0.
	/// </summary>
	private DeckView.DeckStruct[] deckStructBase = new DeckView.DeckStruct[1];
	/// <summary>
	/// The material slot array also holds exactly one entry, the front material. Further materials
	/// for a normal union live in materialStack, not in this array.
	/// </summary>
	private DeckView.DeckStruct[] deckStructMaterial = new DeckView.DeckStruct[1];
	/// <summary>
	/// Display names of the materials, with rarity colour tags. OnPressUnion fills this list at the
	/// moment the union starts, so the confirmation and result dialogs can still list the cards
	/// after they are consumed.
	/// </summary>
	private List<string> materialCardsName = new List<string>();
	/// <summary>
	/// Masters of the materials, captured together with materialCardsName. The result window
	/// receives this list.
	/// </summary>
	private List<CardCharacterMaster> materialCardMasterLists = new List<CardCharacterMaster>();
	/// <summary>
	/// Materials hidden behind the front slot during a normal union. A new drop pushes the previous
	/// front card here, and removing the front card pops the next one back into the slot.
	/// </summary>
	private RemovableStack<GameObject> materialStack = new RemovableStack<GameObject>();
	/// <summary>
	/// Colour markup used to return text to the normal colour after a highlighted part.
	/// </summary>
	private string normalFontColor = "[#24162A]";
	/// <summary>
	/// Colour markup for highlighted text, such as rare card names and shortfall messages.
	/// </summary>
	private string rareCardFontColor = "[#FF3C3C]";
	/// <summary>
	/// Selects between the level-up deck and the skill-add deck. The mismatch checks, the cost
	/// formula and StartUnion all branch on it.
	/// </summary>
	private UNION_TYPE _currentUnionType;
	
	/// <summary>
	/// Builds one slot structure per array entry, with its position index and target position. It
	/// then caches the DeckView and the two dialog panels and dismisses any open panel. Begin calls
	/// this before anything reads the slots.
	/// </summary>
	void Initialize() {
		for( int i = 0; i < deckStructBase.Length; ++i ) {
			deckStructBase[i] = new DeckView.DeckStruct();
			deckStructBase[i].posIndex = i;
			deckStructBase[i].targetPos = deckPosBase;
		}
		for( int i = 0; i < deckStructMaterial.Length; ++i ) {
			deckStructMaterial[i] = new DeckView.DeckStruct();
			deckStructMaterial[i].posIndex = i;
			deckStructMaterial[i].targetPos = deckPosMaterial;
		}
		_deckView = deckViewGameObject.GetComponent<DeckView>() as DeckView;
		uiSkillSelectDialogPanel = skillSelectDailogGameObject.GetComponent<EZGUI.UIBistateInteractivePanel>();
		uiPaymentDialogPanel = paymentDailogGameObject.GetComponent<EZGUI.UIBistateInteractivePanel>();
		uiPanelManager.Dismiss();
	}
	
	/// <summary>
	/// Entry point called with the card and map models. It initializes the slots, hooks every
	/// button, sets all labels from TermDefinition, starts in normal union mode and opens the deck
	/// list. _initialized is set last, so Update stays inactive until all of this has finished.
	/// </summary>
	public void Begin( CardModelBase cardModel, MapModelBase map ) {
		this.cardModel = cardModel;
		
		Initialize();
		exitButton.AddInputDelegate( OnPressReturn );
		historyButton.AddInputDelegate( OnPressHistory );
		lotButton.AddInputDelegate( OnPressLot );
		deckButton.AddInputDelegate( OnPressDeck );
		
		unionButton.AddInputDelegate( OnPressUnion );
		lvUpDeckButton.AddInputDelegate( OnPressUnionLvUp );
		addSkillDeckButton.AddInputDelegate( OnPressUnionAdd );
		
		sortButton.AddInputDelegate( OnPressSortButton );
		filterButton.AddInputDelegate( OnPressFilterButton );
		navigationBalloon.recommendedMaterialsButton.AddInputDelegate( OnPressRecommendMaterialsButton );
		titleUnion.Text = TermDefinition.Instance.Title_Union;
		exitButton.Text = TermDefinition.Instance.Done;
		historyButton.Text = string.Format( TermDefinition.Instance.GoTo, TermDefinition.Instance.UnionHistory );
		lotButton.Text = string.Format( TermDefinition.Instance.GoTo, TermDefinition.Instance.Lot );
		deckButton.Text = string.Format( TermDefinition.Instance.GoTo, TermDefinition.Instance.Deck + "\n" + TermDefinition.Instance.Edit );
		unionButton.Text = TermDefinition.Instance.Union;
		sortButton.Text = TermDefinition.Instance.Sort;
		filterButton.Text = TermDefinition.Instance.Filter;
		lvUpDeckButton.Text = TermDefinition.Instance.BaseUnion;
		addSkillDeckButton.Text = TermDefinition.Instance.SkillFromUnion;
		levelUpDeckText.Text = TermDefinition.Instance.BaseUnion;
		addSkillDeckText.Text = TermDefinition.Instance.SkillFromUnion;
		baseCardText.Text = TermDefinition.Instance.BaseCardLabel;
		ConsumptionCPLabel.Text = TermDefinition.Instance.Consumption + TermDefinition.Instance.SP;
		PossessionCPLabel.Text = TermDefinition.Instance.Possession + TermDefinition.Instance.SP;
		
		_currentUnionType = UNION_TYPE.UNION_NORMAL;
		
		// The sort config has to be assigned before BeginDeckView, which builds the card list with
		// it.
		_deckView.SortConf = CreateSortConfig();
		_deckView.BeginDeckView( DeckView.DeckType.UNION, cardModel, map, OnTapCardCallBack );
		_initialized = true;
	}
	
	/// <summary>
	/// Tapping a card in the list opens its detail view. The current material ids are passed along,
	/// and a sell callback is given so the slots can be tidied if the card is sold.
	/// </summary>
	private void OnTapCardCallBack( int cardId ) {
		IEnumerable<int> materials = GetCardIds();
		_deckView.ShowCardDetailFromUnion( cardId, materials, OnSellCardCallBack );
	}
	
	/// <summary>
	/// After a sale, cards that are still shown in the slots or the stack may no longer exist in
	/// the model. This removes them from both slots and from the stack, then refreshes the counter
	/// and the feedback labels.
	/// </summary>
	private void OnSellCardCallBack() {
		UpdateDeck( deckStructBase, true );
		UpdateDeck( deckStructMaterial, false );
		RemoveMaterialStack();
		SetMaterialCardCount( GetMaterialCardsNum() );
		ShowUnionFeedBack();
	}
	
	/// <summary>
	/// Removes a slot's card when its id is no longer found in cardModel.Cards. isBase is passed
	/// through to RemoveDeck, so losing the base card also clears every material.
	/// </summary>
	private void UpdateDeck( DeckView.DeckStruct[] deckStructList, bool isBase ) {
		for( int i = 0; i < deckStructList.Length; ++i ) {
			DeckView.DeckStruct deckStruct = deckStructList[i];
			GameObject gameObject = deckStruct.gameObject;
			if( ( gameObject != null ) && ( cardModel.Cards.GetById( _deckView.GetCardId( gameObject ) ) == null ) ) {
				RemoveDeck( deckStruct, isBase );
			}
		}
	}
	
	/// <summary>
	/// Public hook that redraws the base card thumbnail's protect status. It does nothing when the
	/// base slot is empty.
	/// </summary>
	public void RefreshBaseCard() {
		GameObject card = GetBaseCard();
		if( card != null ) {
			CardThumbnailView cardThumbnailView = card.GetComponent<CardThumbnailView>() as CardThumbnailView;
			cardThumbnailView.SetProtectStatusData();
		}
	}
	
	/// <summary>
	/// Per-frame driver. For each slot it handles a card being dragged off, moves the slot card
	/// toward its target, and updates the base flag and navigation. It then passes a drop from the
	/// card list to SetCardInDeck and refreshes the cost text.
	/// </summary>
	private void Update() {
		if( !_initialized ) {
			return;
		}
		
		for( int i = 0; i < deckStructBase.Length; ++i ) {
			DeckView.DeckStruct deckStruct = deckStructBase[i];
			if( _deckView.isDrop( deckStruct ) ) {
				// A slot card was released. DropCardFromDeck either moves it to another slot in
				// the same array or removes it.
				DropCardFromDeck( deckStructBase , i, true );
			}
			_deckView.UpdatePosition( deckStruct );
			// SetDeckNavigation reads this flag right after it is set, so navigation always
			// reflects the current frame.
			this.isBaseCardSet = deckStructBase[i].gameObject != null ? true : false;
			SetDeckNavigation();
		}
		
		for( int i = 0; i < deckStructMaterial.Length; ++i ) {
			DeckView.DeckStruct deckStruct = deckStructMaterial[i];
			if( _deckView.isDrop( deckStruct ) ) {
				DropCardFromDeck( deckStructMaterial, i, false );
			}
			_deckView.UpdatePosition( deckStruct );
		}
		
		if( _deckView.isDrop() ) {
			// A drop from the card list is always handled as a manual drag (isRecommendUnion
			// false), so SetCardInDeck also checks where the card was dropped.
			SetCardInDeck( _deckView.GetCardListDragCard(), false );
		}
		
		UpdateText();
	}
	
	/// <summary>
	/// Shows the player's SP, plus the cost once a base card is set; without a base the cost reads
	/// as dashes. In a normal union the cost is the per-card level-up cost times the number of
	/// materials, e.g. 150 × 3 = 450. In a skill add it is the flat UnionSkillCost. The cost turns
	/// red when SP is lower than the cost.
	/// </summary>
	private void UpdateText() {
		int currentSp = GameModel.Current.User.UserPoint.Sp;
		ConsumptionCPNum.Text = "[#675B6B]---";
		PossessionCPNum.Text = "[#675B6B]" + currentSp.ToString();
		
		GameObject baseCard = GetBaseCard();
		if( baseCard != null ) {
			int baseCardId = _deckView.GetCardId( baseCard );
			int cost = ( _currentUnionType == UNION_TYPE.UNION_NORMAL ) ? cardModel.Cards.GetUnionLevelUpCost( baseCardId ) * GetMaterialCardsNum() : GameModel.Current.User.UnionSkillCost;
			string fontColor = ( currentSp >= cost ) ? "[#675B6B]" : "[#FF3C3C]";	
			ConsumptionCPNum.Text = fontColor + cost.ToString();
		}
	}
	
	/// <summary>
	/// Main drop handler. A card dropped on the base slot goes through base-eligibility checks,
	/// becomes the base, and clears any materials that no longer fit it. A card dropped near the
	/// material slot, or any card when isRecommendUnion is true, goes through the material checks
	/// in a fixed order, and the first failure shows its warning. Every exit calls DragEnd and
	/// ShowUnionFeedBack, so the drag state and the hint labels stay consistent.
	/// </summary>
	public void SetCardInDeck( GameObject dragCardPrefab, bool isRecommendUnion ) {
		int index;
		int id = _deckView.GetCardId( dragCardPrefab );
		
		if( _deckView.isBehindDeck( dragCardPrefab , deckStructBase, out index ) ) {
			CardMasterPair card = cardModel.Cards.GetCardAndMaster( id );
			var materialOnlyCard = cardModel.Cards.IsMaterialExclusiveCard( id );
			// A village card whose skill effect end date is set cannot become the base.
			var isNotVillageCardForAddCardBase = card.Master.IsVillageCard && !string.IsNullOrEmpty(card.Card.VillageSkillEffectEndDate);
			var isMismatchedVillageSkillAndUnionType = card.Master.IsVillageCard && (_currentUnionType == UNION_TYPE.UNION_ADD);
			var isVillageSkillUnionMaterial = card.Master.IsVillageSkillUnionMaterial;
			
			// The order of these checks decides which warning the player sees when a card fails
			// more than one of them.
			if (isNotVillageCardForAddCardBase) {
				WarningDialog(TermDefinition.Instance.NotSetVillageCardInSetCard);
				_deckView.DragEnd();
				ShowUnionFeedBack();
				return;
			} else if (isMismatchedVillageSkillAndUnionType) {
				WarningDialog(TermDefinition.Instance.NotSetVillageCardIsNotUseSkillUnion);
				_deckView.DragEnd();
				ShowUnionFeedBack();
				return;
			} else if (isVillageSkillUnionMaterial) {
				WarningDialog(TermDefinition.Instance.NotSetVillageCardIsNotUseBaseCard);
				_deckView.DragEnd();
				ShowUnionFeedBack();
				return;
			} else if (materialOnlyCard) {
				WarningDialog(TermDefinition.Instance.NotBaseCardSetMessage);
				_deckView.DragEnd();
				ShowUnionFeedBack();
				return;
			}
			
			// The material ids are collected before the base is replaced. The checks below then
			// compare the new base with the materials that were already set.
			IEnumerable<int> materialCardIds = GetCardIds();
			// OverrideDeck is told whether the list is sorted by ID.
			var isSortedById = (_deckView.GetSortOrder().Type == (int)SortConfig.SortOrderOptions.ID);
			_deckView.OverrideDeck( dragCardPrefab, deckStructBase[index], isSortedById );
			_deckView.SetMasterCard( dragCardPrefab );
			
			 // If the new base conflicts with the first listed material on any of these rules, all
			 // materials are removed. The player then has to add materials again that fit the new
			 // base.
			 if(materialCardIds.Count() > 0 && this.IsMismatchedLimitBreakWithMaterialOnlyCard(id, materialCardIds.First())) {
				RemoveMaterialCards();
			}
			 if(materialCardIds.Count() > 0 && this.IsMismatchedArousalWithMaterialOnlyCard(id, materialCardIds.First())) {
				RemoveMaterialCards();
			}
			 if(materialCardIds.Count() > 0 && this.IsMismatchedSkillLimitBreakWithMaterialOnlyCard(id, materialCardIds.First())) {
				RemoveMaterialCards();
			}
			 if(materialCardIds.Count() > 0 && this.IsMismatchedSkillLimitBreak2WithMaterialOnlyCard(id, materialCardIds.First())) {
				RemoveMaterialCards();
			}
			 if(materialCardIds.Count() > 0 && this.IsMismatchedToGiveTheBaseThatDoesNotHaveTheAssistAbility(id, materialCardIds.First())) {
				RemoveMaterialCards();
			}
			 if(materialCardIds.Count() > 0 && this.IsMismatchedToGiveForMaxLevelAssistAbility(id, materialCardIds.First())) {
				RemoveMaterialCards();
			}
			 if(materialCardIds.Count() > 0 && this.IsMismatchedSkillEnchantWithMaterialOnlyCard(id, materialCardIds.First())) {
				RemoveMaterialCards();
			}
			 if(materialCardIds.Count() > 0 && this.IsMismatchedVillageCardWithMaterialOnlyCard(id, materialCardIds.First())) {
				RemoveMaterialCards();
			}
			 if(materialCardIds.Count() > 0 && this.IsMismatchedVillageCardWithMaterialCard(id, materialCardIds.First())) {
				RemoveMaterialCards();
			}
		} else if( GetBaseCard() != null ) {
			// Material drops need a base card. A manual drop counts only if it lands near a point
			// 30 units to the right of the front material slot. Recommended cards skip this
			// position test.
			if( isRecommendUnion || _deckView.isBehindDeck( dragCardPrefab , new [] { deckStructMaterial[0].targetPos + new Vector3(30,0,0) }, out index, true ) ) {
				// The stack plus the front slot hold the materials. With materialStackSize 10 the
				// drop is refused once the stack holds 9, which means 10 cards are already set.
				if( materialStack.Count >= materialStackSize - 1 ) {
					WarningDialog( string.Format( TermDefinition.Instance.CardUnionSetLimit, materialStackSize ) );
					_deckView.DragEnd();
					ShowUnionFeedBack();
					return;
				} else if( this.IsMismatchedToGiveForAddOfSkill(id) ) {
					WarningDialog(TermDefinition.Instance.NotSetMaterialIsNotUseSkillUnion);
					_deckView.DragEnd();
					ShowUnionFeedBack();
					return;
				} else if ( cardModel.TroopQueue.CheckTraining( id ) ) {
					WarningDialog( TermDefinition.Instance.CardUnionSetTraining );
					_deckView.DragEnd();
					ShowUnionFeedBack();
					return;
				} else if ( cardModel.Cards.GetCardAndMaster( id ).Card.ProtectFlg ) {
					WarningDialog( TermDefinition.Instance.ProtectedCardWarningMessage );
					_deckView.DragEnd();
					ShowUnionFeedBack();
					return;
				} else if ( cardModel.Cards.GetById( id ).DuelRegistered ) {
					WarningDialog( TermDefinition.Instance.DuelUnionCardErrorMessage );
					_deckView.DragEnd();
					ShowUnionFeedBack();
					return;
				} else if ( cardModel.Cards.GetById( id ).ChainDuelRegistered == true ) {
					WarningDialog( TermDefinition.Instance.ChainDuelUnionCardErrorMessage );
					_deckView.DragEnd();
					ShowUnionFeedBack();
					return;
				} else if( this.IsMismatchedLimitBreakWithMaterialOnlyCard(_deckView.GetCardId(GetBaseCard()), id) ) {
					WarningDialog(TermDefinition.Instance.LimitBreakMismatchedMessage);
					_deckView.DragEnd();
					ShowUnionFeedBack();
					return;
				} else if( this.IsMismatchedArousalWithMaterialOnlyCard(_deckView.GetCardId(GetBaseCard()), id) ) {
					WarningDialog(TermDefinition.Instance.ArousalMismatchedMessage);
					_deckView.DragEnd();
					ShowUnionFeedBack();
					return;
				} else if( this.IsMismatchedSkillLimitBreakWithMaterialOnlyCard(_deckView.GetCardId(GetBaseCard()), id) ) {
					WarningDialog(TermDefinition.Instance.SkillLimitBreakMismatchedMessage);
					_deckView.DragEnd();
					ShowUnionFeedBack();
					return;
				} else if( this.IsMismatchedSkillLimitBreak2WithMaterialOnlyCard(_deckView.GetCardId(GetBaseCard()), id) ) {
					WarningDialog(TermDefinition.Instance.SkillLimitBreak2MismatchedMessage);
					_deckView.DragEnd();
					ShowUnionFeedBack();
					return;
				} else if (this.IsMismatchedSkillEnchantWithMaterialOnlyCard(_deckView.GetCardId(GetBaseCard()), id)) {
					WarningDialog(TermDefinition.Instance.SkillEnchantMismatchedMessage);
					_deckView.DragEnd();
					ShowUnionFeedBack();
					return;
				} else if (this.IsMismatchedVillageCardWithMaterialOnlyCard(_deckView.GetCardId(GetBaseCard()), id)) {
					WarningDialog(TermDefinition.Instance.VillageCardMaterialMismatchedMessage);
					_deckView.DragEnd();
					ShowUnionFeedBack();
					return;
				} else if (this.IsMismatchedVillageCardWithMaterialCard(_deckView.GetCardId(GetBaseCard()), id)) {
					WarningDialog(TermDefinition.Instance.VillageCardMismatchedMessage);
					_deckView.DragEnd();
					ShowUnionFeedBack();
					return;
				} else if (this.IsMismatchedVillageCardForMaterial(id)) {
					WarningDialog(TermDefinition.Instance.NotSetVillageCardMismatchedMessage);
					_deckView.DragEnd();
					ShowUnionFeedBack();
					return;
				} else if (this.IsMismatchedToGiveVillageCardForAddOfSkill(id)) {
					WarningDialog(TermDefinition.Instance.NotSetVillageCardIsNotUseSkillUnion);
					_deckView.DragEnd();
					ShowUnionFeedBack();
					return;
				} else if (this.IsMismatchedToGiveVillageSkillUnionMaterialForAddOfSkill(id)) {
					WarningDialog(TermDefinition.Instance.NotSetVillageUnionMaterialCardIsNotUseSkillUnion);
					_deckView.DragEnd();
					ShowUnionFeedBack();
					return;
				} else if (this.IsMismatchedToGiveMainCard(id)) {
					var mainCard = cardModel.GetAssistCard(id);
					var mainCardPair = cardModel.Cards.GetCardAndMaster(mainCard.CardId);
					var mainCardString = string.Format(TermDefinition.Instance.NotSetCardAssistingMainCard, Constants.GetRarityText(TermDefinition.Instance, mainCardPair.Master.Rarity), mainCardPair.Master.CharacterName);
					WarningDialog(mainCardString);
					_deckView.DragEnd();
					ShowUnionFeedBack();
					return;
				} else if (this.IsMismatchedToGiveAssistingCard(id)) {
					var assistCard = cardModel.Cards.GetById(id);
					var supportedCardPair = cardModel.Cards.GetCardAndMaster(assistCard.AssistTargetCardId.Value);
					var assitingString = string.Format(TermDefinition.Instance.NotSetCardAssistingOtherCardToMainCard, Constants.GetRarityText(TermDefinition.Instance, supportedCardPair.Master.Rarity), supportedCardPair.Master.CharacterName);
					WarningDialog(assitingString);
					_deckView.DragEnd();
					ShowUnionFeedBack();
					return;
				} else if(this.IsMismatchedToGiveForMaxLevelAssistAbility(_deckView.GetCardId(GetBaseCard()), id)) {
					WarningDialog(TermDefinition.Instance.NotSetAssistAbilityIsMaxLevel);
					_deckView.DragEnd();
					ShowUnionFeedBack();
					return;
				} else if(this.IsMismatchedToGiveTheBaseThatDoesNotHaveTheAssistAbility(_deckView.GetCardId(GetBaseCard()), id)) {
					WarningDialog(TermDefinition.Instance.NotSetBaseIsNoAssistAbility);
					_deckView.DragEnd();
					ShowUnionFeedBack();
					return;
				} else {
					DeckView.DeckStruct deck = deckStructMaterial[index];
					CardMasterPair card = cardModel.Cards.GetCardAndMaster( id );
					
					// These checks depend on what is already in the front slot (index is the slot
					// that was hit). They keep special-purpose materials from being mixed with
					// other materials.
					var isUnionNormal = _currentUnionType == UNION_TYPE.UNION_NORMAL;
					var isNotArousalMaterialCard = !CheckArousalMaterialCard(isUnionNormal, card, index, deckStructMaterial);
					var isNotSkillLimitBreakMaterialCard = !CheckCardTypeOfMaterialCard(isUnionNormal, card, index, deckStructMaterial, CardCharacterMaster.CardTypeEnum.SkillLimitBreakUnionMaterial);
					var isNotSkillLimitBreak2MaterialCard = !CheckCardTypeOfMaterialCard(isUnionNormal, card, index, deckStructMaterial, CardCharacterMaster.CardTypeEnum.SkillLimitBreak2UnionMaterial);
					var isNotSkillEnchantMaterialCard = !CheckCardTypeOfMaterialCard(isUnionNormal, card, index, deckStructMaterial, CardCharacterMaster.CardTypeEnum.SkillEnchantUnionMaterial);
					var isMismatchedAssistAbilityMaterialCard = !CheckAssistAbilityMaterialCard(isUnionNormal, card, index, deckStructMaterial);
					
					if (isNotArousalMaterialCard) {
						WarningDialog(TermDefinition.Instance.NotSetArousalMaterialCardMessage);
						_deckView.DragEnd();
						ShowUnionFeedBack();
						return;
					} else if (isNotSkillLimitBreakMaterialCard) {
						WarningDialog(TermDefinition.Instance.NotSetSkillLimitBreakMaterialCardMessage);
						_deckView.DragEnd();
						ShowUnionFeedBack();
						return;
					} else if (isNotSkillLimitBreak2MaterialCard) {
						WarningDialog(TermDefinition.Instance.NotSetSkillLimitBreak2MaterialCardMessage);
						_deckView.DragEnd();
						ShowUnionFeedBack();
						return;
					} else if (isNotSkillEnchantMaterialCard) {
						WarningDialog(TermDefinition.Instance.NotSetSkillEnchantMaterialCardMessage);
						_deckView.DragEnd();
						ShowUnionFeedBack();
						return;
					} else if (isMismatchedAssistAbilityMaterialCard) {
						WarningDialog(TermDefinition.Instance.NotSetAssistMaterialDontUseOtherMaterialTogether);
						_deckView.DragEnd();
						ShowUnionFeedBack();
						return;
					} else if( isUnionNormal && deck.gameObject != null  && card.Master.CardType != (int)CardCharacterMaster.CardTypeEnum.Assist && card.Master.Rarity >= CardCharacterMaster.RarityOptions.Golden ) {
						WarningDialog( TermDefinition.Instance.UnionMultiLevelUpRarityWarningMessage );
						_deckView.DragEnd();
						ShowUnionFeedBack();
						return;
					} else if( isUnionNormal && card.Master.IsSkillUnionMaterial ) {
						WarningDialog( TermDefinition.Instance.NotSetSkillUnionMaterialCardMessage );
						_deckView.DragEnd();
						ShowUnionFeedBack();
						return;
					}else if(card.Card.ExploringDungeon ?? false) {
						WarningDialog( TermDefinition.Instance.DungeonUnionCardErrorMessage );
						_deckView.DragEnd();
						ShowUnionFeedBack();
						return;
					}
					
					// In a normal union, the current front material moves into the stack so the
					// new card can take the slot. In a skill add the occupied slot is passed to
					// OverrideDeck as it is, without stacking.
					if( isUnionNormal && deck.gameObject ) {
						PushMaterialStack( deck.gameObject );
						deck.gameObject = null;
					}
					_deckView.OverrideDeck( dragCardPrefab, deck );
					_deckView.SetMaterialCard( dragCardPrefab );
					SetMaterialCardCount( GetMaterialCardsNum() );
				}
			}
		}
		_deckView.DragEnd();
		ShowUnionFeedBack();
	}

	/// <summary>
	/// Makes a card of the given type an exclusive material in a normal union. It returns false if
	/// the dropped card is of that type while a material is already set, or if any occupied slot in
	/// materials (here the single front slot) already holds that type. In a skill add it always
	/// returns true.
	/// </summary>
	private bool CheckCardTypeOfMaterialCard(bool isUnionNormal, CardMasterPair dropCard, int index, DeckView.DeckStruct[] materials, CardCharacterMaster.CardTypeEnum cardType)
	{
		var type = (int)cardType;
		DeckView.DeckStruct deck = deckStructMaterial[index];

		if (isUnionNormal){
			if (dropCard.Master.CardType == type && deck.gameObject != null) {
				return false;
			}

			foreach (var m in materials)
			{
				if (m.gameObject != null) {
					var thumb = m.gameObject.GetComponent<CardThumbnailView>();
					if (thumb != null)
					{
						if (thumb.CardId != null)
						{
							var materialCard = cardModel.Cards.GetCardAndMaster(thumb.CardId.Value);
							// materialCard is checked for null, so a thumbnail whose card no
							// longer resolves does not block the drop.
							if (materialCard != null && materialCard.Master.CardType == type)
							{
								return false;
							}
						}
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Both arousal material types are exclusive. The drop passes only if neither type conflicts.
	/// </summary>
	private bool CheckArousalMaterialCard(bool isUnionNormal, CardMasterPair dropCard, int index, DeckView.DeckStruct[] materials)
	{
		return  CheckCardTypeOfMaterialCard(isUnionNormal, dropCard, index, materials, CardCharacterMaster.CardTypeEnum.ArousalUnionMaterial) &&
				CheckCardTypeOfMaterialCard(isUnionNormal, dropCard, index, materials, CardCharacterMaster.CardTypeEnum.ArousalUnionMaterialLegendOnly);
	}
	
	/// <summary>
	/// Keeps assist materials and other materials apart in a normal union. The dropped card is
	/// compared with the top of the stack, or with the front card when the stack is empty. For
	/// example, a non-assist card dropped on an assist card returns false. An empty slot, or a
	/// thumbnail with no card id, allows the drop.
	/// </summary>
	private bool CheckAssistAbilityMaterialCard(bool isUnionNormal, CardMasterPair dropCard, int index, DeckView.DeckStruct[] materials)
	{
		var deck = deckStructMaterial[index];
		var assistCardType = (int)CardCharacterMaster.CardTypeEnum.Assist;

		if (isUnionNormal) {
			if (deck.gameObject == null) return true;
			
			CardThumbnailView thumbnail = null;
			if (materialStack.Count == 0)
			{
			  thumbnail = deck.gameObject.GetComponent<CardThumbnailView>();
			}
			else
			{
			  thumbnail = materialStack.Top.GetComponent<CardThumbnailView>();
			}
			if (thumbnail == null || thumbnail.CardId == null) return true;
			
			var materialCard = cardModel.Cards.GetCardAndMaster(thumbnail.CardId.Value);
			if (materialCard.Master.CardType == assistCardType) {
				if (dropCard.Master.CardType != assistCardType) return false;
			} else {
				if (dropCard.Master.CardType == assistCardType) return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// This wrapper and the ones like it return false outside a normal union. Otherwise they pass
	/// the base id and the material's master to the union model's rule of the same name.
	/// </summary>
	private bool IsMismatchedLimitBreakWithMaterialOnlyCard(int baseCardId, int materialCardId) {
		if (_currentUnionType != UNION_TYPE.UNION_NORMAL) return false;
		var materialCard = cardModel.Cards.GetCardAndMaster(materialCardId);
		return GameModel.Current.Union.IsMismatchedLimitBreakWithMaterialOnlyCard(baseCardId, materialCard.Master);
	}
	
	private bool IsMismatchedArousalWithMaterialOnlyCard(int baseCardId, int materialCardId) {
		if (_currentUnionType != UNION_TYPE.UNION_NORMAL) return false;
		var materialCard = cardModel.Cards.GetCardAndMaster(materialCardId);
		return GameModel.Current.Union.IsMismatchedArousalWithMaterialOnlyCard(baseCardId, materialCard.Master);
	}
	
	private bool IsMismatchedSkillLimitBreakWithMaterialOnlyCard(int baseCardId, int materialCardId) {
		if (_currentUnionType != UNION_TYPE.UNION_NORMAL) return false;
		var materialCard = cardModel.Cards.GetCardAndMaster(materialCardId);
		return GameModel.Current.Union.IsMismatchedSkillLimitBreakWithMaterialOnlyCard(baseCardId, materialCard.Master);
	}
	
	private bool IsMismatchedSkillLimitBreak2WithMaterialOnlyCard(int baseCardId, int materialCardId) {
		if (_currentUnionType != UNION_TYPE.UNION_NORMAL) return false;
		var materialCard = cardModel.Cards.GetCardAndMaster(materialCardId);
		return GameModel.Current.Union.IsMismatchedSkillLimitBreak2WithMaterialOnlyCard(baseCardId, materialCard.Master);
	}
	
	private bool IsMismatchedSkillEnchantWithMaterialOnlyCard(int baseCardId, int materialCardId) {
		if (_currentUnionType != UNION_TYPE.UNION_NORMAL) return false;
		var materialCard = cardModel.Cards.GetCardAndMaster(materialCardId);
		return GameModel.Current.Union.IsMismatchedSkillEnchantWithMaterialOnlyCard(baseCardId, materialCard.Master);
	}
	
	private bool IsMismatchedVillageCardWithMaterialOnlyCard(int baseCardId, int materialCardId) {
		if (_currentUnionType != UNION_TYPE.UNION_NORMAL) return false;
		var materialCard = cardModel.Cards.GetCardAndMaster(materialCardId);
		return GameModel.Current.Union.IsMismatchedVillageCardWithMaterialOnlyCard(baseCardId, materialCard.Master);
	}
	
	/// <summary>
	/// In a normal union, any village card is refused as a material, whatever the base is.
	/// </summary>
	private bool IsMismatchedVillageCardForMaterial(int materialCardId) {
		if (_currentUnionType != UNION_TYPE.UNION_NORMAL) return false;
		var materialCard = cardModel.Cards.GetCardAndMaster(materialCardId);
		return materialCard.Master.IsVillageCard;
	}
	
	private bool IsMismatchedVillageCardWithMaterialCard(int baseCardId, int materialCardId) {
		if (_currentUnionType != UNION_TYPE.UNION_NORMAL) return false;
		var materialCard = cardModel.Cards.GetCardAndMaster(materialCardId);
		return GameModel.Current.Union.IsMismatchedVillageCardWithMaterialCard(baseCardId, materialCard.Master);
	}
	
	/// <summary>
	/// In a skill add, village cards cannot be materials.
	/// </summary>
	private bool IsMismatchedToGiveVillageCardForAddOfSkill(int materialCardId) {
		var materialCard = cardModel.Cards.GetCardAndMaster(materialCardId);
		return _currentUnionType == UNION_TYPE.UNION_ADD && materialCard.Master.IsVillageCard;
	}
	
	private bool IsMismatchedToGiveVillageSkillUnionMaterialForAddOfSkill(int materialCardId) {
		var materialCard = cardModel.Cards.GetCardAndMaster(materialCardId);
		return _currentUnionType == UNION_TYPE.UNION_ADD && materialCard.Master.IsVillageSkillUnionMaterial;
	}
	
	/// <summary>
	/// In a skill add, materials meant only for basic unions are refused. SetCardInDeck checks this
	/// before the training and protection checks.
	/// </summary>
	private bool IsMismatchedToGiveForAddOfSkill(int materialCardId) {
		var materialCard = cardModel.Cards.GetCardAndMaster(materialCardId);
		return _currentUnionType == UNION_TYPE.UNION_ADD && materialCard.Master.IsMaterialForToUseInBasicUnion;
	}
	
	/// <summary>
	/// Checks apply in both modes: a card that has assist cards attached cannot be a material.
	/// </summary>
	private bool IsMismatchedToGiveMainCard(int materialCardId) {
		return GameModel.Current.Assist.IsMainCard(cardModel, materialCardId);
	}
	
	private bool IsMismatchedToGiveAssistingCard(int materialCardId) {
		return GameModel.Current.Assist.IsAssistingOtherCard(cardModel, materialCardId);
	}
	
	private bool IsMismatchedToGiveForMaxLevelAssistAbility(int baseCardId, int materialCardId) {
		if (_currentUnionType != UNION_TYPE.UNION_NORMAL) return false;
		var materialCard = cardModel.Cards.GetCardAndMaster(materialCardId);
		return GameModel.Current.Union.IsMismatchedToGiveForMaxLevelAssistAbility(baseCardId, materialCard.Master);
	}
	
	private bool IsMismatchedToGiveTheBaseThatDoesNotHaveTheAssistAbility(int baseCardId, int materialCardId) {
		if (_currentUnionType != UNION_TYPE.UNION_NORMAL) return false;
		var materialCard = cardModel.Cards.GetCardAndMaster(materialCardId);
		return GameModel.Current.Union.IsMismatchedToGiveTheBaseThatDoesNotHaveTheAssistAbility(baseCardId, materialCard.Master);
	}
	
	/// <summary>
	/// A slot card was dropped. If it was released behind a slot of the same array, ChangeDeck
	/// moves it there. Otherwise the card is taken out of the deck.
	/// </summary>
	private void DropCardFromDeck( DeckView.DeckStruct[] deckStructList, int index, bool isBase ) {
		int tmp;
		
		DeckView.DeckStruct deck = deckStructList[index];
		if( _deckView.isBehindDeck( deck.gameObject, deckStructList, out tmp ) ) {
			_deckView.ChangeDeck( deckStructList, index, tmp, deck.gameObject.transform.position );
		} else {
			RemoveDeck( deck, isBase );
		}
		_deckView.DragEnd();
	}
	
	/// <summary>
	/// Removing the base also removes all materials, since they were chosen for that base. For the
	/// front material, the next stacked card is popped into the slot, and afterwards the counter
	/// and feedback are refreshed. After a base removal the stack is already empty, so the pop does
	/// nothing.
	/// </summary>
	private void RemoveDeck( DeckView.DeckStruct deck, bool isBase ) {
		if( isBase ) {
			_deckView.RemoveMasterCard( deck.gameObject );
			RemoveMaterialCards();		
		} else {
			_deckView.SetMaterialCard( deck.gameObject );
			_deckView.RemoveMaterialCard( deck.gameObject );	
		}
		_deckView.RemoveCard( deck );
		PopMaterialStack( deck );
		SetMaterialCardCount( GetMaterialCardsNum() );
		ShowUnionFeedBack();
	}
	
	/// <summary>
	/// Destroys the front material's object and every stacked card, then hides all feedback labels.
	/// Mode switches, mismatches and finished unions all use this.
	/// </summary>
	private void RemoveMaterialCards() {
		DeckView.DeckStruct materialCard = deckStructMaterial[0];
		if ( materialCard != null ) {
			_deckView.DestroyCard( materialCard.gameObject );		
		}
		ClearMaterialStack();
		HideUnionFeedBack();
	}
	
	/// <summary>
	/// A stacked card's child "Button" is hidden so only the front card's button shows. Positions
	/// are then laid out again for the whole stack.
	/// </summary>
	private void PushMaterialStack( GameObject gameObject ) {
		UIButton button = gameObject.transform.FindChild( "Button" ).GetComponent<UIButton>();
		button.Hide( true );
		materialStack.Push(gameObject);
		AdjustMaterialCardPosition( materialStack );
	}
	
	/// <summary>
	/// Removes the first stacked card whose id is gone from the model, destroys it and lays out the
	/// rest again. The loop breaks after one removal, so each call removes at most one card.
	/// </summary>
	private void RemoveMaterialStack() {
		foreach( GameObject card in materialStack ) {
			if( cardModel.Cards.GetById( _deckView.GetCardId(card) ) == null ) {
				materialStack.Remove( card );
				_deckView.DestroyCard( card );
				AdjustMaterialCardPosition( materialStack );
				break;
			}
		}
	}
	
	/// <summary>
	/// Moves the next stacked card into the given slot, shows its button again, sets the slot
	/// card's overlay to ENABLE and lays out the remaining stack. It returns null and changes
	/// nothing when the stack is empty.
	/// </summary>
	private GameObject PopMaterialStack( DeckView.DeckStruct deck ) {
		GameObject card = null;
		if( materialStack.Count > 0 ) {
			card = (GameObject)materialStack.Pop();
			UIButton button = (UIButton)card.transform.FindChild( "Button" ).GetComponent<UIButton>();
			button.Hide( false );
			_deckView.ChangeDeckEx( card, deck, deckPosMaterial );
			
			CardThumbnailView cardThumbnailView = deck.gameObject.GetComponent<CardThumbnailView>() as CardThumbnailView;
			cardThumbnailView.SetOverlayColor( CardThumbnailViewBase.OverlayStatus.ENABLE, false );
			
			AdjustMaterialCardPosition( materialStack );
		}
		return card;
	}

	/// <summary>
	/// Places stacked cards to the right of the material slot in enumeration order. The first goes
	/// at (-28+5, -108, -20+5×0.2) = (-23, -108, -19), the second at (-18, -108, -18), and so on.
	/// </summary>
	private void AdjustMaterialCardPosition( RemovableStack<GameObject> materialStack ) {
		float offsetX = 5f;
		foreach( GameObject card in materialStack ) {
			card.transform.position = new Vector3( deckPosMaterial.x + offsetX, deckPosMaterial.y, deckPosMaterial.z + offsetX * materialStackOffsetZ );
			offsetX += 5f;
		}
	}
	
	/// <summary>
	/// Pops and destroys every stacked card until the stack is empty.
	/// </summary>
	private void ClearMaterialStack() {
		while( materialStack.Count > 0 ) {
			GameObject card = (GameObject)materialStack.Pop();
			_deckView.DestroyCard( card );
		}
	}
	
	/// <summary>
	/// True only when both the base slot and the front material slot are filled.
	/// </summary>
	private bool isCardSet() {
		return ( GetBaseCard() != null && GetMaterialCard() != null ) ? true : false;
	}
	
	private GameObject GetBaseCard() {
		return deckStructBase[0].gameObject;
	}
		
	private GameObject GetMaterialCard() {
		return deckStructMaterial[0].gameObject;
	}
	
	/// <summary>
	/// Lists the stack reversed, then the front slot card last. The front entry may be null, and
	/// GetCardIds skips it.
	/// </summary>
	private IEnumerable<GameObject> GetMaterialCards() {
		var cards = new List<GameObject>(materialStack.Reverse());
		cards.Add(GetMaterialCard());
		return cards;
	}
	
	/// <summary>
	/// Counts materials. The stack counts only while the front slot is filled: with 2 stacked and a
	/// front card the result is 3, and with an empty front slot it is 0.
	/// </summary>
	private int GetMaterialCardsNum() {
		int num = 0;
		if( GetMaterialCard() != null ) {
			num = materialStack.Count + 1;
		}
		return num;
	}
	
	/// <summary>
	/// True if any selected material still holds troops (TroopCount above 0).
	/// </summary>
	private bool isInPossessionTroops() {
		foreach( int id in GetCardIds() ) {
			CardCharacter card = cardModel.Cards.GetById( id );
			if( card.TroopCount > 0 ) {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Shows a message with a single OK button that just closes the dialog.
	/// </summary>
	private void WarningDialog( string message ) {
		GameModel.Current.ShowDialog( message, new CommonDialogWindow.ButtonStruct( TermDefinition.Instance.Ok, (f) => {
			GameModel.Current.CloseDialog();
		} ) );
	}
	
	/// <summary>
	/// Leaving while both a base and a material are set asks for confirmation first. Otherwise the
	/// screen goes back right away.
	/// </summary>
	private void OnPressReturn( ref POINTER_INFO ptr ) {
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			if( isCardSet() ) {
				GameModel.Current.ShowConfirmDialog( TermDefinition.Instance.UnionSetCardWarningMessage, () => {
					GameModel.Current.SceneChanger.Back();
				} );
			} else {
				GameModel.Current.SceneChanger.Back();
			}
		}
	}
	
	private void OnPressHistory( ref POINTER_INFO ptr ) {
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			GameModel.Current.SceneChanger.Change( "UnionHistory" );
		}		
	}
	
	private void OnPressLot( ref POINTER_INFO ptr ) {
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			GameModel.Current.SceneChanger.Change( "Lot" );
		}		
	}
	
	private void OnPressDeck(ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			GameModel.Current.SceneChanger.ChangeSceneAfterPop("Deck");
		}
	}
	
	private void OnPressSortButton( ref POINTER_INFO ptr ) {
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			_deckView.CreateSortDialog( null );
		}
	}
	
	private void OnPressFilterButton( ref POINTER_INFO ptr ) {
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			_deckView.CreateFilterDialog( null );
		}
	}
	
	/// <summary>
	/// Asks the union model for recommended cards for the current base, excluding the materials
	/// already selected. Each card is wrapped in a temporary thumbnail and run through
	/// SetCardInDeck with isRecommendUnion true, so it passes the same checks as a manual drop. The
	/// temporary thumbnail is destroyed after the call returns.
	/// </summary>
	private void OnPressRecommendMaterialsButton( ref POINTER_INFO ptr ) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			var cards = GameModel.Current.Union.BuildRecommendCards(_deckView.CardList.ViewModel.BaseCard, materialStackSize, GetCardIds());
			if (cards.Count == 0) {
				GameModel.Current.ShowOkDialog(TermDefinition.Instance.UnionCardNotFoundRecommend);
			} else {
				foreach ( var card in cards ) {
					CardViewModel viewmodel = new CardViewModel(this.cardModel, DeckView.DeckType.UNION) {
						Card = card,
	                    IsDeckSet = false,
	                };
					var thumbnail = _deckView.CardList.CreateCardThumbnail();
					thumbnail.SetData(viewmodel);
	                SetCardInDeck(thumbnail.gameObject, true);
					MonoBehaviour.Destroy(thumbnail.gameObject);
				}
			}
		}
	}
	
	/// <summary>
	/// Starts a union only when both slots are filled and the base flag is set. The material names
	/// and masters are captured before anything is consumed. SP is checked here only for normal
	/// unions. Skill adds check payment later, in CapitalCheckAddUnionDialogWindow, once the
	/// payment method is known.
	/// </summary>
	private void OnPressUnion( ref POINTER_INFO ptr ) {
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			if( !isCardSet() || !isBaseCardSet ) {
				GameModel.Current.ShowDialog( TermDefinition.Instance.UnionCardNotSetWarningMessage, new CommonDialogWindow.ButtonStruct( TermDefinition.Instance.Ok, (f) => {
					GameModel.Current.CloseDialog();
				} ) );
			} else {
				int sp = GameModel.Current.User.UserPoint.Sp;
				int baseCardId = _deckView.GetCardId( GetBaseCard() );
				int usp = ( _currentUnionType == UNION_TYPE.UNION_NORMAL ) ? cardModel.Cards.GetUnionLevelUpCost( baseCardId ) * GetMaterialCardsNum() : GameModel.Current.User.UnionSkillCost;
				IEnumerable<int> materialCardIds = GetCardIds();
				SetMaterialCardsNameList( materialCardIds );
				// For example, with 300 SP and a cost of 450, sp - usp is -150, so the shortage
				// dialog shows instead of the union.
				if( _currentUnionType == UNION_TYPE.UNION_NORMAL && ( sp - usp ) < 0 ) {
					GameModel.Current.ShowDialog( TermDefinition.Instance.PointIsNotEnough + "\n" + rareCardFontColor + string.Format( TermDefinition.Instance.NecessaryPoint, usp, sp ), new CommonDialogWindow.ButtonStruct( TermDefinition.Instance.Ok, (f) => {
						GameModel.Current.CloseDialog();
					} ) );
				} else {
					StartUnion();
				}	
			}
		}
	}
	
	/// <summary>
	/// Switching to normal union clears every material, shows the level-up deck, hides the
	/// skill-add deck and resets the counter and hints.
	/// </summary>
	private void OnPressUnionLvUp( ref POINTER_INFO ptr ) {
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			_currentUnionType = UNION_TYPE.UNION_NORMAL;
			RemoveMaterialCards();
			Utility.SetActiveRecursively( levelUpDeck, true );
			Utility.SetActiveRecursively( addSkillDeck, false );
			SetMaterialCardCount(0);
			HideUnionFeedBack();
		}
	}
	
	/// <summary>
	/// Switching to skill add also removes a village base card, because SetCardInDeck refuses
	/// village bases in that mode. Materials are then cleared and the decks swapped.
	/// </summary>
	private void OnPressUnionAdd( ref POINTER_INFO ptr ) {
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			_currentUnionType = UNION_TYPE.UNION_ADD;
			var baseCard = GetBaseCard();
			if (baseCard != null) {
				int baseCardId = _deckView.GetCardId( baseCard );
				if (cardModel.Cards.GetCardAndMaster(baseCardId).Master.IsVillageCard) {
					RemoveDeck(deckStructBase[0], true);
				}
			}
			RemoveMaterialCards();
			Utility.SetActiveRecursively( levelUpDeck, false );
			Utility.SetActiveRecursively( addSkillDeck, true );
			SetMaterialCardCount(0);
			HideUnionFeedBack();
		}
	}
	
	/// <summary>
	/// Called every frame. Without a base it clears the stack collection, resets the counter and
	/// points the balloon at the base slot. With a base it shows the deck for the current mode and
	/// either hides the balloon or points it at the material slot. The recommend button is offered
	/// only in normal mode outside the tutorial.
	/// </summary>
	private void SetDeckNavigation() {
		bool isUnionNormal = (_currentUnionType != UNION_TYPE.UNION_NORMAL) ? false : true;
		if (!isBaseCardSet) {
			materialStack.Clear();
			SetMaterialCardCount(0);
			navigationBalloon.Show(TermDefinition.Instance.DragHereToBaseCard, deckPosBase, false);
		} else  {
			if (isUnionNormal){
				Utility.SetActiveRecursively(levelUpDeck, true);
			} else {
				Utility.SetActiveRecursively(addSkillDeck, true);
			}
			if (GetMaterialCardsNum() > 0) {
				navigationBalloon.Hide();
			} else {
				navigationBalloon.Show(TermDefinition.Instance.DragHereToMaterialCard, deckPosMaterial, isUnionNormal && !GameModel.Current.User.IsTutorial);
			}
		}
	}
	
	/// <summary>
	/// Picks the union path by material type, in this order: skill limit break, skill limit break
	/// 2, skill enchant, then the general level-up/arousal window. Each special path first checks
	/// that the base has a fitting skill and shows a message if not. Skill add goes to skill
	/// selection.
	/// </summary>
	private void StartUnion() {
		if( _currentUnionType == UNION_TYPE.UNION_NORMAL ) {
			int baseCardId = _deckView.GetCardId( GetBaseCard() );
			CardCharacter baseCard = this.cardModel.Cards.GetCardAndMaster( baseCardId ).Card;
			
			if ( this.IsSetSkillLimitBreakMaterial()) {
				if ( baseCard.HasSkillThatCanLimitBreak()) {
					this.ShowSelectLimitBreakSkillPanel(false);
				} else {
					GameModel.Current.Dialog.ShowOkDialog(TermDefinition.Instance.SkillLimitBreakMismatchedMessage);
				}
			} else if ( this.IsSetSkillLimitBreak2Material()) {
				if ( baseCard.HasSkillThatCanLimitBreak2()) {
					this.ShowSelectLimitBreakSkillPanel(true);
				} else {
					GameModel.Current.Dialog.ShowOkDialog(TermDefinition.Instance.SkillLimitBreak2MismatchedMessage);
				}
			} else if( this.HasSetSkillEnchantMaterial()) {
				if (baseCard.HasEnchantableSkill()) {
					this.ShowEnchantSkillSelectionPanel(baseCard);
				} else {
					GameModel.Current.Dialog.ShowOkDialog(TermDefinition.Instance.SkillEnchantMismatchedMessage);
				}
			} else {
				ExecNormalUnionDialogWindow();
			}
		} else {
			SelectSkillDialogWindow();
		}
	}
	
	/// <summary>
	/// True if any selected material is a skill limit break material.
	/// </summary>
	private bool IsSetSkillLimitBreakMaterial() {
		IEnumerable<int> materialCardIds = GetCardIds();
		return materialCardIds.Any(id => this.cardModel.Cards.GetCardAndMaster(id).Master.CardType == (int)CardCharacterMaster.CardTypeEnum.SkillLimitBreakUnionMaterial);
	}
	
	private bool IsSetSkillLimitBreak2Material() {
		IEnumerable<int> materialCardIds = GetCardIds();
		return materialCardIds.Any(id => this.cardModel.Cards.GetCardAndMaster(id).Master.CardType == (int)CardCharacterMaster.CardTypeEnum.SkillLimitBreak2UnionMaterial);
	}

	private bool HasSetSkillEnchantMaterial()
	{
		IEnumerable<int> materialCardIds = GetCardIds();
		return materialCardIds.Any(id => this.cardModel.Cards.GetCardAndMaster(id).Master.CardType == (int)CardCharacterMaster.CardTypeEnum.SkillEnchantUnionMaterial);
	}
	
	/// <summary>
	/// Skill add uses the base and the front material only. A base with 4 or more skills, or one
	/// with no candidate skills, stops here with a message. Each candidate becomes a button
	/// labelled with its probability, e.g. "35%", and tapping it opens the payment dialog for that
	/// skill.
	/// </summary>
	private void SelectSkillDialogWindow() {
		int baseCardId = _deckView.GetCardId( GetBaseCard() );
		int materialCardId = _deckView.GetCardId( GetMaterialCard() );
		CardCharacter baseCard = cardModel.Cards.GetById( baseCardId );
		CardCharacter materialCard = cardModel.Cards.GetById( materialCardId );
		
		if( 4 <= baseCard.Skill.Count ) {
			string message = string.Format( TermDefinition.Instance.CannotUnionSkillsNumMax, 4 );
			GameModel.Current.ShowOkDialog( message );
			return;
		}
		
		List<AddableSkillInfo> addableSkills = GameModel.Current.Union.GetOddsAddSkill(baseCard, materialCard);
		
		if( addableSkills.Count == 0 ) {
			GameModel.Current.ShowOkDialog( TermDefinition.Instance.CannotUnionSkillsNoCandidate );
			return;
		}
		
		var candidates = new List<SkillSelectDialogWindow.ButtonStruct>();
		
		foreach( var addSkill in addableSkills ) {
			var skillMst = GameModel.Current.Master.GetSkillMaster( addSkill.SkillId );
			candidates.Add(new SkillSelectDialogWindow.ButtonStruct(skillMst.SkillName, () => {
				PaymentAddUnionDialogWindow(baseCardId, materialCardId, skillMst, addSkill);
			}, skillMst, addSkill.Probability + "%"));
		}
		
		var skillSelect = this.skillSelectDailogGameObject.GetComponent<SkillSelectDialogWindow>();
		skillSelect.SetDialogData(
			TermDefinition.Instance.UnionSelectTheSkillMessage,
			candidates.ToArray(),
			new SkillSelectDialogWindow.ButtonStruct(TermDefinition.Instance.Close, () => {
				this.uiPanelManager.Dismiss();
			}));
		uiPanelManager.BringIn( uiSkillSelectDialogPanel );
	}
	
	/// <summary>
	/// Refuses a second active skill on a base that already has one. Otherwise it builds the list
	/// of charge items that can raise the odds for this skill rank: ids with a value, resolved to
	/// masters, keeping only items that exist and are sold. It then shows the payment dialog, whose
	/// buttons pay with SP, pay with the first item, open the item picker, or go back.
	/// </summary>
	private void PaymentAddUnionDialogWindow( int baseCardId, int materialCardId, SkillMaster skillMst, AddableSkillInfo addSkill ) {
		CardCharacter card = cardModel.Cards.GetById( baseCardId );
		if( card.HasActiveSkill() && skillMst.getSkillType() == SkillMaster.SkillTypeOptions.Active ) {
			GameModel.Current.ShowDialog( TermDefinition.Instance.AlreadyAddActiveSkillMessage, new CommonDialogWindow.ButtonStruct( TermDefinition.Instance.Close, (f) => {
				GameModel.Current.CloseDialog();
			} ) );
			return;
		}
		
		PaymentDialogWindow payment = this.paymentDailogGameObject.GetComponent<PaymentDialogWindow>() as PaymentDialogWindow;
		payment.SetCardModel(cardModel);
		
		var cpmst = GameModel.Current.Master.GetSkillUnionCPMaster( skillMst.SkillRank );
		var selectableCPItems = new List<ChargeItemMaster>();
		if (cpmst != null) {
			 selectableCPItems = cpmst.ChargeItemIds
				.Where( v => v.HasValue )
				.Select( v => (ChargeItemMaster.ItemId)v.Value )
				.Select( g => GameModel.Current.Master.GetChargeMaster(g) )
				.Where( cpItem => cpItem != null && cpItem.IsSold )
				.ToList();
		}
				
		payment.SetDialogData(
			baseCardId,
			materialCardId, 
			skillMst,
			addSkill,
			selectableCPItems,
			new CommonDialogWindow.ButtonStruct( TermDefinition.Instance.UnionPointSelectionSP, (f) => {
				CapitalCheckAddUnionDialogWindow( baseCardId, materialCardId, skillMst, addSkill, null );
			} ),
			new CommonDialogWindow.ButtonStruct( TermDefinition.Instance.UnionPointSelectionPayment, (f) => {
				// When no item is available, item is null and CapitalCheckAddUnionDialogWindow
				// treats the choice as an SP payment.
				var item = selectableCPItems.Count <= 0 ? null : selectableCPItems[0];
				CapitalCheckAddUnionDialogWindow(baseCardId, materialCardId, skillMst, addSkill, item);
			}),
			new CommonDialogWindow.ButtonStruct( TermDefinition.Instance.UnionPointSelectionPayment, (f) => {
				this.cpSelectPanel.Open();
			} ),
			new CommonDialogWindow.ButtonStruct( TermDefinition.Instance.Back , (f) => {
				this.uiPanelManager.BringIn(this.uiSkillSelectDialogPanel);
			}));
		
		uiPanelManager.BringIn( uiPaymentDialogPanel );
			
		// The item picker reports the chosen item back to the same capital check.
		this.cpSelectPanel.SetData(addSkill, selectableCPItems, (cpItem) => {
			this.CapitalCheckAddUnionDialogWindow(baseCardId, materialCardId, skillMst, addSkill, cpItem);
		});
	}

	/// <summary>
	/// Opens the panel for choosing which skill to limit break. The flag selects the second
	/// limit-break tier. The chosen skill id comes back through ExecSkillLimitBreak.
	/// </summary>
	private void ShowSelectLimitBreakSkillPanel(bool targetSkillLimitBreak2) {
		var limitBreakSelect = this.selectLimitBreakSkillPanel.GetComponent<LimitBreakSkillSelectionPanelController>();
		var interactivePanel = this.selectLimitBreakSkillPanel.GetComponent<EZGUI.UIBistateInteractivePanel>();
		this.uiPanelManager.BringIn(interactivePanel);

		var baseCardId = this._deckView.GetCardId(GetBaseCard());
		var baseCard = this.cardModel.Cards.GetCardAndMaster(baseCardId);

		limitBreakSelect.Initialize(baseCard.Card, ExecSkillLimitBreak, targetSkillLimitBreak2);
		limitBreakSelect.Open();
	}
	
	private void ShowEnchantSkillSelectionPanel(CardCharacter card) {
		this.enchantSkillSelectionPanel.Initialize(card, this.ExecSkillEnchant);
		this.enchantSkillSelectionPanel.Open();
	}

	/// <summary>
	/// Shows the animation panel, takes the before snapshot and sends the limit break with the
	/// first material id. On error the animation stops, the panel closes and the materials stay. On
	/// success the materials are removed while the animation runs, and the result window opens when
	/// it ends.
	/// </summary>
	private void ExecSkillLimitBreak(int skillId) {
		var skillMaster = GameModel.Current.Master.GetSkillMaster(skillId);
		var view = unionAnimationPanel.GetComponent<UnionAnimationView>();

		var baseCardId = _deckView.GetCardId(GetBaseCard());
		var materialCardIds = GetCardIds();

		uiPanelManager.BringIn(unionAnimationPanel.GetComponent<EZGUI.UIBistateInteractivePanel>());
		view.SetData(cardModel, baseCardId, materialCardIds, limitBreakSkillId: skillId);

		beforeCard = cardModel.Cards.GetCardAndMaster(baseCardId).Card;

		cardModel.UnionLimitBreakSkill(skillId, baseCardId, materialCardIds.ToArray()[0])
		.OnComplete(t => {
			if (t.Error != null) {
				view.FinishAnimation();
				this.uiPanelManager.Dismiss();
				return;
			}
			view.StartSkillLimitBreakAnimation(t.Result.Card, () => {
				this.uiPanelManager.Dismiss();
				this.CompleteAddUnionNormalDialog(t.Result.HelpMessage, t.Result.Card, 
					string.Format(TermDefinition.Instance.SkillLimitBreakTipsMessage, skillMaster.SkillName));
			});
			this.RemoveMaterialCards();
		});
	}
	
	/// <summary>
	/// Warns before enchanting when the card could still be aroused and the chosen skill is the one
	/// in the card's own master. The card counts as arousable when the master says so, or when its
	/// rarity value is at least 6, an arousal rarity exists for it and it has not been aroused yet.
	/// Confirming the warning runs the same enchant as the no-warning path.
	/// </summary>
	private void ExecSkillEnchant(CardCharacter card, int skillId) {
		var materialCardIds = GetCardIds();
		var masterData = card.GetCardMaster();
		var couldBeArousalCard = (6 <= (int)masterData.Rarity) && GameModel.Current.Master.ExistsArousalRarity(masterData.Rarity);
		var couldBeArousal = masterData.IsArousable || (couldBeArousalCard && !masterData.HasBeenArousal);
		var isNotArousedSkill = masterData.SkillId == skillId;
		var isBadSkillWarningNeeded = couldBeArousal && isNotArousedSkill;
		if (!isBadSkillWarningNeeded) {
			this.ExecSkillEnchantInternal(card.CardId, skillId, materialCardIds);
		} else {
			var terms = TermDefinition.Instance;
			var warning = "[#FF3C3C]" + string.Format(terms.UnionEnchantNotArousedSkillWarningMessage, 12);
			GameModel.Current.ShowDialog(warning, new CommonDialogWindow.ButtonStruct(terms.Union, _ => {
				this.ExecSkillEnchantInternal(card.CardId, skillId, materialCardIds);
				GameModel.Current.CloseDialog();
			}), new CommonDialogWindow.ButtonStruct(terms.Close, _ => {
				GameModel.Current.CloseDialog();
			}));
		}
	}

	/// <summary>
	/// Shows the animation panel, takes the before snapshot and sends the enchant using the first
	/// material. After the animation, skills that became newly enchanted are listed in a dialog
	/// first, and the result window opens when it is closed. If none did, the result window opens
	/// directly.
	/// </summary>
	private void ExecSkillEnchantInternal(int baseCardId, int skillId, IEnumerable<int> materialCardIds)
	{
		uiPanelManager.BringIn (unionAnimationPanel.GetComponent<EZGUI.UIBistateInteractivePanel>());

		beforeCard = cardModel.Cards.GetCardAndMaster (baseCardId).Card;

		var view = unionAnimationPanel.GetComponent<UnionAnimationView>();
		view.SetData(cardModel, baseCardId, materialCardIds, limitBreakSkillId: skillId);

		var materialCardId = materialCardIds.First();
		this.cardModel.UnionEnchantSkill(skillId, baseCardId, materialCardId)
			.OnComplete (t => {
			// On error, the animation panel is dismissed and the materials are kept.
			if(t.Error != null) {
				view.FinishAnimation();
				this.uiPanelManager.Dismiss();
				return;
			}
			 
			// Materials are cleared as soon as the server confirms, before the animation finishes.
			this.RemoveMaterialCards();

			view.StartSkillEnchantAnimation(t.Result.Card, () => {
				var skillMaster = GameModel.Current.Master.GetSkillMaster(skillId);
				this.uiPanelManager.Dismiss ();
				Action action = () => this.CompleteAddUnionNormalDialog(t.Result.HelpMessage, t.Result.Card, string.Format(TermDefinition.Instance.SkillEnchantTipsMessage, skillMaster.SkillName));
				var enchantMessage = GetEnchantedSkillsMessage(t.Result.Card);
				if (!String.IsNullOrEmpty(enchantMessage))
				{
					GameModel.Current.Dialog.ShowCloseDialog(
						string.Empty,
						enchantMessage, action);
				}
				else
				{
					action();
				}
			});
		});
	}
	
	/// <summary>
	/// Builds warning text: one line for rarity/union-related materials, and another when the base
	/// has hit its parameter limit. It then opens the general union window. Whether this is an
	/// arousal is decided once here, and the window's confirm action runs either ExecArousal or
	/// ExecNormalUnion. The before snapshot is taken while the window is shown, before the player
	/// confirms.
	/// </summary>
	private void ExecNormalUnionDialogWindow() {
		var baseCardId = _deckView.GetCardId( GetBaseCard() );
		var materialCardIds = GetCardIds();
		CardMasterPair card = cardModel.Cards.GetCardAndMaster( baseCardId );
		
		var attention = string.Empty;
		if( cardModel.CheckRarity( materialCardIds, Rarity.GeruRare ) || cardModel.CheckUnion( materialCardIds )) {
			attention = TermDefinition.Instance.UnionRarityLevelWarningMessage + "\n";
		}
		if( cardModel.CheckLimitParameter( baseCardId ) ) {
			attention += TermDefinition.Instance.UnionMultiLevelUpMaxParameterWarningMessage;
		}
		
		GeneralUnionWindow unionWindow = unionWindowGameObject.GetComponent<GeneralUnionWindow>();
		UIBistateInteractivePanel uiUnionWindowPanel = unionWindowGameObject.GetComponent<UIBistateInteractivePanel>() as UIBistateInteractivePanel;
		uiPanelManager.BringIn( uiUnionWindowPanel );
		
		var isArousal = GameModel.Current.Union.CheckArousal(baseCardId, materialCardIds);
		
		unionWindow.ShowDialog(
			cardModel,
			baseCardId,
			materialCardIds,
			attention,
			isArousal,
			CompleteAddUnionNormalDialog,
			() => {
				if (isArousal) {
					ExecArousal(baseCardId, materialCardIds);
				} else {
					ExecNormalUnion(baseCardId, materialCardIds);
				}
			});
		
		beforeCard = card.Card;
	}
	
	/// <summary>
	/// Checks funds for a skill add. With an item, CP is compared with the item's price; otherwise
	/// SP is compared with UnionSkillCost. A CP shortage opens the shop popup for that item, and an
	/// SP shortage shows the required and current points. Enough funds lead to the confirmation
	/// dialog.
	/// </summary>
	private void CapitalCheckAddUnionDialogWindow( int baseCardId, int materialCardId, SkillMaster skillMst, AddableSkillInfo addSkill, ChargeItemMaster purchaseItem ) {
		int reqCapital;
		int capital;
		string requireMessage;
		if (purchaseItem != null) {
			reqCapital = purchaseItem.Price;
			capital = GameModel.Current.User.UserPoint.Cp;
			requireMessage = TermDefinition.Instance.NecessaryCPoint;
		} else {
			reqCapital = GameModel.Current.User.UnionSkillCost;
			capital = GameModel.Current.User.UserPoint.Sp;
			requireMessage = TermDefinition.Instance.NecessaryPoint;
		}
		
		if( capital < reqCapital ) {
			if (purchaseItem != null) {
				GameModel.Current.ChargeItemPopupController.ShopNotEnoughCPPopup(purchaseItem.ChargeItemId, reqCapital);
			} else {
				GameModel.Current.ShowDialog( TermDefinition.Instance.PointIsNotEnough + "\n" + rareCardFontColor + string.Format( requireMessage, reqCapital, capital ), new CommonDialogWindow.ButtonStruct( TermDefinition.Instance.Ok, (f) => {
					GameModel.Current.CloseDialog();
				} ) );
			}
		} else {
			ConfirmAddUnionDialogWindow( baseCardId, materialCardId, skillMst, addSkill, purchaseItem );
		}
	}
	
	/// <summary>
	/// Shows the materials to be used, the skill to be tried, the success chance (raised by the
	/// item if there is one) and the price. Submit closes the dialog, the panels and the item
	/// picker, then passes through the warning window before ExecAddUnion. Back reopens the payment
	/// dialog.
	/// </summary>
	private void ConfirmAddUnionDialogWindow( int baseCardId, int materialCardId, SkillMaster skillMst, AddableSkillInfo addSkill, ChargeItemMaster purchaseItem ) {
		string probabilityMessage = string.Empty;
		string priceMessage = string.Empty;
		if (purchaseItem != null) {
			double probability = GetPaymentProbability(addSkill.Probability, purchaseItem);
			probabilityMessage = string.Format( TermDefinition.Instance.UnionAddSkillCPChance, probability );
			priceMessage = string.Format( TermDefinition.Instance.NecessaryCPoint, purchaseItem.Price, GameModel.Current.User.UserPoint.Cp );
		} else {
			probabilityMessage = string.Format( TermDefinition.Instance.UnionAddSkillSPChance, addSkill.Probability );
			priceMessage = string.Format( TermDefinition.Instance.NecessaryPoint, GameModel.Current.User.UnionSkillCost, GameModel.Current.User.UserPoint.Sp );
		}
		string materials = string.Empty;
		materials = GetMaterialCardNameList( TermDefinition.Instance.UseAsMaterial );
		materials += string.Format( TermDefinition.Instance.UnionAddSkillStartChallenge, skillMst.SkillName );
		
		GameModel.Current.ShowDialog( materials + "\n\n" + probabilityMessage + "\n\n[#FF3C3C]" + priceMessage, new CommonDialogWindow.ButtonStruct( TermDefinition.Instance.Submit, (string f) => {
			GameModel.Current.CloseDialog();
			uiPanelManager.Dismiss();
			cpSelectPanel.Close();
			UnionWarningWindow unionWarning = unionWarningObject.GetComponent<UnionWarningWindow>();
			
			unionWarning.ShowDialog( cardModel, baseCardId, new int [] { materialCardId }, skillMst, () => {
				ExecAddUnion( skillMst.SkillId, purchaseItem );
			} );
		}), new CommonDialogWindow.ButtonStruct( TermDefinition.Instance.Back, (string f) => {
			GameModel.Current.CloseDialog();
			PaymentAddUnionDialogWindow( baseCardId, materialCardId, skillMst, addSkill );
		} ) );
	}
	
	/// <summary>
	/// Runs a level-up union with the animation panel. On success it plays the animation and clears
	/// the materials at once. When the animation ends it lists any grown enchant levels, replaces
	/// the changed card in the global card set and opens the result window. On error the animation
	/// stops and the panel closes.
	/// </summary>
	private void ExecNormalUnion(int baseCardId, IEnumerable<int> materialCardIds) {
		var view = unionAnimationPanel.GetComponent<UnionAnimationView>();

		uiPanelManager.BringIn( unionAnimationPanel.GetComponent<EZGUI.UIBistateInteractivePanel>() );
		view.SetData(cardModel, baseCardId, materialCardIds);
		this._ExecNormalUnion(baseCardId, materialCardIds, null,
			(res) => {
				view.StartAnimation(res.Card, () => {
					uiPanelManager.Dismiss();
					Action action = () => {
						if (res.ChangeCard != null) {
							GameModel.Current.Card.Cards.Replace(res.ChangeCard);
						}
						this.CompleteAddUnionNormalDialog(res.HelpMessage, res.Card);
					};
					
					var enchantMessage = GetGrewSkillEnchantsMessage(res.Card);
					if (!String.IsNullOrEmpty(enchantMessage))
					{
						GameModel.Current.Dialog.ShowCloseDialog(
							string.Empty,
							enchantMessage, action);
					}
					else
					{
						action();
					}
				});
				RemoveMaterialCards();
			},
			() => {
				view.FinishAnimation();
				uiPanelManager.Dismiss();
			});
	}
	
	/// <summary>
	/// The base card number and the first material's type are read before the request, while the
	/// cards still exist, and are passed to the arousal animation. On error the arousal view
	/// closes.
	/// </summary>
	private void ExecArousal(int baseCardId, IEnumerable<int> materialCardIds)
	{
		var baseCardNumber = cardModel.Cards.GetCardAndMaster(baseCardId).Card.CardNumber;
		var materialCardType = cardModel.Cards.GetCardAndMaster(materialCardIds.First()).Master.CardType;
		this._ExecNormalUnion(baseCardId, materialCardIds, null,
			(res) => {
				this.arousalEffectView.Open();
				this.arousalEffectView.StartAnimation(baseCardNumber, res.Card.CardNumber, (CardCharacterMaster.CardTypeEnum)materialCardType, () => {
					this.CompleteAddUnionNormalDialog(res.HelpMessage, res.Card);
				});
				this.RemoveMaterialCards();
			},
			() => {
				this.arousalEffectView.Close();
			});
	}
	
	/// <summary>
	/// Sends the level-up request and calls exactly one of onSuccess or onError. Both shown callers
	/// pass a null item, so isPurchase is false for them.
	/// </summary>
	private void _ExecNormalUnion(int baseCardId, IEnumerable<int> materialCardIds, ChargeItemMaster purchaseItem
		, Action<UnionLevelUpResponse> onSuccess, Action onError) {
		bool isPurchase = (purchaseItem != null);
		this.cardModel.UnionLevelUp(baseCardId, materialCardIds, isPurchase).OnComplete(t => {
			if (t.Error == null) {
        		onSuccess(t.Result);
        	} else {
        		onError();
        	}
		});
	}
	
	/// <summary>
	/// Reads the base and front material ids when the union runs, then sends the skill add with the
	/// item id or null. When the response arrives it replaces the changed card, shows the result
	/// and clears the materials.
	/// </summary>
	private void ExecAddUnion( int skillNo, ChargeItemMaster purchaseItem ) {
		int baseCardId = _deckView.GetCardId( GetBaseCard() );
		int materialCardId = _deckView.GetCardId( GetMaterialCard() );
		
		cardModel.UnionAddSkill( baseCardId, materialCardId, skillNo, purchaseItem != null ? new int?(purchaseItem.ChargeItemId) : null, (res) => {
			if( res.ChangeCard != null ) {
				GameModel.Current.Card.Cards.Replace( res.ChangeCard );
			}
			CompleteAddUnionSkillDialog( res, GameModel.Current.Master.GetSkillMaster( skillNo ).SkillName );
			RemoveMaterialCards();
		} );
	}
	
	/// <summary>
	/// Maps the result type to its headline and then resets the colour. An unlisted type returns
	/// only the colour tag.
	/// </summary>
	private string GetCompleteMessage( CardSet.UnionResultType resultType ) {
		string message = string.Empty;
		switch( resultType ) {
		case CardSet.UnionResultType.Failure:
			message += TermDefinition.Instance.UnionFailureMessage;
			break;
		case CardSet.UnionResultType.Success:
			message += TermDefinition.Instance.UnionSuccessMessage;
			break;
		case CardSet.UnionResultType.GreatSuccess:
			message += TermDefinition.Instance.UnionGreatSuccessMessage;
			break;
		}
		
		return message + normalFontColor;
	}
	
	/// <summary>
	/// Builds the skill-add result: headline, skill name in brackets, the matching outcome
	/// sentence, the names of the consumed materials captured in OnPressUnion, and the server's
	/// help message.
	/// </summary>
	private void CompleteAddUnionSkillDialog( UnionAddSkillResponse res, string skillName ) {
		string resultMessage = GetCompleteMessage((CardSet.UnionResultType)res.ResultType) + "\n";
		resultMessage += " [" + skillName + "] ";
		switch( (CardSet.UnionResultType)res.ResultType ) {
		case CardSet.UnionResultType.Failure:
			resultMessage += TermDefinition.Instance.UnionAddSkillFailureMessage;
			break;
		case CardSet.UnionResultType.Success:
			resultMessage += TermDefinition.Instance.UnionAddSkillSuccessMessage;
			break;
		case CardSet.UnionResultType.GreatSuccess:
			resultMessage += TermDefinition.Instance.UnionAddSkillGreatSuccessMessage;
			break;
		}
		
		string materials = string.Empty;
		materials = GetMaterialCardNameList( TermDefinition.Instance.WasDeleted );
		GameModel.Current.ShowDialog( resultMessage + "\n" + materials + "\n" + res.HelpMessage, new CommonDialogWindow.ButtonStruct( TermDefinition.Instance.Ok, (string f) => {
			GameModel.Current.CloseDialog();
		}));
	}
    
	/// <summary>
	/// Default result caption used when a path has no tips message of its own.
	/// </summary>
	private void CompleteAddUnionNormalDialog(string helpMessage, CardCharacter card)
	{
		CompleteAddUnionNormalDialog(helpMessage, card, "[#24162A]" + TermDefinition.Instance.UnionComplete);
	}

	/// <summary>
	/// Opens the result window with the before snapshot, the material masters captured in
	/// OnPressUnion and the new card, then resets the material counter to 0.
	/// </summary>
	private void CompleteAddUnionNormalDialog( string helpMessage, CardCharacter card, string unionResultMessage ) {
		UnionResultWindow unionResult = unionResultWindowGameObject.GetComponent<UnionResultWindow>();
		UIBistateInteractivePanel uiUnionResultPanel = unionResultWindowGameObject.GetComponent<UIBistateInteractivePanel>() as UIBistateInteractivePanel;
		uiPanelManager.BringIn( uiUnionResultPanel );
		
		unionResult.ShowDialog(
			this.beforeCard,
			helpMessage,
			this.materialCardMasterLists,
			card,
			"[#24162A]" + unionResultMessage);
			
		SetMaterialCardCount( 0 );
	}
	
	/// <summary>
	/// Pairs skills from before and after by SkillId. It keeps those that were enchanted both times
	/// with a higher level afterwards, e.g. level 1 to 2, and joins one message per skill with
	/// blank lines. It returns an empty string when none grew.
	/// </summary>
	private string GetGrewSkillEnchantsMessage(CardCharacter card)
	{
		var skillsBefore = this.beforeCard.Skill.Where(s => s != null);
		var skillsAfter = card.Skill.Where(s => s != null);

		Func<Skill, Skill, bool> hasGrown = (before, after) =>
			before.HasEnchanted() && after.HasEnchanted() && before.EnchantLevel < after.EnchantLevel;

		var messages = skillsBefore.InnerJoin(skillsAfter, before => before.SkillId, after => after.SkillId,
			(before, after) => new { before, after
		})
		.Where(ss => hasGrown(ss.before, ss.after)).Select(ss => GetGrewSkillEnchantMessage(ss.before, ss.after));

		return string.Join("\n\n", messages.ToArray());
	}
	
	private string GetGrewSkillEnchantMessage(Skill before, Skill after)
	{
		var terms = TermDefinition.Instance;
		var skillMaster = after.GetSkillMaster();
		var skill = "[#FF3C3C]" + skillMaster.SkillName;
		var skillEnchantMaster = after.GetSkillEnchantMaster();
		var levelBefore = skillEnchantMaster.NameWithLevel(before.EnchantLevel);
		var levelAfter = string.Format(terms.SkillEnchantLevel, after.EnchantLevel);
		return string.Format(TermDefinition.Instance.SkillEnchantHasGrown, skill, levelBefore, levelAfter);
	}

	/// <summary>
	/// Same pairing as above, but it keeps skills that had no enchant before and have one
	/// afterwards.
	/// </summary>
	private string GetEnchantedSkillsMessage(CardCharacter card)
	{
		var skillsBefore = this.beforeCard.Skill.Where(s => s != null);
		var skillsAfter = card.Skill.Where(s => s != null);

		Func<Skill, Skill, bool> isNewlyEnchanted = (before, after) =>
			!before.HasEnchanted() && after.HasEnchanted();

		var messages = skillsBefore.InnerJoin(skillsAfter, before => before.SkillId, after => after.SkillId,
			(before, after) => new { before, after
		})
		.Where(ss => isNewlyEnchanted(ss.before, ss.after)).Select(ss => GetEnchantedSkillMessage(ss.after));

		return string.Join("\n\n", messages.ToArray());
	}	
	
	private string GetEnchantedSkillMessage(Skill skill){
		var terms = TermDefinition.Instance;
		var skillMaster = skill.GetSkillMaster();
		var skillName = "[#FF3C3C]" + string.Format(terms.SkillText, skillMaster.SkillName, skill.SkillLevel);
		var skillEnchantMaster = skill.GetSkillEnchantMaster();
		var enchantName = skillEnchantMaster.NameWithLevel(skill.EnchantLevel);
		return string.Format(terms.SkillHasEnchanted, skillName, enchantName);
	}
	
	/// <summary>
	/// Builds a line like "name  before→after(+diff)" with a colour reset after each number. With
	/// isDouble false, 100 and 120 print as 100, 120 and (+20); with true they print with one
	/// decimal, such as 100.0.
	/// </summary>
	private string StatusFormat( string name, double before, double after, bool isDouble ) {
		double upStatus = after - before;
		string format = isDouble ? "f1" : "f0";
		
		string beforeResult = "{1:" + format + "}";
		string afterResult = "{2:" + format + "}";
		string upPowerResult = "(+{3:" + format + "})";
		
		beforeResult += normalFontColor;
		afterResult += normalFontColor;
		
		string result = "{0:s}  " + beforeResult + TermDefinition.Instance.RightArrow + afterResult + upPowerResult + "\n";
		
		return string.Format( result, name, before, after, upStatus );
	}
	
	/// <summary>
	/// Lists only materials that still hold troops, with their troop count. Names of Gold rarity or
	/// higher are highlighted.
	/// </summary>
	private string GetMaterialCardsNameAndTroopList( IEnumerable<int> materialCardIds ) {
		string result = string.Empty;
		foreach( int materialCardId in materialCardIds ) {
			CardMasterPair materialCard = cardModel.Cards.GetCardAndMaster( materialCardId );
			if( materialCard.Card.TroopCount > 0 ) {
				string name = materialCard.Master.CharacterName;
				if ( materialCard.Master.Rarity >= CardCharacterMaster.RarityOptions.Gold ) {
					name = rareCardFontColor + name + normalFontColor;
				}
				result += "[" + name + "] " + materialCard.Card.TroopCount + TermDefinition.Instance.CardTroopCount + "\n";
			}
		}
		return result;
	}
	
	/// <summary>
	/// Adds the given suffix to each captured material name, one line per name. It is empty if no
	/// names were captured.
	/// </summary>
	private string GetMaterialCardNameList( string str ) {
		string result = string.Empty;
		foreach( string name in materialCardsName ) {
			result += "[" + name + "] " + str + "\n";
		}
		
		return result;
	}
	
	/// <summary>
	/// Clears and refills the name and master snapshots in the order of the given ids, highlighting
	/// names of Gold rarity or higher.
	/// </summary>
	private void SetMaterialCardsNameList( IEnumerable<int> materialCardIds ) {
		materialCardsName.Clear();
		materialCardMasterLists.Clear();
		foreach( int materialCardId in materialCardIds ) {
			CardMasterPair materialCard = cardModel.Cards.GetCardAndMaster( materialCardId );
			
			string name = materialCard.Master.CharacterName;
			if ( materialCard.Master.Rarity >= CardCharacterMaster.RarityOptions.Gold ) {
				name = rareCardFontColor + name + normalFontColor;
			}
			materialCardsName.Add( name );
			materialCardMasterLists.Add( materialCard.Master );
		}
	}
	
	/// <summary>
	/// Adds the item's bonus to the base chance and caps it at 100. For example, 40 + 30 gives 70,
	/// and 80 + 30 gives 110, which is capped to 100. A null item, or an item with no bonus,
	/// returns the base chance unchanged.
	/// </summary>
	public double GetPaymentProbability(double baseProbability, ChargeItemMaster purchaseItem) {
		if (purchaseItem == null) {
			return baseProbability;
		}
		double ret = baseProbability;
		if (purchaseItem.Value != null) {
			ret += purchaseItem.Value.Value;
		}
		if (100 < ret) {
			ret = 100;
		}
		return ret;
	}
	
	/// <summary>
	/// Shows the material count over the fixed MaxMaterialCards, e.g. "3/10" after the material
	/// term.
	/// </summary>
	private void SetMaterialCardCount( int num ){
		materialCardNumText.Text = TermDefinition.Instance.Material + " " + num + "/" + MaxMaterialCards; 
	}
	
	/// <summary>
	/// Hides every hint, then shows at most one, by priority: limit break, arousal, skill limit
	/// break (either tier), skill enchant. It shows nothing when there is no base card, in
	/// skill-add mode, or when the base is a village card.
	/// </summary>
	private void ShowUnionFeedBack() {
		GameObject baseCard = GetBaseCard();
		if( baseCard != null ) {
			int baseCardId = _deckView.GetCardId( baseCard );
			IEnumerable<int> materialCardIds = GetCardIds();
			
			HideUnionFeedBack();
			
			if( ( _currentUnionType == UNION_TYPE.UNION_NORMAL ) && ( baseCard != null ) ) {
				CardMasterPair baseCardMaster = cardModel.Cards.GetCardAndMaster( baseCardId );
				
				if (baseCardMaster.Master.IsVillageCard) {
					return;
				}
				
				bool isLimitBreak = GameModel.Current.Union.CheckLimitBreak( baseCardId, materialCardIds, false );
				bool isArousal = GameModel.Current.Union.CheckArousal(baseCardId, materialCardIds);
				bool isSkillLimitBreak = this.IsSetSkillLimitBreakMaterial() && baseCardMaster.Card.HasSkillThatCanLimitBreak();
				bool isSkillLimitBreak2 = this.IsSetSkillLimitBreak2Material() && baseCardMaster.Card.HasSkillThatCanLimitBreak2();
				bool isSkillEnchant = this.HasSetSkillEnchantMaterial() && baseCardMaster.Card.HasEnchantableSkill();
				
				if( isLimitBreak ) {
					LimitBreakFeedBack( baseCardId, materialCardIds );
				} else if(isArousal) {
					ArousalFeedBack(baseCardId, materialCardIds);
				} else if( isSkillLimitBreak || isSkillLimitBreak2 ) {
					Utility.SetActiveRecursively( skillLimitBreakLabel, true );
				} else if( isSkillEnchant ) {
					Utility.SetActiveRecursively( skillEnchantLabel, true );
				}
			}
		}
	}
	
	/// <summary>
	/// Shows the limit-break label when the maximum limit break is possible. Otherwise it opens the
	/// balloon with a highlighted message.
	/// </summary>
	private void LimitBreakFeedBack( int baseCardId, IEnumerable<int> materialCardIds ) {
		bool isMaxValid = ( GameModel.Current.Union.IsLimitBreakMaxValid( baseCardId, materialCardIds ) == UnionModel.LimitBreakability.Possible );
		
		if( isMaxValid ) {
			Utility.SetActiveRecursively( limitBreakLabel, true );
		} else {
			Utility.SetActiveRecursively( popupBalloon, true );
			SpriteText popupText = popupBalloon.GetComponentInChildren<SpriteText>();
			if( popupText != null ) {
				popupText.Text = rareCardFontColor + TermDefinition.Instance.LimitBreakInvalidMessage;
			}
		}
	}
	
	/// <summary>
	/// Shows the arousal label only when the union model confirms that arousal is possible.
	/// </summary>
	private void ArousalFeedBack( int baseCardId, IEnumerable<int> materialCardIds ) {
		bool isArousalPossible = GameModel.Current.Union.CheckArousal(baseCardId, materialCardIds);
		if( isArousalPossible ) {
			Utility.SetActiveRecursively( arousalLabel, true );
		}
	}
	
	/// <summary>
	/// Turns off every union hint object so a refresh starts from a blank state.
	/// </summary>
	private void HideUnionFeedBack() {
		Utility.SetActiveRecursively( popupBalloon, false );
		Utility.SetActiveRecursively( limitBreakLabel, false );
		Utility.SetActiveRecursively( skillLimitBreakLabel, false );
		Utility.SetActiveRecursively( arousalLabel, false );
		Utility.SetActiveRecursively( skillEnchantLabel, false );
	}

	/// <summary>
	/// Collects the ids of the stacked materials and the front material in GetMaterialCards order
	/// and skips an empty front slot. Callers that use First() therefore get the first stacked card
	/// in that order, or the front card when the stack is empty.
	/// </summary>
	private IEnumerable<int> GetCardIds() {
		var ids = new List<int>();
		foreach( GameObject card in GetMaterialCards() ) {
			if( card != null ) {
				ids.Add( _deckView.GetCardId( card ) );
			}
		}
		
		return ids;
	}
	
	/// <summary>
	/// Sort options offered in the union list, saved under the ProfKey. Rarity sorts in descending
	/// order; every other option uses the default direction.
	/// </summary>
	private SortConfig CreateSortConfig()
	{
		var sortConf = new SortConfig { ProfKey = "keySortUnionBase",
			OrderList = new [] {
				new OrderSetting() {Type = (int)SortConfig.SortOrderOptions.ID},
				new OrderSetting() {Type = (int)SortConfig.SortOrderOptions.LEVEL},
				new OrderSetting() {Type = (int)SortConfig.SortOrderOptions.HEIGHT},
				new OrderSetting() {Type = (int)SortConfig.SortOrderOptions.ATTACK},
				new OrderSetting() {Type = (int)SortConfig.SortOrderOptions.RARITY, Descending = true},
				new OrderSetting() {Type = (int)SortConfig.SortOrderOptions.ELEMENT},
				new OrderSetting() {Type = (int)SortConfig.SortOrderOptions.PHYSICAL},
				new OrderSetting() {Type = (int)SortConfig.SortOrderOptions.INTELLIGENCE},
				new OrderSetting() {Type = (int)SortConfig.SortOrderOptions.AGILITY},
				new OrderSetting() {Type = (int)SortConfig.SortOrderOptions.SKILL_ID},
				new OrderSetting() {Type = (int)SortConfig.SortOrderOptions.CARD_TYPE},
				new OrderSetting { Type = (int)SortConfig.SortOrderOptions.CARD_GENRE },
				new OrderSetting() {Type = (int)SortConfig.SortOrderOptions.KINDNESS_EXP},
				new OrderSetting() {Type = (int)SortConfig.SortOrderOptions.LAST_MODIFIED},
				new OrderSetting() {Type = (int)SortConfig.SortOrderOptions.LAST_PASSIVE_MODIFIED},
				new OrderSetting {Type = (int)SortConfig.SortOrderOptions.COST},
				new OrderSetting {Type = (int)SortConfig.SortOrderOptions.ARMOR_WEAPON},
				new OrderSetting {Type = (int)SortConfig.SortOrderOptions.SKILL_LIMIT_BREAK_RATIO},
			}
		};
		return sortConf;
	}
}
