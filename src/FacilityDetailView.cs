/*
 * Shows and drives a detail panel for one facility slot, either placing a new facility or
 * extending or rebuilding an existing one. SetFacilityDetail is the main entry: it resets the
 * button layout, has the FacilityBuildHelper evaluate the build state, picks the free or charged
 * action button and wires it to a CityController confirm callback, then fills level, cost, time,
 * requirement, dependence and bonus texts. SetFacilityDetail and its helpers write canConstruct
 * and requirementText, and OnResourceUpdated reads them when the city's resources change to enable
 * or disable the action button. Reload repeats SetFacilityDetail with the helper's current master
 * and facility and the stored type. OnDisable clears that state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Solleren.TSS.Config;
using Solleren.TSS.Constant;
using Solleren.TSS.HTTP;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Utils;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.ViewModels;

public class FacilityDetailView : GameEventDrivenBehavior
{
	[SerializeField]
	private CommonPanelBackground background;
	[SerializeField]
	private GameObject constructionButton;
	[SerializeField]
	private GameObject chargeConstructionButton;
	[SerializeField]
	private GameObject destructionButton;
	[SerializeField]
	private GameObject changeVillageNameButton;
	[SerializeField]
	private GameObject facilitySprite;
	[SerializeField]
	private GameObject changeVillageNameInputDialogPrefab;
	[SerializeField]
	private EZGUI.SpriteText facilityDetail;
	[SerializeField]
	private EZGUI.SpriteText dependenceMessage;
	[SerializeField]
	private EZGUI.SpriteText elevatedLevel;
	[SerializeField]
	private EZGUI.SpriteText increasedBonus;
	[SerializeField]
	private EZGUI.SpriteText requiredResourcesLabel;
	[SerializeField]
	private EZGUI.SpriteText constructionTimeLabel;
	[SerializeField]
	private EZGUI.SpriteText constructionMessage;

	[SerializeField]
	private ResourceTimeView timeSpanView;
	[SerializeField]
	private ResourceTimeView completionTimeView;
	[SerializeField]
	private ResourceCountView goldView;
	[SerializeField]
	private ResourceCountView crystalView;

	/// <summary>
	/// Looked up by object name in Awake. It supplies every confirm callback wired to the buttons
	/// and the panel dismissal used by the close and rename buttons.
	/// </summary>
	private CityController cityController = null;

	/// <summary>
	/// Size passed to SetSize on the facility sprite when DisplayFacilityImage creates it.
	/// </summary>
	private float facilitySpriteWidth = 58f;
	private float facilitySpriteHeight = 58f;

	/// <summary>
	/// Created at most once, inside the material-load callback of DisplayFacilityImage, and
	/// destroyed in OnDisable, so each time the panel is enabled again a fresh image object is
	/// built.
	/// </summary>
	private GameObject facilityObject = null;
	private InputDialog changeVillageNameInputDialog;

	/// <summary>
	/// Holds the current master, facility, level and BuildState. CheckCanBuild refreshes it on
	/// every SetFacilityDetail, and Init in OnDisable resets it.
	/// </summary>
	private FacilityBuildHelper buildHelper = new FacilityBuildHelper();

	/// <summary>
	/// Set to true at the start of SetFacilityDetail and cleared by the later checks. When it is
	/// false, OnResourceUpdated leaves the buttons alone.
	/// </summary>
	private bool canConstruct;
	/// <summary>
	/// Message shown under the buttons. Several checks assign it in turn, so the last assignment in
	/// SetFacilityDetail's sequence is the one displayed.
	/// </summary>
	private string requirementText = string.Empty;

	/// <summary>
	/// The button name last passed to SetFacilityDetail, kept so Reload can redraw in the same
	/// mode. It is null after OnDisable.
	/// </summary>
	private string _type;

	/// <summary>
	/// Layout slots for ResetButtons: two buttons sit at x of -50 and 50, and three sit at -90, 0
	/// and 90, all on the same row with a small forward z offset.
	/// </summary>
	private Vector3 Button2LeftPos = new Vector3(-50, -110, -0.1f);
	private Vector3 Button2RightPos = new Vector3(50, -110, -0.1f);
	private Vector3 Button3LeftPos = new Vector3(-90, -110, -0.1f);
	private Vector3 Button3CenterPos = new Vector3(0, -110, -0.1f);
	private Vector3 Button3RightPos = new Vector3(90, -110, -0.1f);
	private Vector3 facilitySpritePosition = new Vector3(0, 0, -0.1f);

	private void Awake()
	{
		// GameObject.Find returns null when no object has this name, and the chained GetComponent
		// would then throw.
		cityController = GameObject.Find ("CityController").GetComponent<CityController>();
		SetGame (GameModel.Current);
	}
	
	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		// Paired with the removal in UnsubscribeModel so the handler is never attached twice.
		model.City.ResourceUpdated += OnResourceUpdated;
	}

	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		model.City.ResourceUpdated -= OnResourceUpdated;
	}

	//==================================================
	// MonoBehaviour
	//==================================================
	private void Start()
	{
		background.CloseButton.SetInputDelegate(OnCloseButton);

		var terms = TermDefinition.Instance;
		this.requiredResourcesLabel.Text = terms.RequiredResources;
		// Both times share one label, separated by a slash, matching timeSpanView and
		// completionTimeView.
		this.constructionTimeLabel.Text = terms.ConstructionTime + "/" + terms.CompletionTime;
	}

	private void OnDisable()
	{
		// Clearing the type and the helper means a later Reload before a new SetFacilityDetail
		// finds no master and returns early.
		_type = null;
		buildHelper.Init();
		Destroy(facilityObject);
	}

	public void Reload()
	{
		// Reload draws from the helper's state as left by the previous CheckCanBuild, so it only
		// works after SetFacilityDetail has run since the last OnDisable.
		var master = buildHelper.CurrentFacilityMaster;
		var facility = buildHelper.CurrentFacility;

		// Display details for existing facility.
		if (master == null) { return; }
		if (facility != null)
		{

			// The village is fetched again so the check sees whether a facility still stands on
			// the same panel after model changes.
			var village = GameModel.Current.WorldMap.Village.Villages.GetById<Village>(facility.VillageId);
			Facility fac = null;
			if (village != null)
			{
				fac = village.GetFacility (facility.PanelId);
			}

			// 施設撤去時は更新しない
			if (fac == null) 
			{
                // If the facility has gone, the panel is dismissed instead of being redrawn with
                // stale data.
                gameObject.GetComponent<EZGUI.UIBistateInteractivePanel>().Dismiss();
			} 
			else 
			{
				SetFacilityDetail (_type, master, fac);
			}

		} else {
			// With no placed facility, the panel is redrawn as a new construction.
			SetFacilityDetail (_type, master, null);
		}
	}


	public void SetFacilityDetail(string type, FacilityMaster master, Facility facility)
	{
		// Runs first because the ControlButtonState calls below only change visibility and enabled
		// state on the layout that ResetButtons sets.
		ResetButtons (facility);

		requirementText = string.Empty;
		_type = type;

		var city = GameModel.Current.City;

		// Zero for a new placement. Later it selects the next level (currentLevel + 1), the cost
		// row and the bonus row.
		var currentLevel = facility == null ? 0 : city.FacilityQueue.GetCurrentLevel(facility.VillageId, facility.PanelId);

		// 建設/増築条件の確認
		requirementText = string.Empty;
		canConstruct = true;

		// Must precede every read of BuildState, IsFirstBuild, IsCurrentBuilding, CanRebuild and
		// the rebuild masters below, since this call sets them.
		buildHelper.CheckCanBuild(facility, master);

		EZGUI.UIButton actionButton = constructionButton.GetComponent<EZGUI.UIButton>();
		// The charged variant is used only in the CanChargeBuild state. ControlButtonState shows
		// the matching button and hides the other one.
		if (buildHelper.BuildState == FacilityBuildHelper.BuildStates.CanChargeBuild)
		{
			actionButton = chargeConstructionButton.GetComponent<EZGUI.UIButton>();
		}

		//　たてる/ちくちくかい
		switch (type)
		{
			// =============================================
			//　たてる
			// =============================================
		case "ConstructionButton":
			if (buildHelper.IsFirstBuild && !buildHelper.IsCurrentBuilding)
			{
				actionButton.Text = TermDefinition.Instance.Construction;
			}
			else
			{
				actionButton.Text = TermDefinition.Instance.PrepareExtensionFacility;
			}

			// The charged label adds a second line with the cost of the add-queue item: the ticket
			// count from the coupon master when the user holds a related ticket, otherwise the
			// price in CP from the charge master.
			if (buildHelper.BuildState == FacilityBuildHelper.BuildStates.CanChargeBuild)
			{
				var s = TermDefinition.Instance.PrepareExtensionFacility;
				var i =  ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_QUEUE;
				if(GameModel.Current.User.UserCoupon.HasRelatedTicket(Convert.ToInt32(i))) {
					var tck = GameModel.Current.Master.GetCouponMaster(Convert.ToInt32(i));
					s += "\n" + tck.NeedCoupon + TermDefinition.Instance.Ticket;
				} else { 
					var c = GameModel.Current.Master.GetChargeMaster(i);
					s += "\n" + c.Price + TermDefinition.Instance.CP;
				}
				actionButton.Text = s;
				actionButton.SetInputDelegate(this.cityController.ConfirmChargeBuildFacility);
			}
			else
			{
				actionButton.SetInputDelegate(this.cityController.ConfirmBuildFacility);
			}

			// Enabled turns on only the button whose variant matches BuildState. CheckConstruction
			// may then disable it again and set the requirement text.
			this.ControlButtonState(ButtonState.Enabled);

			// 建設／増築の可否チェックをする
			CheckConstruction(master);
			break;

			// =============================================
			//　ちくちくかい
			// =============================================
		case "FacilityDetailButton":
			// In this case the code reads facility.PanelId, so the call expects an existing
			// facility.
			Debug.Log("## City Detail");
			dependenceMessage.Text = string.Empty;


			if (buildHelper.IsFirstBuild && !buildHelper.IsCurrentBuilding)
			{
				actionButton.Text = buildHelper.CanRebuild ? TermDefinition.Instance.RebuildFacility : TermDefinition.Instance.LevelUpFacility;
			}
			else
			{
				actionButton.Text = buildHelper.CanRebuild ? TermDefinition.Instance.PrepareRebuildFacility : TermDefinition.Instance.PrepareExtensionFacility;
			}
			if (buildHelper.BuildState == FacilityBuildHelper.BuildStates.CanChargeBuild)
			{
				var s = buildHelper.CanRebuild ? TermDefinition.Instance.PrepareRebuildFacility : TermDefinition.Instance.PrepareExtensionFacility ;
				var i =  ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_QUEUE;
				if(GameModel.Current.User.UserCoupon.HasRelatedTicket(Convert.ToInt32(i))) {
					var tck = GameModel.Current.Master.GetCouponMaster(Convert.ToInt32(i));
					s += "\n" + tck.NeedCoupon + TermDefinition.Instance.Ticket;
				} else { 
					var c = GameModel.Current.Master.GetChargeMaster(i);
					s += "\n" + c.Price + TermDefinition.Instance.CP;
				}
				actionButton.Text = s;
			}

			if (facility.PanelId == 1)
			{
				// In the home base village only the construction button state is set here, and the
				// destruction button keeps the state it already had.
				if (GameModel.Current.WorldMap.Village.CurrentVillageId == GameModel.Current.WorldMap.Village.HomeBaseVillageId)
				{
					this.ControlButtonState(ButtonState.Enabled);
				}
				else
				{
					// ちくちくかいの場合は、施設の建設・増築・解体が行える。
					if (buildHelper.CheckSufficiency(GameModel.Current.City.ResourceStatus)) {
						this.ControlButtonState(ButtonState.Enabled, ButtonState.Enabled);
					} else {
						this.ControlButtonState(ButtonState.Disabled);
						requirementText = TermDefinition.Instance.ScarcityOfResources;
					}
				}
			}
			else
			{
				this.ControlButtonState(ButtonState.Enabled, ButtonState.Enabled);
			}

			// The confirm callback follows two flags: charged or free, and rebuild or extend.
			if (buildHelper.BuildState == FacilityBuildHelper.BuildStates.CanChargeBuild)
			{
				if (buildHelper.CanRebuild)
				{
					//ボタンバーに指定した動作を設定する
					actionButton.SetInputDelegate(this.cityController.ConfirmChargeRebuildFacility);
				}
				else {
					actionButton.SetInputDelegate(this.cityController.ConfirmChargeExtendFacility);
				}

			}
			else if (buildHelper.CanRebuild)
			{
				//ボタンバーに指定した動作を設定する
				actionButton.SetInputDelegate(this.cityController.ConfirmRebuildFacility);
			}
			else
			{
				actionButton.SetInputDelegate(this.cityController.ConfirmExtendFacility);
			}
			
			break;
		}

		// 最大レベルの場合は、施設の増築・建造ボタン、資材を無効にする
		if (buildHelper.BuildState == FacilityBuildHelper.BuildStates.IsLevelMax)
		{
			// CheckFacilityQueue runs first so its button changes apply, but its requirement text
			// is then replaced by the level-max message.
			CheckFacilityQueue(facility);
			requirementText = TermDefinition.Instance.IsLevelMax;
			
			this.ControlButtonState(ButtonState.Disabled);
			canConstruct = false;
			
			// Placeholder times replace any countdown while nothing can be built.
			timeSpanView.SetData("[#24162A]--:--:--   ");
			completionTimeView.SetData("[#24162A]--/-- --:--:--   ");
		}
		else if (buildHelper.BuildState == FacilityBuildHelper.BuildStates.IsBuildCountMax)
		{
			// The message names the rebuild target because the count limit applies to that master.
			requirementText = buildHelper.RebuildFacilityMaster.FacilityName +
				TermDefinition.Instance.Of +
					TermDefinition.Instance.IsBuildCountMax;
			this.ControlButtonState(ButtonState.Disabled);
			
			timeSpanView.SetData("[#24162A]--:--:--   ");
			completionTimeView.SetData("[#24162A]--/-- --:--:--   ");
		}
		else
		{
			// Costs and time come from the next level's master, or from the rebuild master's level
			// when a rebuild is possible.
			int level = currentLevel + 1;
			var facilityLevelMaster = buildHelper.CurrentFacilityMaster.GetFacilityLevelMaster(level);
			
			if (buildHelper.CanRebuild)
			{
				facilityLevelMaster = buildHelper.RebuildFacilityLevelMaster;
			}
			
			CheckFacilityQueue(facility);
			
			var game = GameModel.Current;
			// TimeRequired is in seconds.
			var span = TimeSpan.FromSeconds(facilityLevelMaster.TimeRequired);
			
			this.timeSpanView.SetData("[#24162A]" + Constants.GetTimeSpanString(span));
			// The completion time is a function the view evaluates again every second: now plus
			// this build's span plus the remaining time of the current village's construction
			// queue. For example, at 12:00 with a 10-minute build and 5 minutes left in the queue,
			// it shows 12:15.
			this.completionTimeView.SetData(
				() =>
					string.Concat("[#24162A]",
						Utility.GetCompletionTimeString(game.Now, span + game.City.FacilityQueue.GetConstructionRemainingTime(game.WorldMap.Village.CurrentVillageId)))
				, TimeSpan.FromSeconds(1), true);
		}
		
		if (buildHelper.CanRebuild)
		{
			// With a rebuild, level 0 is passed so the cost shown is level 1 of the rebuild
			// master.
			DisplayResources(buildHelper.RebuildFacilityMaster, 0);
		}
		else
		{
			DisplayResources(buildHelper.CurrentFacilityMaster, currentLevel);
		}

		background.Title = buildHelper.CurrentFacilityMaster.FacilityName;
		if (facility != null)
		{
			// The title uses the helper's CurrentLevel, while currentLevel above comes from the
			// facility queue.
			background.Title += " - Lv." + buildHelper.CurrentLevel;
		}
		else
		{
			background.Title += " - Lv.1";
		}

		if (facility != null)
		{
			elevatedLevel.Text = "Lv." + buildHelper.CurrentLevel;

			// nextLevel stays 0 when no next level master exists and no rebuild applies, so no
			// arrow is added. For example, Lv.3 with a level 4 master reads "Lv.3", the arrow
			// term, then 4.
			int nextLevel = 0;
			var nextLevelMaster = buildHelper.CurrentFacilityMaster.GetFacilityLevelMaster(buildHelper.CurrentLevel + 1);
			if (nextLevelMaster != null)
			{
				nextLevel = nextLevelMaster.Level;
			}
			if (buildHelper.CanRebuild)
			{
				nextLevel = buildHelper.RebuildFacilityLevelMaster.Level;
			}

			if (nextLevel != 0)
			{
				elevatedLevel.Text += " " + TermDefinition.Instance.RightArrow + " [#E495FF]" + nextLevel;
			}
		}
		else
		{
			elevatedLevel.Text = "Lv.1";
		}
		
		var appendix = string.Empty;
		
		if (buildHelper.CanRebuild)
		{
			appendix += "  [#FF3C3C]" + TermDefinition.Instance.EnableRebuild;
		}
		
		elevatedLevel.Text += appendix;

		facilityDetail.Text = "[#24162A]" + buildHelper.CurrentFacilityMaster.Comment;
		constructionMessage.Text = "[#FF3C3C]" + this.requirementText;

		// Panel 1 also shows the current village's current and maximum staying power.
		if (facility != null && facility.PanelId == 1)
		{
			var myVillage = GameModel.Current.WorldMap.Village.CurrentVillage as Village;
			facilityDetail.Text +=
				"\n" + TermDefinition.Instance.StayingPowerForVillage + myVillage.StayingPowerCurrent + " / " + myVillage.StayingPowerMax;
		}

		// ファシリティのイメージ描画
		DisplayFacilityImage();

		//----増加するボーナスの表示
		increasedBonus.Text = "";
		// No level 0 master is looked up for an unbuilt facility; the level 1 bonus text is shown
		// instead.
		var currentFacilityLevelMaster = buildHelper.CurrentFacilityMaster.GetFacilityLevelMaster(currentLevel);
		if (currentLevel == 0)
		{
			currentFacilityLevelMaster = buildHelper.CurrentFacilityMaster.GetFacilityLevelMaster(1);
		}
		if (currentFacilityLevelMaster != null)
		{
			increasedBonus.Text = currentFacilityLevelMaster.Bonus;
		}
		
		// The master text stores line breaks as a literal backslash followed by n, and these are
		// turned into real newlines.
		increasedBonus.Text = increasedBonus.Text.Replace("\\n", "\n");

		// 未設置の時には、増加するボーナスの矢印以下を消す
		if (currentLevel == 0)
		{
			var bonusTxt = string.Empty;
			var temp = increasedBonus.Text.Split('\n');
			var isFirst = true;

			foreach (var str in temp)
			{
				if (!isFirst)
				{
					bonusTxt += "\n";
				}

				var sideArrowIdx = str.IndexOf(TermDefinition.Instance.RightArrow);
				if (sideArrowIdx == -1)
				{
					bonusTxt += str;
				}
				else
				{
					bonusTxt += str.Substring(0, str.IndexOf(TermDefinition.Instance.RightArrow));
				}

				isFirst = false;
			}

			increasedBonus.Text = bonusTxt;
		}

		// Called after canConstruct and requirementText reach their final values, so any
		// resource-update handler sees the finished state.
		city.RaiseUpdateResource();

		cityController.HideTutorial();
	}

	private void OnChangeVillageNameButton(ref EZGUI.POINTER_INFO ptr)
	{
		// Only taps act; other pointer events are ignored.
		if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
			return;

		// The dialog is built once from the prefab, under this panel's parent with a z of -20,
		// limited to 12 characters and left inactive until Display shows it.
		if (changeVillageNameInputDialog == null) {
			var changeNameGO = Instantiate(changeVillageNameInputDialogPrefab) as GameObject;
			changeNameGO.transform.parent = this.transform.parent;
			changeNameGO.transform.localPosition = new Vector3(0f, 0f, -20f);
			changeVillageNameInputDialog = changeNameGO.GetComponent<InputDialog>();
			changeVillageNameInputDialog.SetMaxLength (12);
			Utility.SetActiveRecursively (changeNameGO, false);
		}

		cityController.DismissManagedPanels();
		changeVillageNameInputDialog.Display(
			TermDefinition.Instance.InputVillageNameDialogText,
			TermDefinition.Instance.Header_VillageNameRegister,
			GameModel.Current.WorldMap.Village.CurrentVillage.VillageName,
			TermDefinition.Instance.Confirm,
			TermDefinition.Instance.Cancel,
			(string villageName) => {
				// The entered name is sent for the current village. The callback shows a
				// confirmation dialog only on success and does nothing on failure.
				GameModel.Current.WorldMap.Village.SetVillageName (GameModel.Current.WorldMap.Village.CurrentVillage.VillageId, villageName, 
					(bool success) => {
					if (success) {
						GameModel.Current.ShowDialog(
							TermDefinition.Instance.SetBookmarkSuccess
							, new CommonDialogWindow.ButtonStruct(
								TermDefinition.Instance.Ok,
								(string message)=>{GameModel.Current.CloseDialog();}
							)
						);
					}
				});
			}
		);
	}

	/// <summary>
	/// Puts the buttons back to a known baseline before each draw: the rename and destruction
	/// buttons are hidden, both construction variants are shown and their delegates and texts are
	/// rebound. The buttons are then placed by case: no facility gives one centered construction
	/// button; panel 1 at home gives rename and construction; panel 1 elsewhere gives three
	/// buttons; any other panel gives destruction and construction.
	/// </summary>
	private void ResetButtons(Facility facility)
	{
		changeVillageNameButton.GetComponent<CommonUIButton>().Hide(true);
		destructionButton.GetComponent<CommonUIButton>().Hide(true);
		constructionButton.GetComponent<CommonUIButton>().Hide(false);
		chargeConstructionButton.GetComponent<CommonUIButton>().Hide(false);
		changeVillageNameButton.GetComponent<EZGUI.UIButton>().SetInputDelegate(OnChangeVillageNameButton);
		destructionButton.GetComponent<EZGUI.UIButton>().SetInputDelegate(cityController.ConfirmDestroyFacility);
		changeVillageNameButton.GetComponent<EZGUI.UIButton>().Text = TermDefinition.Instance.ChangeVillageName;
		destructionButton.GetComponent<EZGUI.UIButton>().Text = TermDefinition.Instance.DestructionFacility;

		if (facility == null)
 		{
			constructionButton.transform.localPosition = Button3CenterPos;
			chargeConstructionButton.transform.localPosition = Button3CenterPos;
		}
		else if (facility.PanelId == 1)
		{
			// ちくちくかいの場合は、「ぶぞくなまえをかえる」を表示
			changeVillageNameButton.GetComponent<CommonUIButton>().Hide(false);
			changeVillageNameButton.GetComponent<EZGUI.UIButton>().Text = TermDefinition.Instance.ChangeVillageName;
			
			// ちくちくかいの場合は、《造る/増築する》《ぶぞくなまえをかえる》を表示

			// 元部族の場合 
			if (GameModel.Current.WorldMap.Village.CurrentVillageId == GameModel.Current.WorldMap.Village.HomeBaseVillageId)
			{
				// ちくちくかいの場合は、「せんりょうする」は非表示  
				
				changeVillageNameButton.transform.localPosition = Button2LeftPos;
				constructionButton.transform.localPosition = Button2RightPos;
				chargeConstructionButton.transform.localPosition = Button2RightPos;
			}
			// 他部族の場合
			else
			{
				// ちくちくいかの場合は、「せんりょうする」を表示する
				destructionButton.GetComponent<CommonUIButton>().Hide(false);
				// Only the label changes here; the delegate is still the ConfirmDestroyFacility
				// bound above.
				destructionButton.GetComponent<EZGUI.UIButton>().Text = TermDefinition.Instance.ReturnToTerritory;

				// ちくちくいかの場合は、《造る/増築する》《ぶぞくなまえをかえる》《せんりょうする》を表示						
				changeVillageNameButton.transform.localPosition = Button3LeftPos;
				destructionButton.transform.localPosition = Button3CenterPos;
				constructionButton.transform.localPosition = Button3RightPos;
				chargeConstructionButton.transform.localPosition = Button3RightPos;
			}
		}
		// ちくちくいか以外の場合は、《造る/増築する 解体する》のいずれかを表示
		else
		{
			destructionButton.GetComponent<CommonUIButton>().Hide(false);
			destructionButton.GetComponent<EZGUI.UIButton>().Text = TermDefinition.Instance.DestructionFacility;
			
			destructionButton.transform.localPosition = Button2LeftPos;
			constructionButton.transform.localPosition = Button2RightPos;
			chargeConstructionButton.transform.localPosition = Button2RightPos;
		}
	}

	// ファシリティ画像を描画する
	private void DisplayFacilityImage()
	{
		// The atlas name is "Facility_" followed by the facility id, so id 12 gives "Facility_12".
		string altasName = "Facility" + "_" + this.buildHelper.CurrentFacilityMaster.FacilityId;

		GameSystemManager.Instance.MaterialManager.LoadMaterial("advicebundle", altasName, "Unlit/Transparent",
			(Material material) =>
			{
				// The material arrives through a callback. Once an image object exists, later
				// loads do not replace its material until OnDisable destroys it.
				if (this.facilityObject == null)
				{
					UnityEngine.Object facilityPref = Resources.Load("Facility/Prefabs/FacilityMenuMaster", typeof(GameObject));
					this.facilityObject = Instantiate(facilityPref) as GameObject;
					this.facilityObject.layer = LayerMask.NameToLayer("GUI");

					this.facilityObject.transform.parent = facilitySprite.transform;
					this.facilityObject.transform.localPosition = facilitySpritePosition;
					var element = this.facilityObject.GetComponent<EZGUI.SimpleSprite>();
					element.Hide(false);
					element.SetMaterial(material);
					element.SetUVs(new Rect(0f, 0f, 1f, 1f));
					element.SetSize(this.facilitySpriteWidth, this.facilitySpriteHeight);
				}
			}
		);		
	}

	/// <summary>
	/// canConstruct comes from the master for the current village and disables the action button
	/// when false. requirementText then takes the first matching case: build count reached, not
	/// allowed in the home village, home village only, or otherwise the dependence check, which
	/// writes only dependenceMessage.
	/// </summary>
	private void CheckConstruction(FacilityMaster master)
	{
		dependenceMessage.Text = string.Empty;
		
		// 署名と現在の部族で建設予定施設の建設可能かどうかを取得する
		canConstruct = master.GetCanBuildByVillageId(GameModel.Current.WorldMap.Village.CurrentVillageId);
		if (!canConstruct)
		{
			this.ControlButtonState(ButtonState.Disabled);
		}

		if (master.IsMaxBuildByVillageId(GameModel.Current.WorldMap.Village.CurrentVillageId))
		{
			requirementText = TermDefinition.Instance.IsBuildCountMax;
		}
		else if (!master.CanBuildHome && GameModel.Current.WorldMap.Village.CurrentVillageId == GameModel.Current.WorldMap.Village.HomeBaseVillageId)
		{
			requirementText = TermDefinition.Instance.CanBuildExceptHomeVillage;
		}
		else if (!master.CanBuildBase && GameModel.Current.WorldMap.Village.CurrentVillageId != GameModel.Current.WorldMap.Village.HomeBaseVillageId)
		{
			requirementText = TermDefinition.Instance.CanBuildOnlyHomeVillage;
		}
		else
		{
			SetRequirementText(master);
		}
	}

	/// <summary>
	/// Fills dependenceMessage only when the master cannot be built in the current village. Within
	/// each dependence group, entries are reduced to one per facility group id, with the first one
	/// kept. Groups are joined with the And term and entries of type 1 with the Or term. Entries of
	/// any other type produce a separate cannot-build line.
	/// </summary>
	private void SetRequirementText(FacilityMaster master)
	{
		dependenceMessage.Text = string.Empty;
		
		// 署名と現在の部族で建設予定施設の建設可能かどうかを取得する
		if (!master.GetCanBuildByVillageId(GameModel.Current.WorldMap.Village.CurrentVillageId))
		{
			var fstIfMsg = string.Empty;
			var scdIfMsg = string.Empty;
			var impIfMsg = string.Empty;
			string thrIfMsg = string.Empty;
			var isFstDepGroup = true;

			for (int depGroupIdx=0; depGroupIdx<master.DependenceFacilityGroupMst.Count; depGroupIdx++)
			{
				var depGroup = master.DependenceFacilityGroupMst[depGroupIdx];
				var groupIdList = new Dictionary<int?, DependenceFacilityMaster>();

				for (int depFacilityIdx=0; depFacilityIdx<depGroup.DependenceFacilityMst.Count; depFacilityIdx++)
				{
					var depFac = depGroup.DependenceFacilityMst[depFacilityIdx];
					var depFacMst = GameModel.Current.Master.GetFacilityMaster(depFac.FacilityId);
					if (depFacMst == null)
					{
						// Dependence entries whose facility id has no master are skipped.
						continue;
					}
					// ギルドの場合
					if (!depFacMst.GroupId.HasValue)
					{
						// Facilities without a group id get a negative key from the current count,
						// so each is kept separately. With 2 entries already stored, the key is
						// -3.
						groupIdList.Add(-(groupIdList.Count + 1), depFac);
						continue;
					}

					// ギルドでない場合
					var dependenceFacilityMaster = new DependenceFacilityMaster();
					var hasKey = groupIdList.TryGetValue (depFacMst.GroupId, out dependenceFacilityMaster);
					if (!hasKey) {
						groupIdList.Add (depFacMst.GroupId, depFac);
					}
				}

				if (!isFstDepGroup)
				{
					impIfMsg += TermDefinition.Instance.And;
				}

				var isFst = true;
				foreach (var keyValuePair in groupIdList)
				{
					var depFacMst = keyValuePair.Value;
					var facilityMaster = GameModel.Current.Master.GetFacilityMaster(depFacMst.FacilityId);

					if (depGroup.DependenceType == 1)
					{
						if (depFacMst.LocalFlg)
						{
							// Once any type-1 entry requires the same village, this phrase stays
							// set for the rest of the message.
							fstIfMsg = TermDefinition.Instance.SameVillage;
						}

						scdIfMsg = string.Empty;
						// The count phrase is added only when more than one facility is required.
						// Otherwise scdIfMsg is empty for this entry.
						if (depFacMst.CountRequired > 1)
						{
							// The count text is built from this entry's own required count.
							scdIfMsg = string.Format(TermDefinition.Instance.RequiredFacilityCount, depFacMst.CountRequired);
						}

						if (!isFst)
						{
							impIfMsg += TermDefinition.Instance.Or;
						}

						impIfMsg += string.Format(TermDefinition.Instance.RequiredFacility, facilityMaster.FacilityName, depFacMst.LevelRequired, scdIfMsg);

					}
					else
					{
						thrIfMsg = facilityMaster.FacilityName + TermDefinition.Instance.CanNotBuildForDependance;
					}

					isFst = false;
				}
				isFstDepGroup = false;

			}
			dependenceMessage.Text = "[#FF3C3C]" + string.Format(
				TermDefinition.Instance.RequiredFacilityForDependence, impIfMsg, fstIfMsg);

			// The cannot-build line goes on its own line when a requirement list precedes it.
			if (thrIfMsg != string.Empty) {
				dependenceMessage.Text += (impIfMsg == string.Empty ? string.Empty : "\n") + thrIfMsg;
			}
		}
	}

	/// <summary>
	/// ファシリティの建設キュー状態に応じてボタンの表示を変えます
	/// </summary>
	private void CheckFacilityQueue(Facility facility)
	{
		var city = GameModel.Current.City;
		if (facility != null)
        {
            if (city.FacilityQueue.CheckBuilding(facility.VillageId ,facility.PanelId))
            {
				// Show only unhides the matching construction button and keeps its enabled state.
				this.ControlButtonState(ButtonState.Show, ButtonState.Disabled);
                requirementText = TermDefinition.Instance.IsBuilding;
            }
            else if (city.FacilityQueue.CheckDestroying(facility.VillageId ,facility.PanelId))
            {
				this.ControlButtonState(ButtonState.Disabled, ButtonState.Disabled);
                requirementText = TermDefinition.Instance.IsDestroying;
                canConstruct = false;
            }

            if (this.IsDestroyingVillage() || city.FacilityQueue.CheckDestroyingByVillageId(facility.VillageId) || facility.IsFortBuildingFacility)
            {
				// A null construct state skips the construction button, so only destruction is
				// disabled.
				this.ControlButtonState(null, ButtonState.Disabled);
                canConstruct = false;
            }
            if(GameModel.Current.WorldMap.Village.CurrentVillageId != GameModel.Current.WorldMap.Village.HomeBaseVillageId
			   && facility.PanelId == 1 && IsDestroyingVillage())
			{
				canConstruct = false;
				this.ControlButtonState(ButtonState.Disabled, ButtonState.Disabled);
			}
        }

        if (buildHelper.BuildState != FacilityBuildHelper.BuildStates.IsDestroying &&
		    buildHelper.BuildState != FacilityBuildHelper.BuildStates.CanFreeBuild &&
		    buildHelper.BuildState != FacilityBuildHelper.BuildStates.CanChargeBuild)

		{
			this.ControlButtonState(ButtonState.Disabled);
			requirementText = TermDefinition.Instance.IsBuildQueueMax;
			canConstruct = false;
		}
	}
			
	private bool IsDestroyingVillage()
	{
		// This returns true whenever any village-to-territory queue entry exists, without checking
		// which village it belongs to.
		var isDestroyingQueue = GameModel.Current.City.GetVillageToTerritoryQueue();

		return isDestroyingQueue != null;
	}

	/// <summary>
	/// Shows the next level's cost. If currentLevel is 2 and MaxLevel is 5, the level 3 money and
	/// crystal costs are shown; at MaxLevel both show dashes.
	/// </summary>
	private void DisplayResources(FacilityMaster master, int currentLevel)
	{
		int max = master.MaxLevel;
		
		string goldString = "--     ";
		string crystalString = "--     ";
		
		if (currentLevel < max)
		{
			var level = currentLevel + 1;
			var lvMaster = master.GetFacilityLevelMaster(level);
			goldString = lvMaster.BuildCost.Money.ToString();
			crystalString = lvMaster.BuildCost.Crystal.ToString();
		}
		
		this.goldView.SetData(ResourceCountView.ImageType.Gold, "[#24162A]" + goldString);
		this.crystalView.SetData(ResourceCountView.ImageType.Crystal, "[#24162A]" + crystalString); 
	}

	private void OnResourceUpdated(ResourceStatus resource)
	{
		// Acts only when the earlier checks left construction possible and the helper reports the
		// facility as buildable.
		if (canConstruct && buildHelper.CanBuildFacility)
		{
			var buildable = buildHelper.CheckSufficiency(resource);
			var constButton = this.constructionButton.GetComponent<EZGUI.UIButton>();
            var limitedMode  = GameModel.Current.World.IsPreOpenLimitedMode;
			// Limited mode always disables the button, whatever the resources are.
			if(limitedMode.HasValue && limitedMode.Value)
			{
				this.ControlButtonState(ButtonState.Disabled);
				this.constructionMessage.Text = "[#FF3C3C]" + TermDefinition.Instance.CanBuildOnlyNonLimitedMode;

			}
			else
			if (buildable && !constButton.controlIsEnabled)
			{
				this.ControlButtonState(ButtonState.Enabled);
				//建設可能時の報告
				constructionMessage.Text = "[#FF3C3C]" + requirementText;
			}
			else if (!buildable)
			{
				this.ControlButtonState(ButtonState.Disabled);
				//建設不可時の報告
				constructionMessage.Text = "[#FF3C3C]" + TermDefinition.Instance.ScarcityOfResources;
			}
		}
	}

	/// <summary>
	/// Show and Hide change visibility only. Enabled and Disabled also show the construction button
	/// and set whether it responds. The destruction button only reacts to Enabled and Disabled.
	/// </summary>
	private enum ButtonState
	{
		Show,
		Hide,
		Enabled,
		Disabled,
	}

	/// <summary>
	/// Set the button state
	/// </summary>
	/// <param name="construct">建設ボタンの状態セット（NULL設定でスキップ）</param>
	/// <param name="destory">解体ボタンの状態セット（NULL設定でスキップ）</param>
	private void ControlButtonState(ButtonState? construct, ButtonState? destory = null)
	{
		// Shows or hides only the construction variant that matches BuildState; the other variant
		// is always hidden.
		System.Action<bool> consrtControle = isHide =>{
			if(this.buildHelper.BuildState == FacilityBuildHelper.BuildStates.CanChargeBuild)
			{
				this.chargeConstructionButton.GetComponent<EZGUI.UIButton>().Hide(isHide);
				this.constructionButton.GetComponent<EZGUI.UIButton>().Hide(true);
			}
			else 
			{
				this.chargeConstructionButton.GetComponent<EZGUI.UIButton>().Hide(true);
				this.constructionButton.GetComponent<EZGUI.UIButton>().Hide(isHide);
			}

		};

		if (construct.HasValue)
		{
			switch(construct.Value){
				case ButtonState.Show:
				consrtControle(false);
				break;
				case ButtonState.Hide:
					consrtControle(true);
					break;
				case ButtonState.Enabled:
					consrtControle(false);
					// Each variant is enabled only when BuildState is its own state, so in states
					// such as IsLevelMax both stay shown but disabled.
					this.constructionButton.GetComponent<EZGUI.UIButton>().controlIsEnabled    = buildHelper.BuildState == FacilityBuildHelper.BuildStates.CanFreeBuild ;
					this.chargeConstructionButton.GetComponent<EZGUI.UIButton>().controlIsEnabled = buildHelper.BuildState == FacilityBuildHelper.BuildStates.CanChargeBuild;
					break;
				case ButtonState.Disabled:
					consrtControle(false);
					this.constructionButton.GetComponent<EZGUI.UIButton>().controlIsEnabled = false ;
					this.chargeConstructionButton.GetComponent<EZGUI.UIButton>().controlIsEnabled = false;
					break;
			}
		}

		if (destory.HasValue)
		{
			switch(destory.Value){
				case ButtonState.Enabled:
					this.destructionButton.GetComponent<EZGUI.UIButton>().controlIsEnabled = true;
					break;
				case ButtonState.Disabled:
					this.destructionButton.GetComponent<EZGUI.UIButton>().controlIsEnabled = false;
					break;
			}
		}
	}

	/// <summary>
	/// After dismissing the panels, the tutorial quest checked depends on whether the panel was for
	/// a new placement or for an existing facility.
	/// </summary>
	private void OnCloseButton(ref EZGUI.POINTER_INFO ptr)
	{
		if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
		{
			cityController.DismissManagedPanels();

			if (this.buildHelper.CurrentFacility == null)
			{
				cityController.CheckTutorialQuest(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.SelectionIndicator));
			}
			else
			{
				cityController.CheckTutorialQuest(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.LocationIndicator));
			}
		}
	}
}
