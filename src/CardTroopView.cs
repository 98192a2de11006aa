/*
 * Two ICardTroopView implementations that show a card's troop count. CardTroopView is used on the
 * card detail screen. It shows the count, the amount and time in this card's production queue, and
 * one button that starts or cancels troop training. It refreshes when TroopQueue.Updated reports
 * this card and every 11 frames while the card is training. SetDetail must run first, because it
 * stores the pair, model and view status that the other methods read. WarCardTroopView shows a
 * gauge, a count and the recovery time. A coroutine polls it every updateInterval seconds, and it
 * redraws only when the count has changed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EZGUI;
using Solleren.TSS.Collections;
using Solleren.TSS.Common;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Card;
using Solleren.TSS.Constant;
using Solleren.TSS.Server;
using Solleren.TSS.RPC;
using Solleren.TSS.RPC.Extension;
using Solleren.TSS.ViewModels;
using Solleren.IteratorTasks;

public class CardTroopView : GameEventDrivenBehavior, ICardTroopView
{
	/// <summary>
	/// Local x of troopNum when the count is at or above the maximum (MaxParamPosX) or below it
	/// (NormalParamPosX).
	/// </summary>
	const float MaxParamPosX = 50f;
	const float NormalParamPosX = 70f;

	[SerializeField]
	SpriteText troopLabel;

	[SerializeField]
	SpriteText troopNum;

	[SerializeField]
	GameObject productionView;

	// 生産数
	[SerializeField]
	SpriteText productionAmount;

	// 生産予定時間
	[SerializeField]
	SpriteText productionTime;
	
	[SerializeField]
	UIButton troopButton;

	CardModelBase cardModel;
	CardMasterPair pair;
	/// <summary>
	/// This card's queue entry. UpdateTroopsParameters refreshes it, and UpdateTroopButton clears
	/// it when another card is training.
	/// </summary>
	QueueTroop queueTroop;
	TroopProductView productView;
	/// <summary>
	/// Set by SetProductionView: true when this card is currently in the training queue.
	/// </summary>
	bool isTraining;
	/// <summary>
	/// Frame counter used by Update to throttle refreshes.
	/// </summary>
	uint RateUpdateTime;
	Unit editingUnit;
	CardDetailViewStatus viewStatus;

	public event System.Action OnTroopCountUpdated;
	public int SelectCardID { get; private set; }

	/// <summary>
	/// TutorialChanged.
	/// </summary>
	System.Action<GameObject> OnCreateProductView;
	/// <summary>
	/// Registered through SetTutorialDelegate and fired by SetTutorial only in the Deck scene.
	/// </summary>
	System.Action<Tutorial,Vector3> TroopProductionTutorialChanged;

	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		// Any change to the troop queue reaches TroopQueueUpdated, which filters for this card.
		model.Card.TroopQueue.Updated += TroopQueueUpdated;
	}

	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		model.Card.TroopQueue.Updated -= TroopQueueUpdated;
	}

	private void Start()
	{
		SetGame(GameModel.Current);

		troopLabel.Text = TermDefinition.Instance.ServantCount;
	}

	void Update()
	{
		// The counter passes 10 on the 11th frame, so while training the parameters refresh once
		// every 11 frames and the counter starts again at 0.
		if (isTraining && queueTroop != null) {
			RateUpdateTime++;
			if (RateUpdateTime > 10) {
				RateUpdateTime = 0;
				UpdateTroopsParameters ();
			}
		}
	}

	void OnDisable()
	{
		// The panel is a child of this object and is destroyed here; afterwards productView
		// compares equal to null, so ShowTroopProduct builds a new one.
		if (productView) {
			Destroy(productView.gameObject);
		}
	}

	public void SetDetail(CardMasterPair pair, CardModelBase cardModel, CardDetailViewStatus viewStatus, Unit editingUnit)
	{
		this.pair = pair;
		this.cardModel = cardModel;
		this.viewStatus = viewStatus;
		this.editingUnit = editingUnit;

		// Must be set before SetProductionView and UpdateTroopsParameters, which both read it.
		this.SelectCardID = pair.Card.CardId;

		SetProductionView ();

		// Hides a panel that may still be open from an earlier card.
		if (this.productView) {
			this.productView.Hide();
		}

		this.UpdateTroopsParameters();
		this.UpdateTroopButton();
	}
	
	private void SetProductionView()
	{
		if (!viewStatus.TroopProduction) {
			Utility.SetActiveRecursively(productionView.gameObject, false);
			return;
		}

		// The production area is shown only while this card itself is training.
		isTraining = cardModel.TroopQueue.CheckTraining(SelectCardID);
		Utility.SetActiveRecursively(productionView.gameObject, isTraining);
	}

	private void UpdateTroopsParameters()
	{
		int nowTroops = cardModel.GetNowTroops(pair.Card.CardId);

		// 戦力表示
		troopNum.Text = nowTroops.ToString();

		// When the card has no queue entry, the amount and time texts keep whatever they showed
		// before.
		queueTroop = cardModel.TroopQueue.GetByCardID(this.SelectCardID);
		if(queueTroop != null) {
			productionAmount.Text = Constants.DefaultFontColorTag + queueTroop.TroopCount.ToString() + TermDefinition.Instance.InProductionAmount;
			SetProductionTimeText(productionTime, GameModel.Current.Card.TimeDisplayType, queueTroop);
		}

		//トレイン可能MAX戦力
		SetMaxIcon(nowTroops, cardModel.GetTrainTroopCountMax());
	}

	/// <summary>
	/// Queue changes that do not include this card are ignored. A match raises OnTroopCountUpdated
	/// and then refreshes the texts and the button.
	/// </summary>
	void TroopQueueUpdated(QueueUpdateType type, IEnumerable<QueueTroop> items)
	{
		QueueTroop queue = null;
		foreach (var item in items) {
			if (item.CardId == this.SelectCardID) {
				queue = item;
				break;
			}
		}

		if (queue != null) {
			((System.Action)this.OnTroopCountUpdated)();
			this.UpdateTroopsParameters();
			this.UpdateTroopButton();
		}
	}

	void OnTroopCancelButtonTap()
	{
		this.UpdateTroopButton();
	}

	void OnTroopProductionButton(int useMana, int productNum)
	{
		// The button stays disabled while the request runs; UpdateTroopButton sets its state again
		// when the request completes.
		troopButton.controlIsEnabled = false;
		cardModel.TroopQueue.TrainTroop(SelectCardID, productNum, useMana).OnComplete(t => {
			UpdateTroopButton();
		});
	}

	/// <summary>
	/// Acts on taps only. The checks run in order and the first one that fails shows its message:
	/// unit not editable, sortie view, union material, another card holding the queue, material
	/// card, assist target unit not editable. When all pass, the stored editingUnit (if any) is
	/// validated and saved before the production panel opens.
	/// </summary>
	private void OnStartProduction(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) {
			return;
		}

		// This local editingUnit shadows the field. The local one is used for the first check, and
		// the field is used before the panel is opened.
		var editingUnit = cardModel.Units.GetByCardId(SelectCardID);
		var pair = cardModel.Cards.GetCardAndMaster(SelectCardID);
		var isQueueEmpty = cardModel.TroopQueue.CanTrain(SelectCardID);

		var isMaterial = false;
		var isAssistCardFormationInvalid = false;

		if (pair != null && pair.Master != null) {
			isMaterial = pair.Master.IsMaterial;

			// アシストカードに対する圧縮カードの編成条件のチェック
			if (pair.Card.IsAssistCard) {
				int targetId = pair.Card.AssistTargetCardId.Value;
				var targetUnit = cardModel.Units.GetByCardId(targetId);
				// The assist check fails only when the target card is in a unit that cannot be
				// edited; a target that is in no unit passes.
				isAssistCardFormationInvalid = targetUnit != null && !targetUnit.CanEdit();
			}
		}

		if(editingUnit != null && !editingUnit.CanEdit()) {
			SimpleMessageDialog(TermDefinition.Instance.TroopProductErrorMessage);
		} else if (this.viewStatus.ViewType == CardDetailType.Sortie) {
			SimpleMessageDialog(TermDefinition.Instance.TroopProductSortieErrorMessage);
		} else if (this.viewStatus.IsUnionMaterial) {
			SimpleMessageDialog(TermDefinition.Instance.TroopProductUnionErrorMessage);
		} else if (!isTraining && !isQueueEmpty){
			SimpleMessageDialog(TermDefinition.Instance.TroopProductUnionQueueErrorMessage);
		} else if (isMaterial) {
			SimpleMessageDialog(TermDefinition.Instance.MaterialCardNotProductionMessage);
		} else if (isAssistCardFormationInvalid) {
			SimpleMessageDialog(TermDefinition.Instance.TroopProductErrorMessage);
		} else {
			if (this.editingUnit != null) {
				this.editingUnit.ValidateAndSaveAction(this.ShowTroopProduct);
			} else {
				ShowTroopProduct();
			}
		}
	}

	void OnCancelProduction(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) {
			return;
		}
		
		// Builds a confirmation that shows mana before and after the refund, where refund = queued
		// troops × mana per troop. Example: 800/1000 with 5 troops at 50 each refunds 250, and
		// 1050 > 1000 adds the warning line and colors the result.
		string message = TermDefinition.Instance.TroopProductCancel + "\n";
		
		// キャンセルする際にメダル不足になる可能性がある場合、警告文を表示
		var gameModel = GameModel.Current;
		// Relies on queueTroop being set; UpdateTroopButton routes taps here only while this card
		// is training.
		var cardCharacter = cardModel.Cards.GetById(queueTroop.CardId);
		var cardCharacterMaster = gameModel.Master.GetCardMaster(cardCharacter.CardNumber);
		int troopCount = cardModel.TroopQueue.GetById(queueTroop.QueueId).TroopCount;
		int returnMana = troopCount * cardModel.GetRequiredMana(cardCharacterMaster);
		
		var status = gameModel.City.ResourceStatus;
		var terms = TermDefinition.Instance;
		
		string currentMana = status.CalculatedMana + "/" + status.MaxResource.Mana + terms.RightArrow;
		var maxMana = status.CalculatedMana + returnMana;
		if (maxMana > status.MaxResource.Mana) {
			message += "[#FF3C3C]"  
				+ TermDefinition.Instance.TroopProductionCancelWarningMessage
				+ "\n[#24162A]";
			currentMana += "[#FF3C3C]";
		}
		currentMana += maxMana + "[#24162A]/" + status.MaxResource.Mana;
		message += terms.Mana+":"+currentMana;
		
		// The cancel request is sent only if the user confirms, using queueTroop as it is at that
		// moment.
		GameModel.Current.ShowConfirmDialog(message, () => {
			cardModel.TroopQueue.CancelTrainTroop (queueTroop.QueueId);
		});
	}

	void ShowTroopProduct()
	{
		// CanTroop is checked again here because this method is also reached through
		// ValidateAndSaveAction's callback.
		if (!cardModel.CanTroop(SelectCardID))
		{
			SimpleMessageDialog(TermDefinition.Instance.TroopCantProduct);
			return;
		}

		if (productView == null)
		{
			CreateProductView();
		}

		productView.Show(SelectCardID);
	}

	void CreateProductView()
	{
		if (!productView)
		{
			// Loads the panel prefab from Resources and places it under this object at local z
			// -12. The product and cancel callbacks both come back here to refresh the button.
			Object original = Resources.Load("Card/Prefabs/TroopProductionPanel");
			GameObject gameObject = null;
			gameObject = Instantiate(original) as GameObject;
			gameObject.transform.parent = transform;
			gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, -12f);
			productView = gameObject.GetComponent<TroopProductView>();
			productView.SetModel(cardModel);
			productView.SetProductButtonDelegate(OnTroopProductionButton);
			productView.SetCancelButtonDelegate(OnTroopCancelButtonTap);

			if (OnCreateProductView != null)
			{
				OnCreateProductView(productView.gameObject);
			}
		}
	}

	public void UpdateTroopButton()
	{
		// Hidden when the view does not allow the button or the card is a material card.
		troopButton.Hide(!viewStatus.ProductionButton || pair.Master.IsMaterial);
		troopButton.controlIsEnabled = !viewStatus.TroopProduction;

		if (!viewStatus.TroopProduction) {
			return;
		}

		SetProductionView();
		var canTrain = cardModel.TroopQueue.CanTrain(SelectCardID);

		// Three outcomes: the queue accepts this card, so the button starts production; this card
		// is training, so the button cancels it; another card is training, so the button shows
		// "produce" but stays disabled from the line above, and queueTroop is cleared so that
		// UpdateProductionTimeText does nothing.
		if(canTrain) {
			troopButton.SetInputDelegate(OnStartProduction);
			troopButton.Text = TermDefinition.Instance.ProduceServant;
			troopButton.controlIsEnabled = true;
		} else if (isTraining) {
			troopButton.SetInputDelegate(OnCancelProduction);
			troopButton.Text = TermDefinition.Instance.CancelProduction;
			troopButton.controlIsEnabled = true;
		} else {
			// 他のカードが生産中
			troopButton.SetInputDelegate(OnStartProduction);
			troopButton.Text = TermDefinition.Instance.ProduceServant;
			queueTroop = null;
		}

		// Tower views always show the button but keep it disabled.
		if (viewStatus.ViewType == CardDetailType.TowerNPC ||
			viewStatus.ViewType == CardDetailType.TowerDeck) {
			troopButton.Hide(false);
			troopButton.controlIsEnabled = false;
		}
	}

	public void SetTutorialDelegate(
		System.Action<GameObject> onCreateProductView,
		System.Action<Tutorial,Vector3> troopProductionTutorialChanged)
	{
		// Uses +=, so each call adds its handlers and repeated calls invoke them more than once.
		OnCreateProductView += onCreateProductView;
		TroopProductionTutorialChanged += troopProductionTutorialChanged;
	}

	public void SetTutorial(Tutorial tutorial, Vector3 pos)
	{
		if (Application.loadedLevelName == "Deck") {
			if (TroopProductionTutorialChanged != null)
			{	
				TroopProductionTutorialChanged(tutorial,pos);
			}
		}
	}
	
	void SimpleMessageDialog(string message)
	{
		GameModel.Current.ShowDialog(message,
		                             new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok,
		                                                                 f => GameModel.Current.CloseDialog()));
	}

	/// <summary>
	/// At or above the maximum, the number moves to x=50 and the Max sprite is shown; below it, the
	/// number is at x=70 and the sprite is hidden. Example: 30 of 30 shows Max. Tower views always
	/// use the below-maximum layout.
	/// </summary>
	void SetMaxIcon(int troopCount , int maxTroopCount)
	{
		bool isShowMax = false;
		Transform transform = this.gameObject.transform.FindChild("Max");
		Vector3 pos = troopNum.transform.localPosition;
		if (maxTroopCount <= troopCount)
		{
			pos.x = MaxParamPosX;
			isShowMax = false;

		}
		else
		{
			pos.x = NormalParamPosX;
			isShowMax = true;
		}
		if (viewStatus.ViewType == CardDetailType.TowerDeck || viewStatus.ViewType == CardDetailType.TowerNPC)
		{
			pos.x = NormalParamPosX;
			isShowMax = true;
		}

		troopNum.transform.localPosition = pos;

		if (transform != null)
		{
			transform.GetComponent<SimpleSprite>().Hide(isShowMax);

		}

	}

	/// <summary>
	/// Arrival time is shown as a date at size 12 and remaining time at size 16; any other type
	/// clears the text and leaves the size unchanged.
	/// </summary>
	static void SetProductionTimeText(SpriteText text, Constants.TimeDisplayType type, QueueTroop queueTroop)
	{
		switch (type) {
		case Constants.TimeDisplayType.ArrivalTime:
			text.SetCharacterSize(12);
			text.Text = Constants.DefaultFontColorTag + Utility.DateTimeParse(queueTroop.GetReserveDate());
			break;
		case Constants.TimeDisplayType.RemainingTime:
			text.SetCharacterSize(16);
			text.Text =	Constants.DefaultFontColorTag + queueTroop.GetRemainingTimeString(GameModel.Current.Now);
			break;
		default:
			text.Text = string.Empty;
			break;
		}
	}

	/// <summary>
	/// Refreshes only the time text; it does nothing once queueTroop is null.
	/// </summary>
	public void UpdateProductionTimeText()
	{
		if (queueTroop != null) {
			SetProductionTimeText(productionTime, GameModel.Current.Card.TimeDisplayType, queueTroop);
		}
	}
}



public class WarCardTroopView : MonoBehaviour, ICardTroopView
{
	[SerializeField]
	GameObject troopGaugePrefab;

	[SerializeField]
	SpriteText troopLabel;

	[SerializeField]
	SpriteText troopNum;

	[SerializeField]
	SpriteText troopRecoveryTime;

	CardModelBase cardModel;
	CardMasterPair pair;
	UIProgressBar troopGague;
	/// <summary>
	/// Set to -1 in SetDetail so the first update always draws, because a troop count is never -1.
	/// </summary>
	int prevTroopCount;

	static readonly Vector3 GaugePositon = new Vector3(0.0f, -80.0f, -5.0f);
	const float MaxParamPosX = 50f;
	const float NormalParamPosX = 70f;

	public event System.Action OnTroopCountUpdated;

	[SerializeField]
	float updateInterval = 5f;

	void Start()
	{
		troopLabel.Text = TermDefinition.Instance.ServantCount;
	}

	void OnEnable()
	{
		// The coroutine is started by name so that OnDisable can stop it by the same name.
		this.StartCoroutine("UpdatedTroops");
	}

	void OnDisable() {
		this.StopCoroutine("UpdatedTroops");
	}

	public void SetDetail(CardMasterPair pair, CardModelBase cardModel, CardDetailViewStatus viewStatus, Unit editingUnit)
	{
		this.pair = pair;
		this.cardModel = cardModel;
		this.prevTroopCount = -1;

		CreateGauges();
		UpdateTroopsParameters();
	}
	
	void UpdateTroopsParameters()
	{
		if (troopGague != null) {
			// 編成可能な戦力数
			int maxTroopCount = this.cardModel.GetTrainTroopCountMax();
			
			// カードの現在戦力数を反映
			int nowTroops = cardModel.GetNowTroops(pair.Card.CardId);
			
			// Nothing is redrawn, and no bonus or event fires, unless the count differs from the
			// last one drawn.
			if (this.prevTroopCount != nowTroops) {
				// Recovery time is shown only while the count is below the maximum.
				if (nowTroops < maxTroopCount) {
					var recoveryRemainingTime = TermDefinition.Instance.WarRecoveryRemainingTime;
					var recoveryRemainingWarning = TermDefinition.Instance.RecoveryRemainingWarning;
					var recoveryTime = cardModel.SetRecoveryTime(pair.Card.CardId, pair.Card.FullRecoveryTroopDate, recoveryRemainingTime, recoveryRemainingWarning, pair.Card.IsBoostRecoveryTroop, Constants.TimeDisplayType.RemainingTime);
					this.troopRecoveryTime.Text = recoveryTime;
				} else {
					this.troopRecoveryTime.Text = string.Empty;
				}
				
				// ゲージ
				troopGague.Value = ((float)nowTroops / (float)maxTroopCount);
				
				// 数
				string red = this.IsTroopMaxExceeded() ? "[#F0FF00]" : string.Empty;
				troopNum.Text = string.Format("{0:d}/{1}{2:d}", nowTroops, red, maxTroopCount);
				
				SetMaxIcon(nowTroops,maxTroopCount);
				
				this.prevTroopCount = nowTroops;
				
				cardModel.UpdateTroopBonus(pair, nowTroops);
				
				if (this.OnTroopCountUpdated != null) {
					this.OnTroopCountUpdated();
				}
			}			
		}
	}
	
	void CreateGauges()
	{
		if (troopGague == null) {
			var gaugeGO = Instantiate(troopGaugePrefab) as GameObject;
			gaugeGO.transform.parent = this.transform;
			gaugeGO.transform.localPosition = GaugePositon;
			this.troopGague = gaugeGO.GetComponent<UIProgressBar>();
		}
	}

	/// <summary>
	/// Before SetDetail the gauge is null, so UpdateTroopsParameters does nothing; after that, it
	/// runs every updateInterval seconds while the object is enabled.
	/// </summary>
	System.Collections.IEnumerator UpdatedTroops() {
		while (true) {
			if (this.cardModel == null) {
				yield return null;
			}
			UpdateTroopsParameters();
			yield return new WaitForSeconds(this.updateInterval);
		}
	}

	void SimpleMessageDialog(string message)
	{
		GameModel.Current.ShowDialog(
			message,
			new CommonDialogWindow.ButtonStruct(
				TermDefinition.Instance.Ok,
				f => GameModel.Current.CloseDialog()));
	}

	/// <summary>
	/// Same layout rule as in CardTroopView, without the tower-view override.
	/// </summary>
	void SetMaxIcon(int troopCount, int maxTroopCount)
	{
		bool isShowMax = false;
		Transform transform = this.gameObject.transform.FindChild("Max");
		Vector3 pos = troopNum.transform.localPosition;
		if (maxTroopCount <= troopCount)
		{
			pos.x = MaxParamPosX;
			isShowMax = false;
			
		}
		else
		{
			pos.x = NormalParamPosX;
			isShowMax = true;
		}

		troopNum.transform.localPosition = pos;
		
		if (transform != null)
		{
			transform.GetComponent<SimpleSprite>().Hide(isShowMax);
			
		}
	}

	private bool IsTroopMaxExceeded()
	{
		// True when the card model's training maximum is higher than the war's TrainTroopCountMax.
		return GameModel.Current.War.TrainTroopCountMax < this.cardModel.GetTrainTroopCountMax();
	}
}
