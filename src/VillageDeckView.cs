/*
 * Drives the guard-card screen for one village. It lays out labels and buttons, lets a dragged
 * card be dropped onto a single set area, and shows that card's first skill and its remaining
 * effect time. Drops go through RefreshDeck, which may first unset the current card and then asks
 * the event interface to validate the new one. Depending on which message comes back, it shows a
 * dialog or sets the card directly. Setting and removing a card are reported through OnSetCardArea
 * and OnUnsetCardArea, and confirm, village and sort taps go to the same interface. A "CountDown"
 * coroutine refreshes the remaining time every second and is stopped by name once the time reaches
 * zero or a fixed text is shown.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using Solleren.TSS.Scene;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cmn = Solleren.TSS.Models.Common;

public class VillageDeckView : MonoBehaviour
{
	// 効果終了日時のデフォルトテキスト
	private const string DefaultEffectEndDateText = "[#24162A]--:--:--  ";

	[SerializeField] EZGUI.UIButton confirmButton;
	[SerializeField] EZGUI.UIButton moveUnionButton;
	[SerializeField] EZGUI.UIButton pictureBoxButton;
	[SerializeField] EZGUI.UIButton selectVillageButton;
	[SerializeField] EZGUI.SpriteText headerVillageText;
	[SerializeField] EZGUI.SimpleSprite pictureBoxAlertIcon;
	[SerializeField] GameObject villageCardSetArea;
	[SerializeField] GameObject cardThumbnailPrefab;
	[SerializeField] EZGUI.UIButton sortButton;
	[SerializeField] EZGUI.SpriteText sortButtonOrderText;
	[SerializeField] EZGUI.SpriteText headerSkillText;
	[SerializeField] EZGUI.SpriteText skillNameText;
	[SerializeField] EZGUI.SpriteText skillDescriptionText;
	[SerializeField] EZGUI.SpriteText headerEffectEndDateText;
	[SerializeField] EZGUI.SpriteText effectEndDateText;
	
	[SerializeField] EZGUI.UIPanelManager panelManager;
	[SerializeField] EZGUI.UIBistateInteractivePanel villageSelectPanel;
	CardModelBase cardModel;
	MapModelBase mapModel;
	VillageCardModel villageCardModel;
	/// <summary>
	/// Thumbnail currently sitting in the set area, or null when no card is set; its CardId is what
	/// the confirm and village buttons send to the interface.
	/// </summary>
	CardThumbnailView cardObjInVillageCardArea = null;
	IVillageDeckViewEvent eventInterface;
	VillageDeckController controller;

	/// <summary>
	/// Must run before any drop or tap, since every handler uses the injected interface and models.
	/// The first remaining-time refresh happens synchronously, then the coroutine is started by
	/// name so that the later StopCoroutine("CountDown") calls can find it.
	/// </summary>
	public void Initialize(VillageDeckController controller, IVillageDeckViewEvent eventInterface, CardModelBase cardModel, MapModelBase mapModel, VillageCardModel villageCardModel)
	{
		this.controller = controller;
		this.eventInterface = eventInterface;
		this.cardModel = cardModel;
		this.mapModel = mapModel;
		this.villageCardModel = villageCardModel;

		this.confirmButton.Text = TermDefinition.Instance.Done;
		this.confirmButton.SetInputDelegate(OnConfirmButton);

		this.moveUnionButton.Text = string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Card + "\n" + TermDefinition.Instance.Union);
		this.moveUnionButton.SetInputDelegate(OnMoveUnionButton);

		// 絵箱ボタン
		this.pictureBoxButton.Text = TermDefinition.Instance.PictureBoxButton;
		this.pictureBoxButton.SetInputDelegate(OnPictureBoxButton);

		if (pictureBoxAlertIcon != null)
		{
			// A null flag counts as no reward, so the alert icon stays hidden.
			bool activeIcon = GameModel.Current.User.NewInfo.HasPictureBoxReward == null ? false : GameModel.Current.User.NewInfo.HasPictureBoxReward.Value;
			Utility.SetActive(pictureBoxAlertIcon.gameObject, activeIcon);
		}

		// 並び替えボタン
		this.sortButton.Text = TermDefinition.Instance.Sort;
		this.sortButton.SetInputDelegate(OnPressSortButton);

		this.headerVillageText.Text = TermDefinition.Instance.TerritoryBase + TermDefinition.Instance.Infomation;

		// 街選択
		this.selectVillageButton.Text = this.mapModel.Village.CurrentVillage.VillageName;
		this.selectVillageButton.SetInputDelegate(OnSelectVillageButton);

		this.headerSkillText.Text = TermDefinition.Instance.Skill;
		this.headerEffectEndDateText.Text = TermDefinition.Instance.RestEffectTime;
		this.effectEndDateText.Text = DefaultEffectEndDateText;
		this.UpdateEffectEndDate(this.villageCardModel.EffectEndDate);
		StartCoroutine("CountDown");
	}

	/// <summary>
	/// 効果終了時間を更新する
	/// </summary>
	private IEnumerator CountDown()
	{
		// Loops until stopped by name; UpdateEffectEndDate stops it from inside once the remaining
		// time is zero.
		while (true)
		{
			UpdateEffectEndDate(this.villageCardModel.EffectEndDate);
			yield return new WaitForSeconds(1.0f);
		}
	}

	private void UpdateEffectEndDate(string effectEndDateString)
	{
		// The text is still written below after stopping, so the last value shown is the zero
		// remaining time rather than the placeholder.
		if (effectEndDateString != null
			&& Utility.RemainingTimeIsZero(effectEndDateString, GameModel.Current.Now))
		{
			StopCoroutine("CountDown");
		}

		// A null end date means no active effect and falls back to the placeholder text.
		if (effectEndDateString != null)
		{
			this.effectEndDateText.Text = "[#24162A]" + Utility.GetRemainingTimeString(effectEndDateString, GameModel.Current.Now);
		}
		else
		{
			this.effectEndDateText.Text = DefaultEffectEndDateText;
		}
	}

	// 守護カードセットエリアに既にカードがある場合は、カードを外して新しいカードをセットし、
	// 枠外からドロップされた場合は、カードを適用したデッキ情報を適用ボタン押下時にのみ保存する。
	public void RefreshDeck(int cardId, Vector3 cardPos)
	{
		// Dropping the card that is already set first removes it. If it was dropped back inside
		// the area, the check below sets it again through validation; otherwise it stays removed.
		if (IsSameCard(cardId, this.cardObjInVillageCardArea))
		{
			// 既にセットされているカードの場合、カード解除を行う
			this.UnsetCard();

		}
		// A card dropped outside the area changes nothing beyond the removal above.
		if (this.InArea(cardPos, this.villageCardSetArea.transform.position))
		{
			this.RefreshVillageCardArea(cardId);
			
		}

	}

	public bool IsSameCard(int cardId)
	{
		// Public form of the check; it returns false while no card is set.
		return IsSameCard(cardId, this.cardObjInVillageCardArea);
	}

	private bool IsSameCard(int cardId, CardThumbnailView thumb)
	{
		// No thumbnail means nothing is set, so any id counts as different.
		if (thumb == null)
		{
			return false;
		}
		return cardId == thumb.CardId;
	}

	/// <summary>
	/// 守護カードセット画面のリフレッシャー
	/// </summary>
	/// <param name="cardId"> 守護カードID</param>
	public void RefreshVillageCardArea(int cardId)
	{
		string message = string.Empty;
		string acceptDeclineMessage = string.Empty;
		string okOnlyMessage = string.Empty;
		// The interface fills the three messages, which are checked in a fixed priority below;
		// only the first non-empty one decides the outcome.
		this.eventInterface.OnValidateVillageCard(cardId, out message, out acceptDeclineMessage, out okOnlyMessage);

		// 切り替えるカードを選択したとき
		Action showCard = () => this.RefreshVillageCardObj(GameModel.Current.Card, cardId);
		// An ok-only message wins even if the other messages are also filled, and its dialog has
		// no callback, so the card is not set.
		if (!string.IsNullOrEmpty(okOnlyMessage))
		{
			// もう交換できない時
			GameModel.Current.Dialog.ShowOkDialog(okOnlyMessage);
		}
		else if (!string.IsNullOrEmpty(acceptDeclineMessage))
		{
			// 交換してもいいか確認してくる時
			GameModel.Current.Dialog.ShowAcceptDeclineDialog(acceptDeclineMessage, showCard);
		}
		else if (!string.IsNullOrEmpty(message))
		{
			// 交換できるが、保存された日時が返ってくる時
			GameModel.Current.Dialog.ShowOkDialog(message, showCard);
		}
		else
		{
			// 交換できる時
			showCard();
		}
	}

	private void RefreshVillageCardObj(CardModel cardModel, int? cardId)
	{
		// すでにセットされているカードを外す
		if (this.cardObjInVillageCardArea != null)
		{
			// The id is read before Destroy so that the unset event can still report which card
			// left the area.
			CardThumbnailView removedView = this.cardObjInVillageCardArea;
			int? removedCardId = removedView.CardId;
			GameObject.Destroy(removedView.gameObject);
			this.cardObjInVillageCardArea = null;
			this.skillNameText.Text = string.Empty;
			this.skillDescriptionText.Text = string.Empty;
			if (removedCardId != null)
			{
				this.eventInterface.OnUnsetCardArea(removedCardId.Value);
			}
		}
		// 最初に配置されているカードを全て解除した場合
		// 何もせずreturn
		if (cardId == null)
		{
			// UnsetCard reaches here with both arguments null, so after the removal the confirm
			// button keeps whatever state it had.
			return;
		}
		// カードをセットする
		GameObject thumbnailObj = Instantiate(cardThumbnailPrefab);
		// The prefab must carry a CardThumbnailView; the interface fills it before it is parented
		// into the set area.
		this.cardObjInVillageCardArea = thumbnailObj.GetComponent<CardThumbnailView>();

		this.eventInterface.OnRefreshCardThumbnail(cardId.Value, this.cardObjInVillageCardArea);

		// Reparenting and zeroing the local position centres the thumbnail on the set area,
		// wherever the card was dropped.
		cardObjInVillageCardArea.transform.parent = this.villageCardSetArea.transform;
		cardObjInVillageCardArea.transform.localPosition = Vector3.zero;

		var ccv = cardModel.Cards.GetById(cardId.Value);
		// Only the first skill entry is shown, named with its level and described at that same
		// level.
		var skill = ccv.Skill[0];
		this.skillNameText.Text = "[#008DE6]" + skill.GetSkillMaster().SkillName + " Lv." + skill.SkillLevel;
		this.skillDescriptionText.Text = Constants.DefaultFontColorTag + skill.GetSkillDetailText(skill.SkillLevel);

		// カードがセットされた際の処理
		this.eventInterface.OnSetCardArea(cardId.Value);

		// The label and confirm state are updated after OnSetCardArea, so they reflect the card
		// that is now set.
		cardObjInVillageCardArea.SetMoveTypeLabelData(cardModel, cardId.Value, true);
		
		UpdateConfirmButtonWithMainCardId(cardModel, cardId.Value);
	}

	/// <summary>
	/// 新規カードのカードの中心の座標が、配置可能エリアの中心範囲内にいるかどうかの確認
	/// </summary>
	/// <param name="cardPos">配置可能カード</param>
	/// <param name="areaCenterPosision">配置可能エリア</param>
	/// <returns></returns>
	private bool InArea(Vector3 cardPos, Vector3 areaCenterPosision)
	{
		//エリア内にいるかどうかの判定はエリアのパネルの中心位置を取ることで行う
		//コールバック時に取れるカードの座標はカードの中心座標になっている
		float distanceX = Math.Abs(areaCenterPosision.x - cardPos.x);
		float distanceY = Math.Abs(areaCenterPosision.y - cardPos.y);

		// The card centre must lie strictly within 90 horizontally and 50 vertically of the area
		// centre. For an area at (0,0), a card at (80,40) is inside, and a card at (90,0) is
		// outside.
		if (distanceX < 90f && distanceY < 50)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	private void ActivateConfirmButton()
	{
		this.confirmButton.controlIsEnabled = true;
	}

	private void DeactivateConfirmButton()
	{
		this.confirmButton.controlIsEnabled = false;
	}

	/// <summary>
	/// カードの動き状態を見て適用ボタンを有効にするかどうかを決める
	/// </summary>
	/// <param name="cardModel"></param>
	/// <param name="cardId"></param>
	private void UpdateConfirmButtonWithMainCardId(CardModel cardModel, int cardId)
	{
		// With no model, or no unit holding the card, nothing blocks confirming, so the button is
		// enabled.
		if (cardModel == null)
		{
			ActivateConfirmButton();
			return;
		}
		var unit = cardModel.Units.GetByCardId(cardId);
		if (unit == null)
		{
			ActivateConfirmButton();
			return;
		}
		// The unit's numeric move type is cast to the enum; any value not listed below, including
		// values outside the enum, enables the button.
		UnitSet.MoveType moveType = (UnitSet.MoveType)unit.MoveType;
		switch (moveType)
		{
			case UnitSet.MoveType.ReInforcement:	// 移動中
			case UnitSet.MoveType.Attack:			// 移動中
			case UnitSet.MoveType.UnitReturn:		// 帰還中
			case UnitSet.MoveType.StayOther:		// 戦闘準備中
			case UnitSet.MoveType.WarReInforcement:	// 移動中(戦争カード)
			case UnitSet.MoveType.WarAttack:		// 移動中(戦争カード)
			case UnitSet.MoveType.WarUnitReturn:	// 帰還中(戦争カード)
			case UnitSet.MoveType.WarStayOther:		// 戦闘準備中(戦争カード)
				// Confirming is blocked while the card's unit is travelling, returning or
				// preparing for battle, in both normal and war form.
				DeactivateConfirmButton();
				break;
			default:
				ActivateConfirmButton();
				break;
		}
	}

	/// <summary>
	/// 適用ボタン
	/// </summary>
	/// <param name="ptr"></param>
	private void OnConfirmButton(ref POINTER_INFO ptr)
	{
		// Each handler acts only on TAP, so other pointer events on the same button are ignored.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Null tells the interface that no card is set.
			int? cardId = null;
			if (this.cardObjInVillageCardArea != null)
			{
				cardId = this.cardObjInVillageCardArea.CardId;
			}
			this.eventInterface.OnConfirmButtonEvent(cardId);
		}
	}

	/// <summary>
	/// 絵箱ボタン
	/// </summary>
	/// <param name="ptr"></param>
	private void OnPictureBoxButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt ==  POINTER_INFO.INPUT_EVENT.TAP)
		{
			GameModel.Current.SceneChanger.Change("PictureBox");
		}
	}
	/// <summary>
	/// 同盟ボタン
	/// </summary>
	/// <param name="ptr"></param>
	private void OnMoveUnionButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			GameModel.Current.SceneChanger.ChangeSceneAfterPop("Union");
		}
	}

	public void SetSortButtonOrderText(string sortButtonOrderText)
	{
		this.sortButtonOrderText.Text = sortButtonOrderText;
	}

	/// <summary>
	/// 並び替えボタン
	/// </summary>
	/// <param name="ptr"></param>
	private void OnPressSortButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.eventInterface.OnPressSortButtonEvent();
		}
	}

	private void SetEditingVillage(int villageId)
	{
		// Forwards with isReset false.
		this.SetEditingVillage(villageId, false);
	}

	public void SetEditingVillage(int villageId, bool isReset)
	{
		// 編集中の街をセットする（選択した街を表示）
		int editingVillageId = this.mapModel.Village.CurrentVillageId;
		// The new id is stored and the button relabelled before the check below, so a missing
		// village still changes the current id.
		this.mapModel.Village.CurrentVillageId = villageId;
		this.selectVillageButton.Text = this.mapModel.Village.CurrentVillage.VillageName;

		// The selected village is looked up first, then the home base; the reload error is raised
		// only if both are missing.
		var checkVillage = this.mapModel.Village.Villages.GetById(villageId);
		if (checkVillage == null)
		{
			checkVillage = this.mapModel.Village.Villages.GetById(this.mapModel.Village.HomeBaseVillageId);
		}
		if (checkVillage == null)
		{
			var ex = new RpcoderException("RELOAD", TermDefinition.Instance.VillageNotFound, null);
			GameModel.Current.HandleRpcoderException(ex);
			return;
		}
	}

	/// <summary>
	/// 街選択ボタン
	/// </summary>
	/// <param name="ptr"></param>
	private void OnSelectVillageButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// The list panel is set up and shown only if the interface runs this action, which
			// receives the currently set card id or null.
			Action showVillageButton = () =>
			{
				VillageDeckVillageListView thisview = this.villageSelectPanel.GetComponent<VillageDeckVillageListView>();
				// The method group binds to the public two-argument overload, matching the list
				// view's Action<int, bool>.
				thisview.Initialize(controller, this.SetEditingVillage);
				this.panelManager.BringIn(this.villageSelectPanel);
			};

			int? cardId = null;
			if (this.cardObjInVillageCardArea != null)
			{
				cardId = this.cardObjInVillageCardArea.CardId;
			}
			this.eventInterface.OnVillageButtonEvent(cardId, showVillageButton);
		}
	}

	/// <summary>
	/// 効果終了日時を設定する
	/// </summary>
	/// <param name="text"></param>
	/// <param name="cardId"></param>
	public void SetEffectEndDateText(string text, int cardId)
	{
		// When the id is the model's village card, the coroutine is restarted so the live
		// remaining time from the model replaces any fixed text. Otherwise the given text is shown
		// as is and the countdown is stopped.
		if (this.villageCardModel.VillageCardId != null
		 && this.villageCardModel.VillageCardId == cardId)
		{
			StopCoroutine("CountDown");
			StartCoroutine("CountDown");
			return;
		}
		this.effectEndDateText.Text = "[#24162A]" + text;
		StopCoroutine("CountDown");
	}

	/// <summary>
	/// 効果終了日時を初期化する
	/// </summary>
	public void ClearEffectEndDateText()
	{
		// Resets to the placeholder and stops the countdown so it cannot overwrite it.
		this.effectEndDateText.Text = VillageDeckView.DefaultEffectEndDateText;
		StopCoroutine("CountDown");
	}

	// 守護カード解除
	public void UnsetCard()
	{
		// Passing null for both the model and the id only removes the current card and fires the
		// unset event.
		this.RefreshVillageCardObj(null, null);
	}
}
