/*
 * Runs a panel that produces troops for one card. The user picks an amount with a slider or a
 * numeric field and sees mana, time, completion time and before/after stats, then confirms through
 * a dialog. Awake hides the object and builds the slider and four status columns; Start wires the
 * buttons, field, slider and labels. SetModel must come before Show, because Show and
 * UpdateProductStatus read cardModel. The ProductAmount setter is the hub: it clamps the amount,
 * recalculates and keeps the field and slider in step. Confirming calls productButtonDelegate with
 * mana and amount; cancelling calls cancelButtonDelegate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.Extensions;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using UniRx;
using UnityEngine;

using Constants = Solleren.TSS.Constant.Constants;
using Param = Solleren.TSS.RPC.CardCharacterMaster.CardParameter;
using Unit = Solleren.TSS.RPC.Unit;


public class TroopProductView : GameEventDrivenBehavior
{
	/// <summary>
	/// Column indexes must match both the order of the names built in Show and the creation order
	/// in CreateComponents.
	/// </summary>
	private const int ColumnPowerIndex = 0;
	private const int ColumnMaxHpIndex = 1;
	private const int ColumnAttackIndex = 2;
	private const int ColumnDestructionIndex = 3;
	/// <summary>
	/// Caps the input field at five characters, so typed values stay at 99999 or below before
	/// clamping.
	/// </summary>
	private const int ProductionMaxDigit = 5;
	private const int ProductAmountMin = 1;

	[SerializeField]
	private CommonPanelBackground background;
	[SerializeField]
	private EZGUI.SpriteText cardName;

	[SerializeField]
	private EZGUI.SpriteText currentServantsLabel;
	[SerializeField]
	private EZGUI.SpriteText currentServantsText;
	[SerializeField]
	private EZGUI.SpriteText totalServantsLabel;
	[SerializeField]
	private EZGUI.SpriteText totalServantsText;
	[SerializeField]
	private EZGUI.SpriteText unDeploymentText;

	[SerializeField]
	private EZGUI.SpriteText productionAmountLabel;
	[SerializeField]
	private EZGUI.SpriteText maxProductionText;
	[SerializeField]
	private EZGUI.SpriteText requiredManaLabel;
	[SerializeField]
	private EZGUI.SpriteText requiredManaText;

	[SerializeField]
	private EZGUI.SpriteText currentManaLabel;
	[SerializeField]
	private EZGUI.SpriteText currentManaText;
	[SerializeField]
	private EZGUI.SpriteText productionTimeLabel;
	[SerializeField]
	private EZGUI.SpriteText productionTimeText;
	[SerializeField]
	private EZGUI.SpriteText completionTimeLabel;
	[SerializeField]
	private EZGUI.SpriteText completionTimeText;

	[SerializeField]
	private EZGUI.UIButton productionButton;
	[SerializeField]
	private EZGUI.UIButton cancelButton;
	[SerializeField]
	private EZGUI.UITextField productionInputField;
	[SerializeField]
	private GameObject sliderPrefab;
	[SerializeField]
	private GameObject columnPrefab;

	private CancelButtonDelegate cancelButtonDelegate;
	private TroopButtonDelegate productButtonDelegate;
	
	/// <summary>
	/// Cached by UpdateProductStatus, then read by the confirmation dialog and the Yes callback.
	/// </summary>
	private int _requiredMana;
	private int _productionTime;
	private int _selectedCardId;
	private Solleren.TSS.RPC.Element _selectCardElement;
	
	/// <summary>
	/// Set in Show from GetMaxTroopCount; it is the upper bound of ProductAmount.
	/// </summary>
	private int _maxProduction;

	private int _productAmount = 1;

	private EZGUI.UISlider slider;
	private Vector3 sliderPosition = new Vector3(0f, 40.5f, -0.2f);
	
	// ステータス比較表示 StatusParameterColumn
	private List<StatusParameterColumn> affectedStatusColumnList;
	
	private List<string> affectedStatusNameList;
	
	private CardModelBase cardModel;
	
	// chapter2_tutorial
	public event Action<Tutorial, Vector3> TroopProductionTutorialChanged;
	
	/// <summary>
	/// Clamps into 1.._maxProduction. An unchanged value still rewrites the field, so typed text
	/// outside the range (say 0, or 50 with a maximum of 11) snaps back to the current amount. The
	/// slider position is (amount - 1) / (max - 1): with a maximum of 11 and an amount of 6 that is
	/// 0.5.
	/// </summary>
	private int ProductAmount
	{
		get {
			return _productAmount;
		}
		set {
			const int min = 1;
			var maxProduction = _maxProduction;
			var maxDiff = maxProduction - min;
			var newProductAmount = Mathf.Clamp(value, min, maxProduction);
			if(_productAmount != newProductAmount) {
				_productAmount = newProductAmount;
				UpdateProductStatus();
			}
			else {
				productionInputField.Text = _productAmount.ToString();
			}

			var productAmountDiff = newProductAmount - min;
			var newSliderValue = productAmountDiff / (float)maxDiff;

			// The slider is moved only if its current value would not truncate back to this
			// amount. With max 11 and slider 0.55, (int)(10 * 0.55 + 1) = 6, so the slider stays
			// put and no handler loop starts.
			if((int)(maxDiff * slider.Value + min) != newProductAmount) {
				slider.Value = newSliderValue;
			}
		}
	}

	private void Awake()
	{
		// The panel starts inactive; Show activates it only when troops can be produced.
		Utility.SetActiveRecursively(this.gameObject, false);
		this.CreateComponents();
		this.productionInputField.type = TouchScreenKeyboardType.NumbersAndPunctuation;
	}

	/// <summary>
	/// Paired with UnsubscribeModel so that the mana handler is added to and removed from the same
	/// city model.
	/// </summary>
	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		model.City.ResourceUpdated += OnResourceUpdated;
	}

	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		model.City.ResourceUpdated -= OnResourceUpdated;
	}

	private void Start()
	{
		SetGame(GameModel.Current);
        cancelButton.SetInputDelegate(CancelButtonCallBack);
        productionButton.SetInputDelegate(ProductButtonCallBack);

		this.background.CloseButton.SetInputDelegate(this.CancelButtonCallBack);
		
		// Text equal to the current amount is ignored, which stops loops when code writes the
		// field. Empty text is left alone so the user can clear and retype, a lone "-" resets to
		// 1, unparsable text is ignored, and parsed values are clamped by the setter.
		this.productionInputField.SetValueChangedDelegate((_) => {
			int num;
			if(this.productionInputField.Text != this.ProductAmount.ToString()) {
				if(string.IsNullOrEmpty(this.productionInputField.Text)) {
					return;
				}

				if(this.productionInputField.Text == "-") {
					this.ProductAmount = 1;
					return;
				}

				if(int.TryParse (this.productionInputField.Text, out num)) {
					this.ProductAmount = num;
				}
			}
		});

		
		// Converts the slider to an amount only when it differs from the position the current
		// amount implies. With max 11 a slider value of 0.37 gives (int)(10 * 0.37 + 1) = 4.
		this.slider.SetValueChangedDelegate((_) => {
			var maxProduction = this._maxProduction;
			const int min = 1;
			var maxDiff = maxProduction - min;
			var productAmountDiff = ProductAmount - min;
			var newSliderValue = productAmountDiff / (float)maxDiff;

			if(!Utility.NearlyEquals(newSliderValue, slider.Value)) {
				ProductAmount = (int)(maxDiff * slider.Value + min);
			}
		});

		this.background.Title = TermDefinition.Instance.ProduceServant;
		this.currentServantsLabel.Text = "[#24162A]" + TermDefinition.Instance.CurrentServants;
		this.totalServantsLabel.Text = "[#24162A]" + TermDefinition.Instance.TotalServants;
		this.unDeploymentText.Text = "[#24162A]" + TermDefinition.Instance.UnDeployment;
		this.productionAmountLabel.Text = TermDefinition.Instance.ProductionServants;
		this.requiredManaLabel.Text = TermDefinition.Instance.RequiredMana;
		this.currentManaLabel.Text = TermDefinition.Instance.CurrentMana;
		this.productionTimeLabel.Text = TermDefinition.Instance.ProductionTime;
		this.completionTimeLabel.Text = TermDefinition.Instance.ProductionFinishTime;
        this.productionButton.Text = TermDefinition.Instance.Confirm;
        this.cancelButton.Text = TermDefinition.Instance.Back;

		productionInputField.maxLength = ProductionMaxDigit;
		
		// Reads cardModel and the selected card, so the model must be set before Start runs.
		UpdateProductStatus(1);

		currentManaText.Text = GameModel.Current.City.ResourceStatus.CurrentResource.Mana.ToString();
	}

	private void CreateComponents()
	{
		// The slider is created as a child of this panel at a fixed local position, with its
		// default value at 0.
		this.slider = Utility.InstantiateGetComponent<EZGUI.UISlider>(this.gameObject, sliderPrefab);
		this.slider.transform.localPosition = this.sliderPosition;
		this.slider.defaultValue = 0f;
		
		affectedStatusColumnList = new List<StatusParameterColumn>();
        float firstPos = -33.5f;
		// Four stacked columns, 17 units apart, placed at y = -33.5, -50.5, -67.5 and -84.5.
		for(int categoryNum = 0; categoryNum < 4; categoryNum++)
		{
			var column = Utility.InstantiateGetComponent<StatusParameterColumn>(this.gameObject, columnPrefab);
			column.transform.localPosition = new Vector3(0, firstPos - 17f * categoryNum, -0.2f);
            column.Width = 260f;
			affectedStatusColumnList.Add(column);
		}
	}

	public void Show(int cardId)
	{
		// Names are rebuilt on each Show, in the order the column index constants expect.
		affectedStatusNameList = new List<string>()
        {
            TermDefinition.Instance.CombatPower,
            TermDefinition.Instance.MaxHP,
            TermDefinition.Instance.Attack,
            TermDefinition.Instance.DestroyPower
        };
		
		// Writing the backing field skips the setter, which would touch the slider and stats
		// before the new card is known.
		_productAmount = 1;
		slider.Value = slider.defaultValue;
		
		_requiredMana = 0;
		_productionTime = 0;
		
		_selectedCardId = cardId;

		var cardAndMaster = cardModel.Cards.GetCardAndMaster(_selectedCardId);
		_selectCardElement = cardAndMaster.Master.Element;

        cardName.Text = "[#24162A]" + cardAndMaster.Master.CharacterName;
		
		var maxTroops = cardModel.GetMaxTroopCount(_selectedCardId);
		// With no capacity only a notice is shown. Its Accept button runs CancelProduct, and the
		// panel stays inactive.
		if(maxTroops == 0)
		{
			var cancelButton = new CommonDialogWindow.ButtonStruct(
				TermDefinition.Instance.Accept, CancelProduct, string.Empty);
		    GameModel.Current.ShowDialog(
		        TermDefinition.Instance.TroopCantProduct, cancelButton, null
		    );
			return;
		}

		Utility.SetActiveRecursively(this.gameObject, true);
		
		// 自分と自分以外で表示を変化
		this.UpdateTroopsCountText(this._selectedCardId);

		this.productionInputField.Text = 1.ToString();

		// Taken after the zero-capacity check, so it is at least 1 here.
		_maxProduction = cardModel.GetMaxTroopCount(_selectedCardId);
		this.maxProductionText.Text = "[#FFFFFF]/" + _maxProduction;

		// Zero-cost cards stop here, with the objects active but the stats, the status refresh and
		// BringIn skipped.
		if(cardAndMaster.Master.Cost <= 0)
		{
			return;
		}

		currentServantsText.Text = "[#24162A]" + cardModel.Cards.GetById(_selectedCardId).TroopCount.ToString();
        
		// The columns are first filled with current values as both before and after;
		// UpdateProductStatus then overwrites them with troop-bonus values.
		var power = cardAndMaster.Card.GetCombatPower(true);
		var hp = (int)cardAndMaster.Card.GetCardParameter(Param.MAX_HP, true);
		var attack = (int)cardAndMaster.Card.GetCardParameter(Param.ATTACK, true);
		var destroy = (int)cardAndMaster.Card.GetCardParameter(Param.DESTROY, true);
		SetAffectedStatus(ColumnPowerIndex, power, power);
		SetAffectedStatus(ColumnMaxHpIndex, hp, hp);
		SetAffectedStatus(ColumnAttackIndex, attack, attack);
		SetAffectedStatus(ColumnDestructionIndex, destroy, destroy);
		CheckPressProductButton(ProductAmount);

		// Slider position 0 matches the amount of 1 reset above.
		this.slider.Value = 0;
		this.UpdateProductStatus();
		this.GetComponent<EZGUI.UIPanel>().BringIn();
		// chapter2_tutorial
		StartCoroutine(LateSetTutorial(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DecisionIndicator), new Vector3(42, -72, -65)));
	}

	/// <summary>
	/// A card with a unit shows its village's total troop count; otherwise the undeployed label is
	/// shown instead.
	/// </summary>
	private void UpdateTroopsCountText(int cardId)
	{
		Unit unit = cardModel.Units.GetByCardId(cardId);
		if (unit != null)
		{
			this.totalServantsText.Hide(false);
			int villageID = unit.VillageId;
			this.totalServantsText.Text = "[#24162A]" + cardModel.Units.GetTotalVillageTroopCount(villageID).ToString();
			this.unDeploymentText.Hide(true);
		}
		else
		{
			this.totalServantsText.Hide(true);
			this.unDeploymentText.Hide(false);
		}
	}
	
	public void Hide()
	{
        this.GetComponent<EZGUI.UIPanel>().Dismiss();
	}
	
	/// <summary>
	/// Only TAP acts. It resets the tutorial indicator, hides the panel, then calls the optional
	/// cancel delegate.
	/// </summary>
	private void CancelButtonCallBack(ref EZGUI.POINTER_INFO ptr)
	{
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
			// chapter2_tutorial
            SetTutorial(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.SelectionIndicator), new Vector3(38, -58, -55));

            this.Hide();

            if (cancelButtonDelegate != null)
            {
				cancelButtonDelegate();
            }
        }
    }
	
	private void ProductButtonCallBack(ref EZGUI.POINTER_INFO ptr)
	{
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
			var yesButton = new CommonDialogWindow.ButtonStruct(
				TermDefinition.Instance.Accept, YesButtonCallBack, string.Empty);
			
			var noButton = new CommonDialogWindow.ButtonStruct(
				TermDefinition.Instance.Decline, NoButtonCallBack, string.Empty);

			// Recalculates first so the cached mana and time match the amount shown in the dialog.
			UpdateProductStatus();
			// The message is built by a function so OnDialogShowed can rebuild it each second with
			// a fresh completion time.
			Func<string> GetDialogMessage = () =>
					GetProductionConfirmationString(ProductAmount, _requiredMana, _productionTime);
			GameModel.Current.ShowDialog(
				GetDialogMessage(), yesButton, noButton,
				CommonDialogWindow.DialogSize.Auto, (CommonDialogWindow dialogWindow) =>
				{
					OnDialogShowed(dialogWindow, GetDialogMessage);
				});
			// chapter2_tutorial
			SetTutorial(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.ConfirmButtonIndicator), new Vector3(42, -28));
        }
    }

	public void SetModel(CardModelBase cardModel)
	{
		this.cardModel = cardModel;
	}

	public void SetCancelButtonDelegate(CancelButtonDelegate callbackmethod)
	{
        cancelButtonDelegate = callbackmethod;
    }

    public void SetProductButtonDelegate(TroopButtonDelegate callbackmethod)
	{
        productButtonDelegate = callbackmethod;
    }

	private void UpdateProductStatus()
	{
		UpdateProductStatus(ProductAmount);
	}

    /// <summary>
    /// Mana is amount times the per-unit mana. Time is amount times the per-unit time, minus the
    /// element's percent reduction truncated to whole seconds: 3 units at 60 s with a 10 percent
    /// reduction give 180 - 18 = 162 s.
    /// </summary>
    private void UpdateProductStatus(int productAmount)
    {
		var maxTroops = cardModel.GetMaxTroopCount(_selectedCardId); //自分の最大陣営数
		this.productionInputField.Text = productAmount.ToString();
		this.maxProductionText.text = "/" + maxTroops;
		
		var cardAndMaster = cardModel.Cards.GetCardAndMaster(this._selectedCardId);
		
		this._requiredMana = productAmount * cardModel.GetRequiredMana(cardAndMaster.Master);
		this.requiredManaText.Text = _requiredMana.ToString();
		this._productionTime = productAmount * cardModel.GetRequiredTime(cardAndMaster.Master);
		float reducedTime = this._productionTime
			* (float)GameModel.Current.User.ReduceTimeRequiredTrainElement[EnumExtensions.Index(this._selectCardElement)] * 0.01f;
		this._productionTime -= (int)reducedTime;
		
		this.productionTimeText.Text = Constants.GetTimeSpanString(TimeSpan.FromSeconds(_productionTime));
		this.completionTimeText.Text = Utility.GetCompletionTimeStringWithYear(
			GameModel.Current.Now, 
			TimeSpan.FromSeconds(_productionTime)
		);
		int cardTroop = cardAndMaster.Card.TroopCount;
		
		var beforePower = cardAndMaster.Card.GetTroopBonusCombatPower(cardTroop);
		var beforeMaxHp = (int)cardAndMaster.Card.GetTroopBonusParameter(Param.MAX_HP, cardTroop);
		var beforeAttack = (int)cardAndMaster.Card.GetTroopBonusParameter(Param.ATTACK, cardTroop);
		var beforeDestroy = (int)cardAndMaster.Card.GetTroopBonusParameter(Param.DESTROY, cardTroop);
		
		// Before uses the card's current troops; after adds the chosen amount, so the columns
		// preview the gain.
		int cardTroopAfter = cardTroop + productAmount;

		var afterPower = cardAndMaster.Card.GetTroopBonusCombatPower(cardTroopAfter);
		var afterMaxHp = (int)cardAndMaster.Card.GetTroopBonusParameter(Param.MAX_HP, cardTroopAfter);
		var afterAttack = (int)cardAndMaster.Card.GetTroopBonusParameter(Param.ATTACK, cardTroopAfter);
		var afterDestroy = (int)cardAndMaster.Card.GetTroopBonusParameter(Param.DESTROY, cardTroopAfter);
		
		SetAffectedStatus(ColumnPowerIndex, beforePower,	afterPower);
		SetAffectedStatus(ColumnMaxHpIndex, beforeMaxHp,	afterMaxHp);
		SetAffectedStatus(ColumnAttackIndex, beforeAttack,	afterAttack);
		SetAffectedStatus(ColumnDestructionIndex, beforeDestroy,	afterDestroy);
		
		// Enables the confirm button from the amount after the stats are set.
		CheckPressProductButton(productAmount);
		
		// Each call starts a timer that refreshes the completion time every second until this
		// object is disabled, because the current time keeps moving.
		BeginUpdatePerSecondOfCompletionTime(this.gameObject, () => {
			this.completionTimeText.Text = Utility.GetCompletionTimeStringWithYear(
				GameModel.Current.Now, 
				TimeSpan.FromSeconds(_productionTime)
			);
		});
		
    }

	/// <summary>
	/// Both lists are indexed together, so Show must have built the name list before this runs.
	/// </summary>
	private void SetAffectedStatus(int index, int before, int after)
	{
		affectedStatusColumnList[index].SetData(affectedStatusNameList[index], before, after);
	}
	
	/// <summary>
	/// Null updates are ignored. This shows CalculatedMana, while Start shows CurrentResource.Mana.
	/// </summary>
	private void OnResourceUpdated(ResourceStatus resource)
	{
		if(resource == null) return;

		currentManaText.Text = resource.CalculatedMana.ToString();
	}

    /// <summary>
    /// The confirm button is enabled only for a positive amount, and its state is written only when
    /// it changes.
    /// </summary>
    private void CheckPressProductButton(int productNum)
    {
        if(productNum > 0)
        {
            if(!productionButton.controlIsEnabled)
            {
				productionButton.controlIsEnabled = true;
            }
        }
        else
        {
            if(productionButton.controlIsEnabled)
            {
				productionButton.controlIsEnabled = false;
            }
        }
    }

    /// <summary>
    /// Clears the tutorial, hands the cached mana and amount to the product delegate, then hides
    /// the panel and closes the dialog.
    /// </summary>
    private void YesButtonCallBack(string a)
    {
		// chapter2_tutorial
		SetTutorial(null, Vector3.zero);
		
		if (productButtonDelegate != null)
        {
			productButtonDelegate(_requiredMana, ProductAmount);
        }

        this.Hide();
		GameModel.Current.CloseDialog();
    }

    /// <summary>
    /// Closes the dialog and restores the decision indicator, since the panel stays open.
    /// </summary>
    private void NoButtonCallBack(string a)
    {
		GameModel.Current.CloseDialog();

		// chapter2_tutorial
		SetTutorial(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DecisionIndicator), new Vector3(42, -72, -65));
    }
	
	/// <summary>
	/// Used by the zero-capacity notice: calls the optional cancel delegate, then closes the
	/// dialog.
	/// </summary>
	private void CancelProduct(string s)
	{
		if(cancelButtonDelegate != null)
		{
			cancelButtonDelegate();
		}
		GameModel.Current.CloseDialog();
	}

	// chapter2_tutorial
	private IEnumerator LateSetTutorial(Tutorial tutorial, Vector3 pos)
	{
		// Waits a tenth of a second before raising the tutorial event.
		yield return new WaitForSeconds(0.1f);
		
		SetTutorial(tutorial, pos);
	}
	
	private void SetTutorial(Tutorial tutorial, Vector3 pos)
	{
		// The tutorial event is raised only in the scene named "Deck" and only when it has
		// subscribers.
		if(Application.loadedLevelName == "Deck")
		{
			if(TroopProductionTutorialChanged != null)
			{
				TroopProductionTutorialChanged(tutorial, pos);
			}
		}
	}

	/// <summary>
	/// Builds a header, a blank line, then amount, mana, time and finish time, each on its own
	/// line; the finish time is measured from GameModel.Current.Now.
	/// </summary>
	private static string GetProductionConfirmationString(int productAmount, int requiredMana, int timeRequired)
	{
		var terms = TermDefinition.Instance;
		string str = string.Empty;
		str += terms.TroopConfirm + "\n";
		str += "\n";
		str += string.Format(terms.ProductAmount, productAmount) + "\n";
		str += terms.UseMana + " " + requiredMana + "\n";
		str += terms.ProductionTime + " " + Constants.GetTimeSpanString(TimeSpan.FromSeconds(timeRequired)) + "\n";
		str += terms.ProductionFinishTime + " " +
			Utility.GetCompletionTimeStringWithYear(GameModel.Current.Now, TimeSpan.FromSeconds(timeRequired)) + "\n";
		return str;
	}

	/// <summary>
	/// Rewrites the dialog text every second while the dialog object stays enabled, so its finish
	/// time keeps current.
	/// </summary>
	private void OnDialogShowed(CommonDialogWindow commonDialogWindow, Func<string> GetDialogMessage)
	{
		BeginUpdatePerSecond(commonDialogWindow.gameObject, () => {
			commonDialogWindow.SetDialogMessage(GetDialogMessage());
		});
	}

	private void BeginUpdatePerSecondOfCompletionTime(GameObject obj, Action updateAction)
	{
		BeginUpdatePerSecond(obj, updateAction);
	}
	
	private void BeginUpdatePerSecond(GameObject obj, Action updateAction)
	{
        // Timer with a zero delay fires at once and then every second; TakeUntilDisable ends it
        // when obj is disabled.
        Observable.Timer(TimeSpan.Zero, TimeSpan.FromSeconds(1))
            .TakeUntilDisable(obj)
            .Subscribe(_ =>
            {
				updateAction();
            });
	}

	public delegate void CancelButtonDelegate();

	/// <summary>
	/// Receives the total mana to spend and the number of troops chosen.
	/// </summary>
	public delegate void TroopButtonDelegate(int useMana, int productNum);
}
