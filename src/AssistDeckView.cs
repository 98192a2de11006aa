/*
 * Drives a screen with two card slots, a main slot and an assist slot, where a dropped card's id
 * and position feed into RefreshDeck. RefreshDeck first clears any slot that already holds that
 * id, then sends the id to RefreshMainCardArea or RefreshAssistCardArea if the drop point falls
 * near one of the slots. Those methods have eventInterface validate the card and may hold the
 * placement behind a dialog. They then rebuild the slot thumbnails through RefreshMainCardObj and
 * RefreshAssistCardObj, which report each removal and placement back through eventInterface.
 * Initialize must run before any drop or button event, since every path uses eventInterface and
 * cardModel.
 */
using System;
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.Views;
using Solleren.TSS.RPC;

public class AssistDeckView : MonoBehaviour
{	
	[SerializeField] GameObject navigationBalloonMain = null;	//ドラッグLabelオブジェクト
	[SerializeField] GameObject navigationBalloonAssist = null;	//ドラッグLabelオブジェクト
	[SerializeField] SpriteText mainCardLabel = null;	//メンバーLabelオブジェクト
	[SerializeField] SpriteText assistCardLabel = null;	//アシストLabelオブジェクト
	[SerializeField] UIButton confirmButton = null;		//決定ボタンオブジェクト
	[SerializeField] UIButton backButton = null;		//戻るボタンオブジェクト
	[SerializeField] GameObject mainCardSetArea = null;	//メンバー配置オブジェクト
	[SerializeField] GameObject assistCardSetArea = null;	//アシスト配置オブジェクト
	[SerializeField] GameObject cardThumbnailPrefab = null;	//カードサムネイルGameObject

	[SerializeField] UIButton sortButton;
	[SerializeField] SpriteText sortButtonOrderText;
	[SerializeField] UIButton filterButton;

	/// <summary>
	/// Receives validation, thumbnail, set/unset and button callbacks. It is null until Initialize
	/// assigns it.
	/// </summary>
	private IAssistDeckViewEvent eventInterface;
	private CardModelBase cardModel;
	/// <summary>
	/// A null value means the main slot is empty. Its CardId is what the confirm button sends as
	/// the main card.
	/// </summary>
	private CardThumbnailView cardObjInMainCardArea = null;	//メンバー配置にいるカードComponent
	private CardThumbnailView cardObjInAssistCardArea = null;	//アシスト配置にいるカードComponent

	public AssistDeckView()
	{
	}
	public void Initialize(IAssistDeckViewEvent eventInterface, CardModelBase cardModel)
	{
		this.eventInterface = eventInterface;
		this.cardModel = cardModel;

		//各ラベルのセット
		mainCardLabel.Text = TermDefinition.Instance.Main;
		assistCardLabel.Text = TermDefinition.Instance.Assist;
		confirmButton.Text = TermDefinition.Instance.Confirm;
		confirmButton.SetInputDelegate(OnConfirmButton);
		backButton.Text = TermDefinition.Instance.Back;
		backButton.SetInputDelegate(OnBackButton);

		sortButton.SetInputDelegate(OnPressSortButton);
		sortButton.Text = TermDefinition.Instance.Sort;

		filterButton.SetInputDelegate(OnPressFilterButton);
		filterButton.Text = TermDefinition.Instance.Filter;

		// Passing false shows the balloons, because both slots start empty.
		HideMainBalloonText(false);
		HideAssistBalloonText(false);
	}

	/// <summary>
	/// デッキ表示を更新する
	/// </summary>
	/// <param name="cardId">ドロップされたカードのID</param>
	/// <param name="cardPos">カード場所</param>
	public void RefreshDeck(int cardId , Vector3 cardPos)
	{
		//既に配置されているカードだったら
		if(IsSameCard(cardId , cardObjInMainCardArea ))		//メンバーに配置しようとしているカードが、メンバー配置しているカードと同じなら
		{
			//メンバー配置からカードを外す
			RefreshMainCardObj(null,null);
			//アシスト配置からもカードを外す
			RefreshAssistCardObj(null);
		}
		else if(IsSameCard(cardId , cardObjInAssistCardArea ) )		//アシスト配置にいるカードをドロップしたら
		{
			//アシスト配置からカードを外す
			RefreshAssistCardObj(null);
		}

		//配置予定場所へのドロップなら
		if(InArea(cardPos , mainCardSetArea.transform.position) )
		{
			//メンバー配置に新たなカードをセットする
			RefreshMainCardArea(cardId);
		}
		else if(InArea(cardPos , assistCardSetArea.transform.position) )
		{
			//アシスト配置に新たなカードをセットする
			RefreshAssistCardArea(cardId);
		}

//配置エリア以外から戻って来た時のバグ対応
		HideMainBalloonText((cardObjInMainCardArea != null ? true : false));
		// Both balloons are resynced from slot state after either branch: a balloon is hidden only
		// while its slot holds a thumbnail. For example, if the main card was dropped outside both
		// areas, both slots were cleared above, so both balloons show again.
		HideAssistBalloonText((cardObjInAssistCardArea != null ? true : false));
	}
	/// <summary>
	/// 配置中のカードと、ドロップされたカードcardIdが同じかどうか
	/// </summary>
	/// <param name="cardId">ドロップされたカードのid</param>
	/// <param name="thumb">カードのcomponent</param>
	/// <returns>true:同じ false:違う</returns>
	private bool IsSameCard(int cardId , CardThumbnailView thumb)
	{
		// An empty slot never matches, so a drop with no card placed skips both removal branches.
		if(thumb == null)
			return false;
		// CardId is nullable, so a thumbnail whose CardId is null never equals the dropped id.
		return cardId == thumb.CardId;
	}

	
	#region メンバー配置

	/// <summary>
	/// メンバー配置に現在ドロップされているカードを配置
	/// </summary>
	/// <param name="cardId">ドロップされたカードのID</param>
	public void RefreshMainCardArea(int cardId)
	{
		//ドロップ結果を反映させる前にパーティ編成に反映できるかどうかのValidationを行う
		string mainCardMessage = string.Empty;
		string mainCardReconfirmationMessage = string.Empty;
		string mainCardErrorReconfirmationMessage = string.Empty;
		// Validation fills the three out messages, and the first non-empty one, checked in the
		// order below, decides the outcome. An error reconfirmation blocks placement. A
		// reconfirmation hands placement to an accept/decline dialog. A plain message shows an OK
		// dialog carrying the placement. If all are empty, the card is placed at once.
		eventInterface.OnValidateMainCard(cardId , out mainCardMessage, out mainCardReconfirmationMessage , out mainCardErrorReconfirmationMessage );

		// ここで配置

		Action action = () => {
			// GameModel.Current.Card is passed as the model that drives the move-type label and
			// the confirm button state.
			RefreshMainCardObj(GameModel.Current.Card , cardId);
			HideMainBalloonText((cardObjInMainCardArea != null ? true : false));

			// The main slot is filled before the assist slot. If the model returns an assist card
			// tied to this main card, that card fills the assist slot automatically; otherwise the
			// assist slot is emptied.
			CardCharacter card = cardModel.GetAssistCard(cardId);
			if(card != null)
			{
				RefreshAssistCardObj(card.CardId);
			}
			else
			{
				RefreshAssistCardObj(null);
			}
			//バルーン
			HideAssistBalloonText((cardObjInAssistCardArea != null ? true : false));
		};
		
		//メインカードに入る前にエラーメッセージ確認
		if (!string.IsNullOrEmpty(mainCardErrorReconfirmationMessage))
		{
			// No action is passed to this dialog, so neither slot changes.
			GameModel.Current.Dialog.ShowOkDialog(mainCardErrorReconfirmationMessage);
		}
		//メインカードに入る前に再確認
		else if (!string.IsNullOrEmpty(mainCardReconfirmationMessage))
		{
			// Placement is given to the dialog as its callback instead of running here.
			GameModel.Current.Dialog.ShowAcceptDeclineDialog(mainCardReconfirmationMessage, action);
		}
		//メインカードに入った後にエラーメッセージ確認
		else if (!string.IsNullOrEmpty(mainCardMessage))
		{
			GameModel.Current.Dialog.ShowOkDialog(mainCardMessage, action);
		}
		else
		{
			// With all three messages empty, placement runs immediately.
			action();
		}
	}

	/// <summary>
	/// アシスト配置に現在ドロップされているカードを配置
	/// </summary>
	/// <param name="cardId">ドロップされたカードのID</param>
	private void RefreshAssistCardArea(int cardId)
	{
		//ドロップ結果を反映させる前にパーティ編成に反映できるかどうかのValidationを行う
		string assistCardMessage = string.Empty;
		string assistCardReconfirmationMessage = string.Empty;

		// メンバー未配置でアシストカードをドロップしたら、親（本体）カードをメンバー配置してみる
		if (cardObjInMainCardArea == null)
		{
			// This lookup only happens while the main slot is empty.
			var card = cardModel.Cards.GetCardAndMaster(cardId).Card;
			if (card.IsAssistCard)
			{
				// Dropping an assist card onto the assist slot with no main card places its target
				// card in the main slot instead. RefreshMainCardArea then pulls this assist card
				// in through GetAssistCard, so returning here avoids placing it twice.
				RefreshMainCardArea(card.AssistTargetCardId.Value);
				return;
			}
		}

		// The current main thumbnail is passed to validation along with the dropped id.
		eventInterface.OnValidateAssistCard(cardId , cardObjInMainCardArea , out assistCardMessage, out assistCardReconfirmationMessage);
		// ここで配置
		Action action = () =>{
			// Dropping the card that already sits in the main slot onto the assist slot clears
			// both slots instead of moving it.
			if(cardId == cardObjInMainCardArea.CardId)
			{
				RefreshMainCardObj(null, null);
				RefreshAssistCardObj(null);
			}
			else
			{
				RefreshAssistCardObj(cardId);
			}
			HideMainBalloonText((cardObjInMainCardArea != null ? true : false));
			HideAssistBalloonText((cardObjInAssistCardArea != null ? true : false));
		};
		//アシストカードに入る前に再確認
		if (!string.IsNullOrEmpty(assistCardReconfirmationMessage))
		{
			// This OK dialog carries no action, so a reconfirmation message stops the assist
			// placement.
			GameModel.Current.Dialog.ShowOkDialog(assistCardReconfirmationMessage, CommonDialogWindow.DialogSize.AutoWide);
		}
		//アシストカードに入ったあとにエラーメッセージ確認
		else if (!string.IsNullOrEmpty(assistCardMessage))
		{
			// Here the assist message gates placement through an accept/decline dialog, while the
			// main-card path shows an OK dialog for its plain message.
			GameModel.Current.Dialog.ShowAcceptDeclineDialog(assistCardMessage, action);
		}
		else
		{
			action();
		}
	}
	
	private void ActivateConfirmButton()
	{
		confirmButton.controlIsEnabled = true;
	}

	private void DeactivateConfirmButton()
	{
		confirmButton.controlIsEnabled = false;
	}
	
	/// <summary>
	/// Confirm stays enabled when there is no model or no unit for the card. It is disabled only
	/// when the card's unit has one of the listed move types, and any other move type enables it.
	/// </summary>
	private void UpdateConfirmButtonWithMainCardId( CardModel mainCardModel, int cardId )
	{
		if( mainCardModel == null )
		{
			ActivateConfirmButton();
			return;
		}
		
		var unit = mainCardModel.Units.GetByCardId(cardId);
		if( unit == null )
		{
			ActivateConfirmButton();
			return;
		}
		
		switch( (UnitSet.MoveType)unit.MoveType )
		{
			case UnitSet.MoveType.ReInforcement:
			case UnitSet.MoveType.Attack:
			case UnitSet.MoveType.UnitReturn:
			case UnitSet.MoveType.StayOther:
			case UnitSet.MoveType.WarReInforcement:
			case UnitSet.MoveType.WarAttack:
			case UnitSet.MoveType.WarUnitReturn:
			case UnitSet.MoveType.WarStayOther:
				DeactivateConfirmButton();
				break;
			default:
				ActivateConfirmButton();
				break;
		}
	}

	/// <summary>
	/// メンバー配置のカード表示を更新する
	/// </summary>
	/// <param name="mainCardModel">魔物編成に関するモデル</param>
	/// <param name="cardId">表示するカードのID。nullだと画像非表示</param>
	private void RefreshMainCardObj(CardModel mainCardModel , int? cardId)
	{
		if(cardObjInMainCardArea != null)
		{
			// The id is read before Destroy so the removal can still be reported through
			// OnUnsetCardArea.
			var thumbCardId = cardObjInMainCardArea.CardId;
			GameObject.Destroy(cardObjInMainCardArea.gameObject);
			cardObjInMainCardArea = null;
			if (thumbCardId != null)
			{
				eventInterface.OnUnsetCardArea(thumbCardId.Value);
			}
		}
		// With a null cardId this method only clears the slot.
		if (cardId != null)
		{
			GameObject cardObj = GameObject.Instantiate(cardThumbnailPrefab) as GameObject;
			cardObjInMainCardArea = cardObj.GetComponent<CardThumbnailView>();
			// The event interface fills the thumbnail's contents before it is parented to the
			// slot.
			eventInterface.OnRefreshCardThumbnail(cardId.Value , cardObjInMainCardArea);
			cardObjInMainCardArea.transform.parent = mainCardSetArea.transform;
			// A zero local position puts the thumbnail at the slot object's origin.
			cardObjInMainCardArea.transform.localPosition = Vector3.zero;
			eventInterface.OnSetCardArea(cardId.Value);
			cardObjInMainCardArea.SetMoveTypeLabelData(mainCardModel, cardId.Value, true);
			// The confirm button state changes only when a card is set; clearing the slot leaves
			// it as it was.
			UpdateConfirmButtonWithMainCardId( mainCardModel, cardId.Value );
		}
	}

	/// <summary>
	/// アシスト配置のカード表示を更新する
	/// </summary>
	/// <param name="cardId">表示するカードのID。nullだと画像非表示</param>
	private void RefreshAssistCardObj(int? cardId)
	{
		// Works like RefreshMainCardObj, but sets no move-type label and leaves the confirm button
		// untouched.
		if(cardObjInAssistCardArea != null)
		{
			var thumbCardId = cardObjInAssistCardArea.CardId;
			GameObject.Destroy(cardObjInAssistCardArea.gameObject);
			cardObjInAssistCardArea = null;
			if (thumbCardId != null)
			{
				eventInterface.OnUnsetCardArea(thumbCardId.Value);
			}
		}
		if (cardId != null)
		{
			GameObject cardObj = GameObject.Instantiate(cardThumbnailPrefab) as GameObject;
			cardObjInAssistCardArea = cardObj.GetComponent<CardThumbnailView>();
			eventInterface.OnRefreshCardThumbnail(cardId.Value , cardObjInAssistCardArea);
			cardObjInAssistCardArea.transform.parent = assistCardSetArea.transform;
			cardObjInAssistCardArea.transform.localPosition = Vector3.zero;
			eventInterface.OnSetCardArea(cardId.Value);
		}
	}
	
	/// <summary>
	/// ドロップされた座標が配置エリアに含まれるかどうか
	/// </summary>
	/// <param name="cardPos">重ねた座標</param>
	/// <param name="areaCenterPosision">配置エリアのミドル座標</param>
	/// <returns></returns>
	private bool InArea(Vector3 cardPos , Vector3 areaCenterPosision)
	{
		// Only x and y are compared, so z is ignored. The test is a box 180 wide and 100 tall
		// around the slot centre, with strict edges: with the centre at (0,0), a drop at (89,-49)
		// is inside, but one at (90,0) is outside.
		float subX = Math.Abs(areaCenterPosision.x - cardPos.x);
		float subY = Math.Abs(areaCenterPosision.y - cardPos.y);
		if(subX < 90.0f && subY < 50.0f)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// 戻るボタン押下
	/// </summary>
	/// <param name="ptr"></param>
	private void OnBackButton (ref POINTER_INFO ptr)
	{
		// Only TAP events act here; every other pointer event is ignored.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			GameModel.Current.SceneChanger.Back();
		}
	}
	
	/// <summary>
	/// 決定ボタン押下
	/// </summary>
	/// <param name="ptr"></param>
	private void OnConfirmButton (ref POINTER_INFO ptr)
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
		{
			int ? mainCardId = GetMainCardId();
			if( mainCardId != null)
			{
				// The indicator started here is ended by OnConfirmButtonEventComplete or
				// OnConfirmButtonEventError.
				GameModel.Current.IndicatorController.BeginIndicator();
				// The assist id may be null, while the main id is required.
				eventInterface.OnConfirmButtonEvent(mainCardId.Value, GetAssistCardId());
			}
			else
			{
				// Without a main card, nothing is sent and a prompt is shown instead.
				GameModel.Current.ShowOkDialog(TermDefinition.Instance.PleaseSetMainCard);
			}
		}
	}
	
	/// <summary>
	/// 決定ボタンのPost終了時
	/// </summary>
	public void OnConfirmButtonEventComplete()
	{
		GameModel.Current.IndicatorController.EndIndicator();
	}
	
	/// <summary>
	/// 決定ボタンのPost終了時(エラー)
	/// </summary>
	public void OnConfirmButtonEventError()
	{
		GameModel.Current.IndicatorController.EndIndicator();
	}

	/// <summary>
	/// ソートボタン押下
	/// </summary>
	/// <param name="ptr"></param>
	void OnPressSortButton (ref POINTER_INFO ptr)
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
		{
			eventInterface.OnPressSortButtonEvent();
		}
	}

	/// <summary>
	/// ソートボタンのソート方法テキスト更新
	/// </summary>
	public void SetSortButtonOrderText(string sortButtonOrderText)
	{
		// Only the order text label changes; the sort button's own text was set in Initialize.
		this.sortButtonOrderText.Text = sortButtonOrderText;
	}

	/// <summary>
	/// メンバーのドラッグフォローテキストの表示と非表示
	/// </summary>
	/// <param name="hide">非表示にするならばtrue</param>
	private void HideMainBalloonText(bool hide)
	{
		if ( hide == true )
		{
			//非表示
			Utility.SetActive(navigationBalloonMain , false);
		}
		else
		{
			//表示
			Utility.SetActive(navigationBalloonMain , true);
			// Each time the balloon is shown, its child label text is written again.
			var ballonText = navigationBalloonMain.GetComponentInChildren<SpriteText>();
			ballonText.Text = TermDefinition.Instance.DragHereToMainCard;
		}
	}

	/// <summary>
	/// フィルタボタン押下
	/// </summary>
	/// <param name="ptr"></param>
	void OnPressFilterButton (ref POINTER_INFO ptr)
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
		{
			eventInterface.OnPressFilterButtonEvent();
		}
	}
	
	/// <summary>
	/// アシストのドラッグフォローテキストの表示と非表示
	/// </summary>
	/// <param name="hide">非表示にするならばtrue</param>
	private void HideAssistBalloonText(bool hide)
	{
		if ( hide == true)
		{
			//非表示
			Utility.SetActive(navigationBalloonAssist , false);
		}
		else
		{
			//表示
			Utility.SetActive(navigationBalloonAssist , true);
			var ballonText = navigationBalloonAssist.GetComponentInChildren<SpriteText>();
			ballonText.Text = TermDefinition.Instance.DragHereToAssistCard;
		}
	}

	/// <summary>
	/// Returns null when the slot is empty, and also when the thumbnail's CardId is null.
	/// </summary>
	private int ? GetMainCardId()
	{
		int ? cardId = null;
		if(cardObjInMainCardArea != null)
		{
			cardId = cardObjInMainCardArea.CardId;
		}
		return cardId;
	}
	private int ? GetAssistCardId()
	{
		int ? cardId = null;
		if(cardObjInAssistCardArea != null)
		{
			cardId = cardObjInAssistCardArea.CardId;
		}
		return cardId;
	}

	#endregion
	
	/// <summary>
	/// フィルターボタンのテキストを、フィルターをカードリストに設定しているかどうかで設定する。
	/// </summary>
	/// <param name="cardListView">カードリスト</param>
	/// <param name="filterButtonStatus">フィルターボタンのステータス用テキスト</param>
	public void SetFilterButtonStatusText(CardListView cardListView, SpriteText filterButtonStatus)
	{
		// Unity's bool conversion is false for a null or destroyed object, so a missing list shows
		// the same "not set" text as a list with no filter.
		if ( cardListView )
		{
			if (cardListView.filterSettingInDeck.IsSettingFilter())
			{
				// Both states use the same colour prefix; only the term after it differs.
				filterButtonStatus.Text = "[#24162A]" + TermDefinition.Instance.FilterButtonTextAtSetting;
			}
			else
			{
				filterButtonStatus.Text = "[#24162A]" + TermDefinition.Instance.FilterButtonTextAtNotSetting;
			}
		}
		else
		{
			filterButtonStatus.Text = "[#24162A]" + TermDefinition.Instance.FilterButtonTextAtNotSetting;
		}
	}}
