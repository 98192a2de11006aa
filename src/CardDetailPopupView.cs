/*
 * Shows a popup with one card's details and the actions for it: selling the card, toggling its
 * protection lock, showing the element-resistance chart and the linked assist card, and opening
 * the full-screen illustration. The public PopupFromCardList or PopupFromSortie methods store the
 * models and view status, then Popup builds the troop subview and SetData fills every subview from
 * a CardMasterPair. Lock taps only change isLocked locally; ChangeCardProtectionState sends the
 * change to the server before a close, sell, reload or card switch, and runs that action as its
 * callback. The chart, assist view, troop view and illustration clone are created on demand and
 * destroyed in OnDisable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Card;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using System;
using Solleren.TSS.ViewModels;

/// <summary>
/// Passes itself to moraleView.SetDetail and to the assist card info view through
/// SetEventInterface, so those views can call back into this popup.
/// </summary>
public class CardDetailPopupView : GameEventDrivenBehavior, ICardDetailPopupViewEvent
{
	/// <summary>
	/// Instantiated by CreateCardTroopView for the deck, duel, sortie, takeover, war card selector
	/// and tower view types.
	/// </summary>
	[SerializeField] private GameObject troopViewPrefab;
	/// <summary>
	/// Instantiated instead of troopViewPrefab for the War, WarSortie and Strife view types.
	/// </summary>
	[SerializeField] private GameObject warTroopViewPrefab;
	[SerializeField] private CardStatusView statusView;
	[SerializeField] private CardSkillView skillView;
	[SerializeField] private CardMoraleView moraleView;
	[SerializeField] private GameObject resistanceChart;
	/// <summary>
	/// Instantiated on the first tap of the assist button; the instance is kept in
	/// assistCardInfoView.
	/// </summary>
	[SerializeField] private Prefab assistCardInfoViewPrefab;
	[SerializeField] private SpriteText deploymentInfo;
	[SerializeField] private UIButton backButton;
	[SerializeField] private UIButton sellCardButton;
	[SerializeField] private UIButton elementChartButton;
	[SerializeField] private UIButton assistCardButton;
	[SerializeField] private UIButton lockCardButton;
	[SerializeField] private SimpleSprite lockCardIcon;
	[SerializeField] private SimpleSprite cardDetailIllust;
	[SerializeField] private SpriteText skillLevel;
	[SerializeField] private PackedSprite loadingIcon;
	/// <summary>
	/// Assigned to the illustration renderer while the card texture is still loading.
	/// </summary>
	[SerializeField] private Material loadingMaterial;
	[SerializeField] private GameObject cardIllustPrefab;	
	/// <summary>
	/// Its _TintColor is rewritten on each popup, so every renderer using this material changes
	/// colour with it.
	/// </summary>
	[SerializeField] private Material allViewCommonBGMaterial;
	[SerializeField] private GameObject arousalBackground;
	[SerializeField] private GameObject arousalBackgroundForLegend;
	[SerializeField] private GameObject arousalTroopBackground;
	[SerializeField] private SimpleSprite arousalIcon;

	// ビューモード用
	private Material cardDetailIllustMaterial = null;
	/// <summary>
	/// Created with cardClone on the first illustration tap and reused afterwards.
	/// </summary>
	private CardIllustView cardIllustView = null;
	
	// 編集中ユニット
	private Solleren.TSS.RPC.Unit editingUnit = null;
	
	/// <summary>
	/// Both toggles are reset to false in OnEnable, so each opening starts with the chart and the
	/// assist view hidden.
	/// </summary>
	private bool showElements = false;
 	private bool showAssist = false;
	/// <summary>
	/// The two flags differ only while a lock tap has not yet been sent; ChangeCardProtectionState
	/// compares them to decide whether a server request is needed.
	/// </summary>
	private bool protectionFlag = false;			// DBから読み込んだ保護フラグ
	private bool isLocked = false;					// 保護フラグ
	/// <summary>
	/// Must be set before Popup runs, because CreateCardTroopView and SetData both read it.
	/// </summary>
	private CardDetailViewStatus viewStatus;
	
	/// <summary>
	/// Holds the full-screen illustration object; null until the first illustration tap.
	/// </summary>
	private GameObject cardClone = null;
	private GameObject chartClone = null;
	/// <summary>
	/// Compared inside the illustration load callback so that a texture arriving for a previously
	/// shown card is ignored.
	/// </summary>
	private int CardNumber { get; set; }

	/// <summary>
	/// The card shown at present; replaced by each SetData call.
	/// </summary>
	private CardMasterPair pair = null;
	private CardModelBase cardModel = null;
	private MapModelBase mapModel = null;

	// タイプ別ビュー外観
	private GameObject troopViewInstance = null;
	/// <summary>
	/// Stays null for Dungeon and for any view type that CreateCardTroopView does not list, so code
	/// that uses it checks for null first.
	/// </summary>
	private ICardTroopView cardTroopView = null;

	// 削除成功時などにビューを閉じるためのハンドラ
	private Action OnBackButtonCallBack = null;
	/// <summary>
	/// When null, the sell button is disabled in Popup.
	/// </summary>
	private Action OnSellButtonCallBack = null;
	/// <summary>
	/// Invoked before the assist deck scene change when the current scene is WarCardSelector and no
	/// unit is being edited.
	/// </summary>
	private Action saveDelegate = null;
	private Action OnCardSkillChange = null;
	/// <summary>
	/// Both tutorial delegates are kept so they can be passed to a troop view that is created
	/// later.
	/// </summary>
	private Action<GameObject> onCreateProductView = null;
	private Action<Tutorial, Vector3> troopProductionTutorialChanged = null;

	private readonly Color basicBGColor = new Color( 0.19f, 0.16f, 0.2f, 1.0f );
	/// <summary>
	/// Fully transparent tint used for awakened cards, leaving only the arousal background objects
	/// visible.
	/// </summary>
	private readonly Color arousalBGColor = new Color( 0.0f, 0.0f, 0.0f, 0.0f );

	// BGテクスチャのUV値
	private readonly Rect arousalIconBeforeUV = new Rect( 0.0f, 0.60546875f, 0.68359375f, 0.1953125f );
	private readonly Rect arousalIconAfterUV =  new Rect( 0.0f, 0.8046875f, 0.68359375f, 0.1953125f );
	private readonly Rect arousalIconAfterUVForLegend = new Rect( 0.0f, 0.1046875f, 0.68359375f, 0.1953125f );

	/// <summary>
	/// Set from the card in SetData and reset to -1 when the popup closes.
	/// </summary>
	public int SelectCardID { get; private set; }

	public enum CardDetailSubViewClosedActionType : int 
	{
		NoAction = 0,
		ReopenCardDetail
	}

	/// <summary>
	/// Local position given to the full-screen illustration clone.
	/// </summary>
	private static readonly Vector3 fullScreenIllustPos = new Vector3( 0.0f, 0.0f, -10.0f );

	protected override void SubscribeModel( GameModel.ChildModels model )
	{		
		// A queue update for this card and a full model sync both lead to a redraw through Reload.
		model.Card.TroopQueue.Updated += OnTroopQueueUpdated;
		GameModel.Current.Synchronized += Reload;
	}

	protected override void UnsubscribeModel( GameModel.ChildModels model )
	{
		model.Card.TroopQueue.Updated -= OnTroopQueueUpdated;
		GameModel.Current.Synchronized -= Reload;
	}

	/// <summary>
	/// Looks the card up again by SelectCardID and redraws it; if the card no longer exists, for
	/// example after it was sold, nothing is redrawn. Only SetData runs, so the troop view,
	/// background tint and arousal icon keep their current state.
	/// </summary>
	private void Reload()
	{
		CardMasterPair pair = cardModel.Cards.GetCardAndMaster( SelectCardID );
		if( pair != null ) 
		{
			SetData( pair, OnCardSkillChange );
		}
	}
	
	/// <summary>
	/// Ignored while the popup is inactive. Otherwise it takes the first queued troop whose card id
	/// matches the shown card. Example: with SelectCardID 42 and items for cards 7 and 42, the
	/// pending lock state is sent for card 42 and the view reloads after that request succeeds.
	/// </summary>
	private void OnTroopQueueUpdated( 
		QueueUpdateType type, IEnumerable<Solleren.TSS.RPC.QueueTroop> items )
	{
		if ( !Utility.IsActive( gameObject ) )
		{
			return;
		}
		
		Solleren.TSS.RPC.QueueTroop queueTroop = null;
		foreach ( Solleren.TSS.RPC.QueueTroop s in items )
		{
			if ( s.CardId == SelectCardID )
			{
				queueTroop = s;
				break;
			}
		}
		
		if ( queueTroop != null )  
		{
			ChangeCardProtectionState( queueTroop.CardId, isLocked, Reload );
		}
	}
	
	void Start()
	{
		SetGame( GameModel.Current );

		// Input handlers are registered once here, because Start runs only once while OnEnable
		// runs on every opening.
		backButton.SetInputDelegate( OnBackButtonPress );
		sellCardButton.SetInputDelegate( OnSellCardButton );
		lockCardButton.SetInputDelegate( OnLockCardButton );
		elementChartButton.SetInputDelegate( OnElementChartButton );
		assistCardButton.SetInputDelegate( OnAssistCardButton );
		
		// The tap target is the UIButton in the illustration's children, not the sprite itself.
		cardDetailIllust.GetComponentInChildren<UIButton>().SetInputDelegate( OnTapIllust );
		
		backButton.Text = TermDefinition.Instance.Back;
		sellCardButton.Text = TermDefinition.Instance.Sell;
	}
	
	void OnEnable()
	{
		showElements = false;
 		showAssist = false;

		elementChartButton.Text = TermDefinition.Instance.DisplayResistance;
		// Left blank until the illustration texture arrives, because SetSkillLevel is called from
		// the load callback.
		skillLevel.Text = string.Empty;
	}

	/// <summary>
	/// Destroys every child created on demand, so the next opening creates them again for its own
	/// card and view type.
	/// </summary>
	void OnDisable()
	{
		if ( chartClone != null )
		{
			Destroy( chartClone );
		}

		if ( assistCardInfoView != null )
		{
			Destroy( assistCardInfoView.gameObject );
		}
		
		if ( cardClone != null )
		{
			Destroy( cardClone );
		}
		
		if ( troopViewInstance != null )
		{
			// Cleared so that CreateCardTroopView builds a new troop view for the next view type.
			cardTroopView = null;
			Destroy( troopViewInstance );
		}
	}

	/// <summary>
	/// ポップアップ共通処理
	/// </summary>
	void Popup(
		CardMasterPair pair, Solleren.TSS.RPC.Unit editingUnit,
		Action onBackButtonFunc, Action onSellButtonFunc, Action OnCardSkillChange)
	{		
		// The troop view must exist before SetData, because SetData draws into cardTroopView and
		// subscribes to it.
		GetComponent<UIPanel>().BringIn();
		
		CreateCardTroopView();
		
		this.editingUnit = editingUnit;
		
		this.OnCardSkillChange = OnCardSkillChange;
		
		SetData( pair, OnCardSkillChange );

		OnBackButtonCallBack = onBackButtonFunc;
		OnSellButtonCallBack = onSellButtonFunc;
		// Union material cards cannot be locked or unlocked.
		lockCardButton.controlIsEnabled = !viewStatus.IsUnionMaterial;

		// This comes after SetData because SetData's SetLockButtonState also sets
		// sellCardButton.controlIsEnabled; run before it, this setting would be overwritten.
		if ( onSellButtonFunc == null )
		{
			sellCardButton.controlIsEnabled = false;
		}
		Utility.SetActiveRecursively( sellCardButton.gameObject, viewStatus.SellButton );
		Utility.SetActiveRecursively( lockCardButton.gameObject, viewStatus.ProtectButton );
		// Uses the pair passed to Popup, so a later Reload does not change the tint or the icon.
		ChangeCardDetailAllViewBGColorByArousalCount( pair.Card.ArousalCount, pair.Master.Rarity );
		ToggleArousalIcon();
		// Starts the selection indicator tutorial 0.1 seconds later through LateSetTutorial.
		StartCoroutine( LateSetTutorial( TutorialViewModel.GetCurrentQuestTutorial( TutorialName.SelectionIndicator ), new Vector3( 38.0f, -58.0f, -55.0f ) ) );
	}

	/// <summary>
	/// ポップアップ内容の描画
	/// </summary>
	void SetData( CardMasterPair pair, Action OnCardSkillChange )
	{
		// Stores the card and its ids first, because the illustration callback, CreateAttachText
		// and the lock state all read these fields.
		this.pair = pair;

		SelectCardID = pair.Card.CardId;
	
		CardNumber = pair.Master.CardNumber;

		// Material cards and view statuses that do not allow the assist button leave it disabled.
		if ( pair.Master.IsMaterial || !viewStatus.AssistCardButton )
		{
			assistCardButton.controlIsEnabled = false;
		}
		else
		{
			assistCardButton.controlIsEnabled = true;
		}
		
		assistCardButton.Text = GetAssistCardButtonText( showAssist, pair.Card.IsAssistCard );
		
		cardModel.UpdateTroopBonus( pair );
		
		statusView.SetDetail( pair, cardModel, viewStatus );
		
		skillView.SetInitPanelState( cardModel, OnCardSkillChange );
		skillView.SetOutline( pair, ( !viewStatus.SkillOperate ) );
		
		moraleView.SetDetail( pair, cardModel, viewStatus, this );
		
		if ( cardTroopView != null )
		{
			cardTroopView.SetDetail( pair, cardModel, viewStatus, editingUnit );
			// Troop count changes made in the troop view refresh the status parameters in
			// statusView.
			cardTroopView.OnTroopCountUpdated += statusView.UpdateParams;
		}
		
		LoadCardDetailIllust( pair );
		
		deploymentInfo.Text = CreateAttachText( pair.Card.CardId );
		// Both lock flags are reset from the card data, so any lock tap not yet sent is dropped;
		// OnTroopQueueUpdated sends it before calling Reload for that reason.
		protectionFlag = pair.Card.ProtectFlg;
		isLocked = protectionFlag;
		SetLockButtonState( isLocked );
		
		moraleView.SetSwitchTimeDisplayButton( cardModel.IsFinishTimeShowed( pair ) );
	}

	/// <summary>
	/// 覚醒段階に応じてカードデータ系全部のBGの色を変更
	/// </summary>
	private void ChangeCardDetailAllViewBGColorByArousalCount( int arousalCount, Solleren.TSS.RPC.Rarity rarity )
	{
		// Example: an awakened card with arousalCount 1 and Legend rarity gets the transparent
		// tint, shows arousalBackgroundForLegend and hides arousalBackground; a GeruRare card
		// shows the other one; any other rarity shows neither.
		if ( arousalCount > 0 )
		{
			// マテリアルの覚醒カード用BGを適用
			// 表示の制御
			allViewCommonBGMaterial.SetColor( "_TintColor", arousalBGColor );
			Utility.SetActiveRecursively( arousalBackgroundForLegend, rarity == Solleren.TSS.RPC.Rarity.Legend );
			Utility.SetActiveRecursively( arousalBackground, rarity == Solleren.TSS.RPC.Rarity.GeruRare );
			
			// カード隊列ビューの場合背景画像を表示しない（ただしプレハブはあるので消し忘れに注意する
			if ( troopViewInstance == null ) 
			{
				Utility.SetActiveRecursively( arousalTroopBackground, false );
			}
		}
		else
		{
			// マテリアルの標準用BGを適用
			allViewCommonBGMaterial.SetColor( "_TintColor", basicBGColor );
			Utility.SetActiveRecursively( arousalBackgroundForLegend, false );
			Utility.SetActiveRecursively( arousalBackground, false );
		}
	}

	/// <summary>
	/// The shorter overloads pass null for the callbacks they lack and forward to the
	/// eight-argument version.
	/// </summary>
	public void PopupFromCardList(
		CardMasterPair pair, CardModelBase cardModel, MapModelBase map, Solleren.TSS.RPC.Unit editingUnit,
		Action onBackButtonFunc, CardDetailViewStatus viewStatus )
	{
		PopupFromCardList( pair, cardModel, map, editingUnit, onBackButtonFunc, null, viewStatus );
	}
	
	public void PopupFromCardList(
		CardMasterPair pair, CardModelBase cardModel, MapModelBase map, Solleren.TSS.RPC.Unit editingUnit,
		Action onBackButtonFunc, Action onSellButtonFunc, CardDetailViewStatus viewStatus )
	{
		PopupFromCardList( pair, cardModel, map, editingUnit, onBackButtonFunc, onSellButtonFunc, viewStatus, null );
	}
	
	/// <summary>
	/// Stores the models and view status before Popup, which depends on them.
	/// </summary>
	public void PopupFromCardList(
		CardMasterPair pair, CardModelBase cardModel, MapModelBase map, Solleren.TSS.RPC.Unit editingUnit,
		Action onBackButtonFunc, Action onSellButtonFunc, CardDetailViewStatus viewStatus, Action OnCardSkillChange )
	{
		this.cardModel = cardModel;
		this.mapModel = map;
		this.viewStatus = viewStatus;
		Popup( pair, editingUnit, onBackButtonFunc, onSellButtonFunc, OnCardSkillChange );
	}
	
	/// <summary>
	/// A sortie popup has no edited unit, no sell callback and no skill callback, so the sell
	/// button is disabled.
	/// </summary>
	public void PopupFromSortie( CardMasterPair pair, CardModelBase cardModel, MapModelBase map,
		Action onBackButtonFunc, CardDetailViewStatus viewStatus )
	{
		this.cardModel = cardModel;
		this.mapModel = map;
		this.viewStatus = viewStatus;
		Popup( pair, null, onBackButtonFunc, null, null );
	}

	/// <summary>
	/// Sends any pending lock change first. The panel is dismissed and SelectCardID set to -1 only
	/// in the callback, so if the request returns an error the popup stays open.
	/// </summary>
	public void ClosePopup()
	{
		ChangeCardProtectionState( SelectCardID, isLocked, () => 
		{
			GetComponent<UIPanel>().Dismiss();
			SelectCardID = -1; 
		} );
	}

	/// <summary>
	/// The delegates are added, not replaced, and are kept in fields so a troop view created later
	/// also receives them; a troop view that already exists gets them now.
	/// </summary>
	public void SetTutorialDelegate( Action<GameObject> onCreateProductView, Action<Tutorial, Vector3> troopProductionTutorialChanged )
	{
		this.onCreateProductView += onCreateProductView;
		this.troopProductionTutorialChanged += troopProductionTutorialChanged;
		CardTroopView n = cardTroopView as CardTroopView;
		if(n) {
			n.SetTutorialDelegate( onCreateProductView, troopProductionTutorialChanged );
		}
	}
	
	/// <summary>
	/// Passes the illustration's current material, which is the loading material if the texture has
	/// not arrived yet.
	/// </summary>
	private void OpenIllustView()
	{
		cardIllustView.Open( pair.Master.CardNumber, pair.Card.Skill[ 0 ].SkillLevel, 
			cardDetailIllust.GetComponent<Renderer>().material );
	}

	/// <summary>
	/// Parented to the popup, rotated 90 degrees about the z axis and moved onto the popup's layer
	/// so the same camera draws it.
	/// </summary>
	private void CreateCardIllust()
	{
		cardClone = (GameObject)Instantiate( cardIllustPrefab );
		cardClone.transform.parent			= transform;
		cardClone.transform.localPosition	= fullScreenIllustPos;
		cardClone.transform.rotation		= Quaternion.AngleAxis( 90.0f, Vector3.forward );
		Utility.ChangeLayersRecursively( cardClone.transform, gameObject.layer );
		cardIllustView = cardClone.GetComponent<CardIllustView>();
	}

	/// <summary>
	/// Releases the illustration reserved under the "carddetail_" key for the last requested card
	/// number, then forgets it so it is not released twice.
	/// </summary>
	private void UnloadCardDetailIllust()
	{
		if ( _lastCardNumber.HasValue )
		{
			GameModel.Current.AssetLoader.UnloadCardIllustReserved( _lastCardNumber.Value, "carddetail_" );
			_lastCardNumber = null;
		}
	}
	
	/// <summary>
	/// Shows the loading icon, releases the previous illustration and requests the new one. In the
	/// callback, this != null is false once the component has been destroyed, and the texture is
	/// released. A stale response is dropped: if card 101 is opened and card 205 replaces it before
	/// 101's texture arrives, the 101 callback sees CardNumber 205 and does nothing.
	/// </summary>
	private void LoadCardDetailIllust( CardMasterPair pair )
	{
		loadingIcon.Hide( false );
		loadingIcon.PlayAnim( 0 );
		cardDetailIllust.GetComponent<Renderer>().material = loadingMaterial;
		
		if ( cardDetailIllustMaterial == null ) 
		{
			// Loaded from Resources only once and reused for every later card.
			cardDetailIllustMaterial = Resources.Load( "Card/Materials/CardDetailIllust" ) as Material;
		}
		
		UnloadCardDetailIllust();
		int cardNumber = pair.Master.CardNumber;
		_lastCardNumber = cardNumber;
		
		GameModel.Current.AssetLoader.GetCardIllust( pair.Master.CardNumber, "carddetail_", ( Texture tex ) => 
		{
			if ( this != null ) 
			{
				if ( cardNumber == CardNumber ) 
				{
					SetCardDetailIllust( new Rect( 0.0f, 0.0f, 1.0f, 1.0f ), tex );
					SetSkillLevel(pair);
					loadingIcon.Hide( true );
				}
			}
			else
			{
				UnloadCardDetailIllust();
			}
		} );
	}
	
	/// <summary>
	/// Replaces the loading material with the illustration material and sets the texture and UVs; a
	/// full rect (0, 0, 1, 1) is passed by the caller.
	/// </summary>
	private void SetCardDetailIllust( Rect rect, Texture tex )
	{
		var renderer = cardDetailIllust.GetComponent<Renderer>();
		renderer.material = cardDetailIllustMaterial;
		renderer.material.mainTexture = tex;
		renderer.material.name = "CardDetailIllustMaterial";
		cardDetailIllust.SetUVs( rect );
	}

	/// <summary>
	/// Reads Skill[0], so the card needs at least one skill entry.
	/// </summary>
	private void SetSkillLevel(CardMasterPair pair)
	{
		// 一番上のスキルレベルを表示する
		int skillLv = pair.Card.Skill[0].SkillLevel;
		skillLevel.Text = skillLv.ToString();
	}

	/// <summary>
	/// Creates the troop view only when there is none. The view type selects the prefab; Dungeon
	/// and unlisted types such as VillageDeck or AssistDeck get no troop view. The new view is
	/// placed at the popup's origin, and the tutorial delegates are passed only when both have been
	/// set.
	/// </summary>
	private void CreateCardTroopView()
	{
		if ( cardTroopView == null )
		{
			switch ( viewStatus.ViewType ) 
			{
			case CardDetailType.Deck:
			case CardDetailType.Duel:
			case CardDetailType.Sortie:
			case CardDetailType.TakeOver:
			case CardDetailType.WarCardSelector:
			case CardDetailType.TowerDeck:
			case CardDetailType.TowerNPC:
				troopViewInstance = (GameObject)Instantiate( troopViewPrefab );
				Utility.ChangeLayersRecursively( troopViewInstance.transform, gameObject.layer );
				cardTroopView = troopViewInstance.GetComponent<CardTroopView>();
				break;
			case CardDetailType.War:
			case CardDetailType.WarSortie:
			case CardDetailType.Strife:
				troopViewInstance = (GameObject)Instantiate( warTroopViewPrefab );
				Utility.ChangeLayersRecursively( troopViewInstance.transform, gameObject.layer );
				cardTroopView = troopViewInstance.GetComponent<WarCardTroopView>();
				break;
			case CardDetailType.Dungeon:
				// 生産はなし
				troopViewInstance = null;
				cardTroopView = null;
				break;
			default:
				break;
			}
			
			if ( troopViewInstance != null )
			{
				troopViewInstance.transform.parent = transform;
				troopViewInstance.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
			}
			
			var ctv = (cardTroopView as CardTroopView);
			if( ctv != null && troopProductionTutorialChanged != null && onCreateProductView != null )
			{
				( cardTroopView as CardTroopView ).SetTutorialDelegate( onCreateProductView, troopProductionTutorialChanged );
			}
		}
	}

	/// <summary>
	/// The 0.1 second wait comes before the tutorial is set; only a CardTroopView takes the
	/// tutorial, a WarCardTroopView is skipped.
	/// </summary>
	private IEnumerator LateSetTutorial( Tutorial tutorial, Vector3 pos )
	{
		yield return new WaitForSeconds( 0.1f );
		CardTroopView troopView = cardTroopView as CardTroopView;
		if(troopView)
		{
			troopView.SetTutorial( tutorial, pos );
		}
	}

	/// <summary>
	/// シンプルな通知ダイアログを表示
	/// </summary>
	/// <param name="message">表示するメッセージ</param>
	private void SimpleMessageDialog( string message  )
	{
		GameModel.Current.ShowDialog( message,
			new CommonDialogWindow.ButtonStruct( TermDefinition.Instance.Ok, f => { GameModel.Current.CloseDialog(); }, null ), null );
	}

	/// <summary>
	/// カード売却時の警告を出力する。
	/// 更新を行う場合は、警告処理を直接行うこと。
	/// </summary>
	private void SellCardWarningMessageDialog( Action removeFunc )
	{
		var pair = cardModel.Cards.GetCardAndMaster( SelectCardID );
		var master = GameModel.Current.Master.GetRarityMaster( pair.Master );
		var warningMessage = "[#FF3C3C]";
		var term = TermDefinition.Instance;
		// 隊長カードの場合
		var mainCard = cardModel.GetAssistCard( pair.Card.CardId );
		if(mainCard != null) {
			warningMessage += term.SellCardMainCardWarningMessage + term.LineBreak;
		}
		// サブカードの場合
		if( pair.Card.IsAssistCard ) {
			warningMessage += term.SellCardAssistCardWarningMessage + term.LineBreak;
		}
		// レア度６（レジェンド）以上のカード
		if( (int)pair.Master.Rarity >= 6 ) {
			warningMessage += term.SellCardRarityWarningMessage + "\n";
		}
		// 合体元カード
		if(pair.Card.UnionCount >= 1) {
			warningMessage += term.SellCardUnionWarningMessage + "\n";
		}
		// 生産中
		if(cardModel.TroopQueue.GetByCardID(SelectCardID) != null) {
			warningMessage += term.SellCardTrainWarningMessage + "\n";
		}
		// 部隊に配置
		if(IsUnitSet(SelectCardID, editingUnit)) {
			warningMessage += term.SellCardDeckSetWarningMessage + "\n";
		}
		// イベント冒険譚交流カード
		if ( GameModel.Current.EventTakeOver.IsEventWorldTakeOverCard( SelectCardID ) )
		{
			warningMessage += term.SellCardErrorMessageEventWorldTakeOverCard + "\n";
		}

		var dyePoints = "[#24162A]" + term.Possession + term.SP + " : " + GameModel.Current.User.UserPoint.Sp + " " + term.RightArrow +
			" [#FF3C3C]" + (GameModel.Current.User.UserPoint.Sp + master.Price);

		var confirmMessage = string.Format( term.SellCardMessage, master.Price );

		GameModel.Current.ShowConfirmDialog( string.Format( "{0}\n\n{1}\n{2}", confirmMessage, warningMessage, dyePoints ), removeFunc );
	}

	/// <summary>
	/// 部隊に割り当てられているかチェック
	/// </summary>
	/// <param name="cardId">カードＩＤ</param>
	/// <param name="editingUnit">編集中ユニット</param>
	private bool IsUnitSet( int cardId, Solleren.TSS.RPC.Unit editingUnit )
	{
	    // With an edited unit, returns true if the card is one of that unit's card ids or belongs
	    // to a different unit. Without one, or when the unit has no card ids, returns true if any
	    // unit holds the card. Example: card 5 in unit 2 while unit 1 is edited gives true.
	    bool isUnitDeckSetting = false;

		// An empty array stands in for a null unit so Length can be read without a null check.
		var cardIds = editingUnit == null ? new int?[ 0 ] : editingUnit.GetCardIds();
		
		if ( editingUnit != null && cardIds.Length > 0 ) 
		{
			foreach ( int? card in cardIds )
			{
				if ( card == cardId && card != null )
				{
					isUnitDeckSetting = true;
					break;
				}
			}
			
		    var tmpUnit = cardModel.Units.GetByCardId( cardId );
			if ( tmpUnit != null && tmpUnit.UnitId != editingUnit.UnitId )
			{
				isUnitDeckSetting = true;
			}
		}
		else
		{
			isUnitDeckSetting = cardModel.Units.GetByCardId( cardId ) != null ? true : false;
		}

		return isUnitDeckSetting;
	}

	/// <summary>
	/// 属性相性図の表示を切り替える
	/// </summary>
	/// <param name="isShow">表示フラッグ</param>
	private void ToggleElementChart( bool isShow )
	{
		if ( assistCardInfoView )
		{
			HideAssistCard();
		}

		if ( isShow )
		{
			elementChartButton.Text = TermDefinition.Instance.HideResistance;
			
			if ( chartClone == null )
			{
				chartClone = (GameObject)Instantiate( resistanceChart );
				
				chartClone.transform.parent = transform;
				
				var viewPos = cardDetailIllust.transform.localPosition;
				chartClone.transform.localPosition = new Vector3( viewPos.x, viewPos.y, viewPos.z - 2.0f );
				chartClone.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
			}
			
			var masterCard = GameModel.Current.Master.GetCardMaster( CardNumber );
			Utility.SetActiveRecursively( chartClone, true );
			var c = cardModel.Cards.GetById( SelectCardID );
			chartClone.GetComponentInChildren<ResistanceGraph>().SetData( masterCard.Element, masterCard.BaseElementResistance, c.ElementResistance );
			Utility.ChangeLayersRecursively( chartClone.transform, gameObject.layer );
		}
		else
		{
			elementChartButton.Text = TermDefinition.Instance.DisplayResistance;
			Utility.SetActiveRecursively( chartClone, false );
		}
	}

	/// <summary>
	/// 属性相性図を隠す
	/// </summary>
	private void HideElementChart()
	{
		elementChartButton.Text = TermDefinition.Instance.DisplayResistance;
		
		Utility.SetActiveSelf( chartClone, false );

		showElements = false;
	}

	/// <summary>
	/// Hides the chart first for the same reason as ToggleElementChart. Showing expects
	/// assistCardInfoView to exist already, which OnAssistCardButton ensures.
	/// </summary>
	private void ToggleAssistCard( bool isShow, bool isAssistCard )
	{
		if ( chartClone != null )
		{
			HideElementChart();
		}

		assistCardButton.Text = GetAssistCardButtonText( isShow, isAssistCard );
		if ( isShow )
		{
			Utility.SetActiveSelf( assistCardInfoView.gameObject, true );
		}
		else if ( assistCardInfoView )
		{
		    Utility.SetActiveSelf( assistCardInfoView.gameObject, false );
		}
	}

	/// <summary>
	/// Four cases: an assist card gets the show or hide main-card text, any other card gets the
	/// show or hide assist text.
	/// </summary>
	string GetAssistCardButtonText( bool isShow, bool isAssistCard )
	{
		Terms terms = TermDefinition.Instance;
		if ( isAssistCard )
		{
			return isShow ? terms.HideMain : terms.DisplayMain;
		}
		else
		{
			return isShow ? terms.HideAssist : terms.DisplayAssist;
		}
	}

	/// <summary>
	/// Also clears showAssist, so the next assist tap shows the view again.
	/// </summary>
	private void HideAssistCard()
	{
		showAssist = false;
		Utility.SetActiveSelf( assistCardInfoView.gameObject, false );
		assistCardButton.Text = GetAssistCardButtonText( showAssist, pair.Card.IsAssistCard );
	}
	
	/// <summary>
	/// 配置先テキストの作成
	/// </summary>
	private string CreateAttachText( int cardId )
	{
		string text = "";
		string attach = "";
		
		if ( mapModel != null && mapModel.Village != null && mapModel.Village.Villages != null )
		{
			attach = TermDefinition.Instance.Place;
			
			if ( pair.Card.IsAssistCard )
			{
				attach = TermDefinition.Instance.PlaceAssist;
			}
			else
			{
				var unit = cardModel.Units.GetByCardId( cardId );
				if ( unit == null )
				{
					attach = TermDefinition.Instance.UnDeployment;
				}
				else
				{
					attach = TermDefinition.Instance.Deployment;
				}
			}
		}
		text = attach;
		return text;
	}

	/// <summary>
	/// 覚醒記号を表示切替
	/// </summary>
	private void ToggleArousalIcon()
	{
		// 覚醒先、覚醒後のカードが存在しないならば、覚醒アイコンを非表示にする
		if ( !pair.Master.ArousalCardNumber.HasValue && pair.Card.ArousalCount <= 0 )
		{
			Utility.SetActiveRecursively( arousalIcon.gameObject, false );
		}
		else
		{
			Utility.SetActiveRecursively( arousalIcon.gameObject, true );
			// 覚醒しているならば
			if ( pair.Card.ArousalCount > 0 )
			{
				// レジェンドカードなら
				if ( pair.Master.Rarity == Solleren.TSS.RPC.Rarity.Legend ) 
				{
					arousalIcon.SetUVs ( arousalIconAfterUVForLegend );
				}
				else
				{
					arousalIcon.SetUVs( arousalIconAfterUV );
				}
			}
			else
			{
				arousalIcon.SetUVs ( arousalIconBeforeUV );
			}
		}
	}

	/// <summary>
	/// ReopenCardDetail switches the popup to the linked card (the card assisting this one, or its
	/// main card) and does nothing when there is no link. The lock change is sent first; ClosePopup
	/// then finds the flags equal and dismisses at once, and Popup reopens with the same models and
	/// view status.
	/// </summary>
	public void OnSubViewClosed( CardDetailSubViewClosedActionType type )
	{
		switch ( type ) 
		{
		case CardDetailSubViewClosedActionType.ReopenCardDetail:
			var status = GetAssistStatus();
			if ( status == Solleren.TSS.RPC.CardCharacter.AssistStatus.NONE ) return;
						
			var card = GetCardCharacterForCardThumbnail( status );
			var newPair = cardModel.Cards.GetCardAndMaster( card.CardId );
			
			ChangeCardProtectionState( SelectCardID, isLocked, () =>
			{
				ClosePopup();
				Popup( newPair, editingUnit, OnBackButtonCallBack, OnSellButtonCallBack, null );
			} );
			break;
		case CardDetailSubViewClosedActionType.NoAction:
			break;
		}
	}
	
	public void SetSaveDelegate( Action save )
	{
		saveDelegate = save;
	}

	/// <summary>
	/// The action records the main card for the assist deck and changes scene. In a tower scene it
	/// stops when the tower unit view's confirm dialog is open and otherwise sets the tower flag.
	/// Nothing happens unless CanEditAssistCard is true; with an edited unit the action is handed
	/// to that unit's ValidateAndSaveAction instead of running here.
	/// </summary>
	public void OnChangeSceneToAssistDeck()
	{
		Action action = () => 
		{
			var status = GetAssistStatus();
			var mainCardId = GetMainCardID( status );
			GameModel.Current.Assist.SetMainCardForAssistDeck( mainCardId );
			
			if ( GameModel.Current.IsCurrentSceneTower() )
			{
				var towerUnitView = GameObject.Find( "TowerUnitView (Prefab)" );
			
				if ( towerUnitView )
				{
					var comp = towerUnitView.GetComponent( typeof( TowerUnitView ) );
					var unitView = comp as TowerUnitView;
					if ( unitView )
					{
						if ( unitView.IsConfirmDialogOpen )
						{
							CustomDebug.Log( "IsConfirmDialogOpen: true", "#ffffaa" );
							return;
						}
					}
				}

				GameModel.Current.Tower.IsTowerUnitView = true;
			}

			GameModel.Current.SceneChanger.Change( "AssistDeck" );
		};
		if ( CanEditAssistCard() )
		{
			if ( editingUnit != null )
			{
				editingUnit.ValidateAndSaveAction.Invoke( action ); 
			}
			else
			{
				var sceneName = GameModel.Current.GetCurrentSceneName();
				// In the war card selector the save delegate runs before the scene change.
				if ( sceneName == "WarCardSelector" )
				{
					if ( saveDelegate != null )
					{
						saveDelegate.Invoke();
					}
				}
				action.Invoke();
			}
		}
	}
	
	/// <summary>
	/// 共闘絆の変更が可能かをチェック
	/// </summary>
	/// <returns>共闘絆の変更可能な場合 true。シーンが AssistDeck の場合は常に false で戻る</returns>
	public bool CanEditAssistCard()
	{
		var isAllowed = false;
		
		switch ( viewStatus.ViewType ) 
		{
		case CardDetailType.Deck:
		case CardDetailType.Duel:
		case CardDetailType.WarCardSelector:
		case CardDetailType.VillageDeck:
		case CardDetailType.TowerDeck:
			isAllowed = true;
			break;
		case CardDetailType.War:
		case CardDetailType.Sortie:
		case CardDetailType.WarSortie:
		case CardDetailType.TakeOver:
		case CardDetailType.Strife:
		case CardDetailType.Dungeon:
		case CardDetailType.AssistDeck:
		case CardDetailType.TowerNPC:
			isAllowed = false;
			break;
		}
		
		// カードを編集できるかどうか
		var unit = cardModel.Units.GetByCardId( pair.Card.CardId );
		return unit != null ? ( isAllowed && unit.CanEditAssistCard() ) : isAllowed;
	}
	
	/// <summary>
	/// 共闘絆変更用のカードを取得
	/// </summary>
	/// <param name="status">カードの共闘絆状態</param>
	/// <returns>変更用カードデータ</returns>
	private Solleren.TSS.RPC.CardCharacter GetCardCharacterForCardThumbnail( Solleren.TSS.RPC.CardCharacter.AssistStatus status )
	{
		switch ( status )
		{
		case Solleren.TSS.RPC.CardCharacter.AssistStatus.MAIN:
			var mainCard = cardModel.GetAssistCard( pair.Card.CardId );
			return mainCard;
		case Solleren.TSS.RPC.CardCharacter.AssistStatus.ASSIST:
			return cardModel.Cards.GetById( pair.Card.AssistTargetCardId.Value );
		}
		
		return null;
	}

	/// <summary>
	/// 共闘絆設定画面遷移前のメインカードＩＤを取得
	/// </summary>
	/// <param name="status">カードの共闘絆の状態</param>
	/// <returns>メインカードＩＤ</returns>
	private int GetMainCardID( Solleren.TSS.RPC.CardCharacter.AssistStatus status )
	{
		
		switch ( status )
		{
		case Solleren.TSS.RPC.CardCharacter.AssistStatus.ASSIST:
			return pair.Card.AssistTargetCardId.Value;
		case Solleren.TSS.RPC.CardCharacter.AssistStatus.NONE:
		case Solleren.TSS.RPC.CardCharacter.AssistStatus.MAIN:
		default:
			return pair.Card.CardId;
		}
	}

	/// <summary>
	/// カードの共闘絆の状態を取得
	/// </summary>
	/// <returns>共闘絆の状態</returns>
	private Solleren.TSS.RPC.CardCharacter.AssistStatus GetAssistStatus()
	{
		if ( pair.Card.IsAssistCard )
		{
			return Solleren.TSS.RPC.CardCharacter.AssistStatus.ASSIST;
		}
		else
		{
			var card = cardModel.GetAssistCard( pair.Card.CardId );
			if ( card != null )
			{
				return Solleren.TSS.RPC.CardCharacter.AssistStatus.MAIN;
			}
		}
		
		return Solleren.TSS.RPC.CardCharacter.AssistStatus.NONE;
	}

	/// <summary>
	/// 保護ボタンの切替ハンドラ
	/// </summary>
	void OnLockCardButton( ref POINTER_INFO ptr )
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
		{
			isLocked = !isLocked;
			SetLockButtonState( isLocked );
		}
	}

	/// <summary>
	/// キャラクター画像をタップしたときのハンドラ
	/// </summary>
	void OnTapIllust( ref POINTER_INFO ptr )
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
		{
			if ( cardClone == null )
			{
				CreateCardIllust();
			}
			
			OpenIllustView();
		}
	}

	/// <summary>
	/// 属性相性ボタンの切替ハンドラ
	/// </summary>
	void OnElementChartButton( ref POINTER_INFO ptr )
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
		{
			showElements = !showElements;
			ToggleElementChart( showElements );
		}
	}

	/// <summary>
	/// アシスト表示ボタンの切替ハンドラ
	/// </summary>
	void OnAssistCardButton( ref POINTER_INFO ptr )
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
		{
			if ( !assistCardInfoView )
			{
				assistCardInfoView = Utility.InstantiateGetComponent<AssistCardInfoView>( transform.gameObject, assistCardInfoViewPrefab.gameObject );
                var viewPos = cardDetailIllust.transform.localPosition;
				assistCardInfoView.transform.localPosition = new Vector3( viewPos.x, viewPos.y, -5.0f );
				// カード詳細画面が出ているなら次に前景に来ているカードインフォに少し被せておく
				if ( NGUIRoot.Instance.IsNGUIViewOpen ) 
				{
					assistCardInfoView.transform.localPosition = new Vector3( viewPos.x, viewPos.y, -3.5F );
				}
				assistCardInfoView.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
				Utility.ChangeLayersRecursively( assistCardInfoView.transform, gameObject.layer );
				assistCardInfoView.SetEventInterface( this );
				var status = GetAssistStatus();
				var thumbnailCard= GetCardCharacterForCardThumbnail( status );
				var thumbnailPair = thumbnailCard == null ? null : cardModel.Cards.GetCardAndMaster( thumbnailCard.CardId );
				
				// 表示データ
				assistCardInfoView.SetData( thumbnailPair, cardModel, thumbnailCard, status );
				
				Utility.SetActiveSelf( assistCardInfoView.gameObject, false );
			}

			showAssist = !showAssist;
			ToggleAssistCard( showAssist, pair.Card.IsAssistCard );
		}
	}

	/// <summary>
	/// 戻るボタンの押下ハンドラ
	/// </summary>
	void OnBackButtonPress( ref POINTER_INFO ptr )
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && OnBackButtonCallBack != null )
		{
			OnBackButtonCallBack();
		}
	}

	/// <summary>
	/// 売却ボタンの押下ハンドラ
	/// </summary>
	void OnSellCardButton( ref POINTER_INFO ptr ) 
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
		{
			StartSellCardCharacter();
		}
	}
	
	/// <summary>
	/// カードの売却処理を開始する。売却処理はコールバック終了後。
	/// </summary>
	private void StartSellCardCharacter()
	{
		ChangeCardProtectionState( SelectCardID, isLocked, () => 
		{
			var unit = cardModel.Units.GetByCardId( SelectCardID );
			var pair = cardModel.Cards.GetCardAndMaster( SelectCardID );
			
			// Card type 0 without another card of that kind cannot be sold.
			if ( pair.Master.CardType == 0 && !cardModel.HasMultipleUsuallyCards )
			{
				// 最後の通常カードの場合
				SimpleMessageDialog( TermDefinition.Instance.SellCardErrorMessageHasOne );
			}
			else if ( unit != null && unit.MoveType != Solleren.TSS.RPC.Unit.MoveTypes.SETTING )
			{
				SimpleMessageDialog( TermDefinition.Instance.SellCardErrorMessage );
			}
			else if ( pair.Card.DuelRegistered )
			{
				SimpleMessageDialog( TermDefinition.Instance.DuelSellCardErrorMessage );
			}
			else if ( pair.Card.ChainDuelRegistered == true )
			{
				SimpleMessageDialog( TermDefinition.Instance.ChainDuelSellCardErrorMessage );
			}
			else if ( pair.Master.IsMaterial )
			{
				SimpleMessageDialog( TermDefinition.Instance.SellCardErrorMessageIsMaterial );
			}
			else if ( pair.Card.ExploringDungeon == true )
			{
				SimpleMessageDialog( TermDefinition.Instance.DungeonSellCardErrorMessage );
			}
			// 隊長カードの場合
			else if ( GameModel.Current.Assist.IsMainCard( cardModel, pair.Card.CardId ) )
			{
				var mainCard = cardModel.GetAssistCard( pair.Card.CardId );
				var mainCardPair = cardModel.Cards.GetCardAndMaster( mainCard.CardId );
				var mainCardMessage 
					= string.Format( TermDefinition.Instance.SellCardErrorMessageCardAssistingMainCard
						, Constants.GetRarityText( TermDefinition.Instance, mainCardPair.Master.Rarity )
						, mainCardPair.Master.CharacterName );
				SimpleMessageDialog( mainCardMessage );
			}
			// サブカードの場合
			else if ( GameModel.Current.Assist.IsAssistingOtherCard( cardModel, pair.Card.CardId ) )
			{
				var assistCard = cardModel.Cards.GetById( pair.Card.CardId );
				var assistCardPair = cardModel.Cards.GetCardAndMaster( assistCard.AssistTargetCardId.Value );
				var assistCardMessage 
					= string.Format( TermDefinition.Instance.SellCardErrorMessageCardAssistingOtherCardToMainCard
						, Constants.GetRarityText( TermDefinition.Instance, assistCardPair.Master.Rarity )
						, assistCardPair.Master.CharacterName );
				SimpleMessageDialog( assistCardMessage );
			}
			else
			{
				// 削除確認のダイアログを出す。
				SellCardWarningMessageDialog( () => { ExecSellCardCharacter( SelectCardID ); } );
			}
		} );
	}
	
	/// <summary>
	/// カードを売却する。
	/// </summary>
	/// <param name="cardId">販売するカードのＩＤ</param>
	private void ExecSellCardCharacter( int cardId )
    {
		cardModel.SellCardCharacter( new int[] { cardId }, ( Solleren.TSS.RPC.SellCardCharacterResponse res ) =>
		{
			SimpleMessageDialog( TermDefinition.Instance.SellCardCompletedMessage );

			if ( OnSellButtonCallBack != null )
			{
				OnSellButtonCallBack();
			}
			
			if ( OnBackButtonCallBack != null )
			{
				OnBackButtonCallBack();
			}
		} );
    }
	
	/// <summary>
	/// カード保護状態の切替を確定させる
	/// </summary>
	void ChangeCardProtectionState( int cardId, bool isLocked, Action callBack )
	{
		if ( protectionFlag != isLocked ) 
		{
			cardModel.ProtectCardCharacter( new int[] { cardId }, isLocked ).OnComplete( res => 
			{
				if ( res.Error == null )
				{
					protectionFlag = this.isLocked = isLocked;
					callBack();
				}
			} );

			// 値更新しておく
			pair.Card.ProtectFlg = this.isLocked;
		}
		else
		{
			callBack();
		}
	}
	
	/// <summary>
	/// 保護ボタンの状態を切り替える
	/// </summary>
	/// <param name="isLocked">保護の状態</param>
	void SetLockButtonState( bool isLocked )
	{
		if ( isLocked ) 
		{
			lockCardButton.Text = TermDefinition.Instance.LockedCard;
			lockCardIcon.SetUVs( new Rect( 0.0f, 0.0f, 0.5f, 1.0f ) );
			sellCardButton.controlIsEnabled = false;
		}
		else
		{
			lockCardButton.Text = "[#cbb0d4]" + TermDefinition.Instance.UnlockedCard;
			lockCardIcon.SetUVs( new Rect( 0.5f, 0.0f, 0.5f, 1.0f ) );
			sellCardButton.controlIsEnabled = true;
		}
	}

	/// <summary>
	/// 1秒ごとの時刻更新処理
	/// </summary>
	public void UpdateTimeLabel()
	{
		if ( statusView != null ) 
		{
			statusView.UpdateHpRecoveryTime();
		}
		
		var ctv = cardTroopView as CardTroopView;
		if( ctv != null )
		{
			ctv.UpdateProductionTimeText();
		}
		
		if ( moraleView != null ) 
		{
			moraleView.UpdateMoraleRecoveryTime();
		}
	}

	/// <summary>
	/// Created by the first assist button tap and destroyed in OnDisable.
	/// </summary>
	private AssistCardInfoView assistCardInfoView = null;
	/// <summary>
	/// Card number of the illustration reserved by the last load; null when nothing is reserved.
	/// </summary>
	private int? _lastCardNumber = null;
}
