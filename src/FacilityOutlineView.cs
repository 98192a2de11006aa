/*
 * Shows the upgrade or rebuild panel for one facility: its level, next level, cost, build time,
 * status message and the build buttons. SetFacilityOutline passes the facility and master to a
 * FacilityBuildHelper, then reads the helper's CanRebuild, BuildState and CurrentLevel to fill the
 * labels and to wire the buttons to CityController handlers. It ends by requesting a resource
 * update, which reaches OnResourceUpdated; that handler fills the time views and rechecks the
 * buttons against current resources. Reload fetches the facility again from its village, then
 * either redraws the panel or dismisses it.
 */
using EZGUI;
using UnityEngine;
using Solleren.TSS;
using System;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;
using Hydra.Framework.Localization;
using Solleren.TSS.ViewModels;

public class FacilityOutlineView : GameEventDrivenBehavior
{
    /// <summary>
    /// Only passed to ControlButtonState; both values leave the active button visible and differ
    /// only in whether it accepts input.
    /// </summary>
    private enum ButtonState
    {
        Enabled,
        Disabled
    }

    [SerializeField]
    private CommonPanelBackground background;

    [SerializeField]
    private CommonPanelBackground villageBackground;

    [SerializeField]
    private UIButton extensionButton;

    [SerializeField]
    private UIButton chargeExtensionButton;

    [SerializeField]
    private UIButton detailButton;

    [SerializeField]
    private SpriteText elevatedLevel;

    [SerializeField]
    private SpriteText requiredResourcesLabel;

    [SerializeField]
    private SpriteText constructionTimeLabel;

    [SerializeField]
    private SpriteText constructionMessage;

    [SerializeField]
    private ResourceTimeView timeSpanView;

    [SerializeField]
    private ResourceTimeView completionTimeView;

    [SerializeField]
    private ResourceCountView goldView;

    [SerializeField]
    private ResourceCountView crystalView;

    [SerializeField]
    private VillageSkillInfoView villageSkillInfoView;

    /// <summary>
    /// Holds the state computed by CheckCanBuild in SetFacilityOutline; the display methods and
    /// OnResourceUpdated all read it, so they reflect the facility shown most recently.
    /// </summary>
    private FacilityBuildHelper buildHelper = new FacilityBuildHelper();

    private CityController cityController;

    public event Action<Tutorial, Vector3> FacilityTutorialChanged;

    /// <summary>
    /// Set in SetFacilityOutline; decides which background is active and which one Width and Height
    /// measure.
    /// </summary>
    private bool isVillage;

    /// <summary>
    /// Reads the BoxCollider of the active background, so both backgrounds need a BoxCollider or
    /// GetComponent returns null and this throws.
    /// </summary>
    public float Width
    {
        get
        {
            if (this.isVillage)
            {
                return this.villageBackground.GetComponent<BoxCollider>().size.x;
            }
            else
            {
                return this.background.GetComponent<BoxCollider>().size.x;
            }
        }
    }

    public float Height
    {
        get
        {
            if (this.isVillage)
            {
                return this.villageBackground.GetComponent<BoxCollider>().size.y;
            }
            else
            {
                return this.background.GetComponent<BoxCollider>().size.y;
            }
        }
    }

    public bool IsVillage
    {
        get
        {
            return this.isVillage;
        }
    }


    private void Awake()
    {
        // Looks the controller up by object name; if no active object has that name, Find returns
        // null and this line throws.
        cityController = GameObject.Find("CityController").GetComponent<CityController>();
        SetGame(GameModel.Current);
    }

    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        // The RaiseUpdateResource call at the end of SetFacilityOutline reaches this panel through
        // this handler.
        model.City.ResourceUpdated += OnResourceUpdated;
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        model.City.ResourceUpdated -= OnResourceUpdated;
    }

    void Start()
    {
        // Both backgrounds get the same close handler because only one of them is active at a
        // time.
        background.CloseButton.SetInputDelegate(OnCloseButton);
        villageBackground.CloseButton.SetInputDelegate(OnCloseButton);

        var term = TermDefinition.Instance;

        requiredResourcesLabel.Text = term.RequiredResources;
        constructionTimeLabel.Text = term.ConstructionTime + "/" + term.CompletionTime;

    }

    void OnDisable()
    {
        // Resets the helper whenever the panel is disabled; Reload reads CurrentFacility from this
        // helper.
        buildHelper.Init();
    }

    /// <summary>
    /// Redraws from a Facility object looked up again by the cached facility's VillageId and
    /// PanelId. It dismisses the panel when nothing is cached or when the facility or master can't
    /// be resolved; if the village isn't found, it does nothing.
    /// </summary>
    public void Reload()
    {
        var currentFacility = this.buildHelper.CurrentFacility;
        if (currentFacility != null)
        {
            var currentFacilityMaster = this.buildHelper.CurrentFacilityMaster;
            var currentVillage = GameModel.Current.WorldMap.Village.Villages.GetById<Village>(currentFacility.VillageId);
            if (currentVillage != null)
            {
                var newFacility = currentVillage.GetFacility(currentFacility.PanelId);

                if (currentFacilityMaster != null && newFacility != null)
                {
                    this.SetFacilityOutline(currentFacilityMaster, newFacility, currentVillage);
                }
                else
                {
                    this.gameObject.GetComponent<UIBistateInteractivePanel>().Dismiss();
                }
            }
        }
        else
        {
            this.gameObject.GetComponent<UIBistateInteractivePanel>().Dismiss();
        }
    }

    /// <summary>
    /// CheckCanBuild must run first because every later step reads the helper. The titles and costs
    /// use the helper's CurrentFacilityMaster, not the master parameter.
    /// </summary>
    public void SetFacilityOutline(FacilityMaster master, Facility facility ,Village village)
    {
        this.buildHelper.CheckCanBuild(facility, master);

        // Facility ids 200 and 201 switch to the village layout and the skill info view.
        this.isVillage = master.FacilityId == 200 ||
                         master.FacilityId == 201;

        background.gameObject.SetActive(!this.isVillage);
        villageBackground.gameObject.SetActive(this.isVillage);

        if (this.isVillage)
        {
            this.villageSkillInfoView.Initialize();
        }

        this.elevatedLevel.Text = "Lv." + this.buildHelper.CurrentLevel;

        // For example, at level 3 with a level-4 master the text is "Lv.3 → 4". At the top level
        // the lookup returns null, nextLevel stays 0 and no arrow is shown. When a rebuild is
        // possible, the rebuild level replaces the next level.
        var nextLevel = 0;
        var nextFacilityLevelMaster = master.GetFacilityLevelMaster(this.buildHelper.CurrentLevel + 1);
        if (nextFacilityLevelMaster != null)
        {
            nextLevel = nextFacilityLevelMaster.Level;
        }

        if (this.buildHelper.CanRebuild)
        {
            nextLevel = this.buildHelper.RebuildFacilityLevelMaster.Level;
        }

        if(nextLevel != 0)
        {
            this.elevatedLevel.Text += " " + TermDefinition.Instance.RightArrow + " [#E495FF]" + nextLevel;
        }

        // Resourcesの設定
        if (this.buildHelper.CanRebuild)
        {
            // Passing level 0 makes DisplayResources take its below-max branch whenever MaxLevel
            // is positive; that branch then switches to the rebuild level master's cost.
            this.DisplayResources(this.buildHelper.RebuildFacilityMaster, 0);
        }
        else
        {
            this.DisplayResources(this.buildHelper.CurrentFacilityMaster, this.buildHelper.CurrentLevel);
        }

        background.Title = buildHelper.CurrentFacilityMaster.FacilityName + " - Lv." + this.buildHelper.CurrentLevel;
        villageBackground.Title = buildHelper.CurrentFacilityMaster.FacilityName + " - Lv." + this.buildHelper.CurrentLevel;


        var rebuildText = string.Empty;
        if(this.buildHelper.CanRebuild)
        {
            rebuildText = "  [#FF3C3C]" + TermDefinition.Instance.EnableRebuild;
        } 
        // The rebuild note goes after the level arrow on the same label.
        this.elevatedLevel.Text += rebuildText;

        // ExtensionButtonの文言と挙動を制御
        SetBuildButtonBehaviour();

        detailButton.Text = TermDefinition.Instance.Detail;
        detailButton.SetInputDelegate(this.cityController.OnFacilityDetailButton);

        // The initial state needs the facility to be buildable, not at max level, and affordable;
        // OnResourceUpdated checks again once the update below fires.
        if (this.buildHelper.CanBuildFacility && this.buildHelper.BuildState != FacilityBuildHelper.BuildStates.IsLevelMax &&
            this.buildHelper.CheckSufficiency(GameModel.Current.City.ResourceStatus))
        {
            this.ControlButtonState(ButtonState.Enabled);
        }
        else
        {
            this.ControlButtonState(ButtonState.Disabled);
        }


        // メッセージ表示の設定
        if (this.buildHelper.BuildState == FacilityBuildHelper.BuildStates.IsLevelMax)
        {
            // Only the max-level state puts placeholders in the time views. In the other states
            // OnResourceUpdated fills them, and it may also replace the message set here.
            timeSpanView.SetData("[#24162A]--:--:--  ");
            completionTimeView.SetData("[#24162A]--/-- --:--:--  ");
            constructionMessage.Text = "[#FF3C3C]" + TermDefinition.Instance.IsLevelMax;
        }
        else if (this.buildHelper.BuildState == FacilityBuildHelper.BuildStates.IsDestroying)
        {
            constructionMessage.Text = "[#FF3C3C]" + TermDefinition.Instance.IsDestroying;
        }
        else if (this.buildHelper.BuildState == FacilityBuildHelper.BuildStates.IsBuildQueueMax)
        {
            constructionMessage.Text = "[#FF3C3C]" + TermDefinition.Instance.IsBuildQueueMax;
        }
        else if (this.buildHelper.BuildState == FacilityBuildHelper.BuildStates.IsBuildCountMax)
        {
            constructionMessage.Text = "[#FF3C3C]" + TermDefinition.Instance.IsBuildCountMax;
        }


        // Requests a resource update so that OnResourceUpdated fills the time views and sets the
        // button state with current resources.
        GameModel.Current.City.RaiseUpdateResource();
    }

    /// <summary>
    /// The extension button always gets a handler, either extend or rebuild, but its text is set
    /// only in the CanFreeBuild state. The charge button is wired and labelled only in the
    /// CanChargeBuild state.
    /// </summary>
    private void SetBuildButtonBehaviour()
    {
        if (!this.buildHelper.CanRebuild)
        {
            // レベルアップ、拡張の場合
            this.extensionButton.SetInputDelegate(this.cityController.ConfirmExtendFacility);
        }
        else
        {
            // 再建設(リビルド)の場合
            this.extensionButton.SetInputDelegate(this.cityController.ConfirmRebuildFacility);
        }

        // ボタンの文言を設定
        if (this.buildHelper.BuildState == FacilityBuildHelper.BuildStates.CanFreeBuild)
        {
            // When nothing is being built, or this is the first build, the button uses the direct
            // level-up or rebuild wording; otherwise it uses the prepare wording.
            if ((!this.buildHelper.IsCurrentBuilding) || this.buildHelper.IsFirstBuild)
            {
                this.extensionButton.Text = !this.buildHelper.CanRebuild
                                          ? TermDefinition.Instance.LevelUpFacility
                                          : TermDefinition.Instance.RebuildFacility;
            }
            else
            {
                this.extensionButton.Text = !this.buildHelper.CanRebuild
                                          ? TermDefinition.Instance.PrepareExtensionFacility
                                          : TermDefinition.Instance.PrepareRebuildFacility;
            }
        }

        if (this.buildHelper.BuildState == FacilityBuildHelper.BuildStates.CanChargeBuild)
        {
            if (!this.buildHelper.CanRebuild)
            {
                this.chargeExtensionButton.SetInputDelegate(this.cityController.ConfirmChargeExtendFacility);
            }
            else
            {
                this.chargeExtensionButton.SetInputDelegate(this.cityController.ConfirmChargeRebuildFacility);
            }

            var buttonText = !this.buildHelper.CanRebuild
                             ? TermDefinition.Instance.PrepareExtensionFacility
                             : TermDefinition.Instance.PrepareRebuildFacility;

            var chargeItemId = ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_QUEUE;

            // With a related ticket, the second line shows the coupon count needed plus the ticket
            // term; otherwise it shows the charge master's price plus the CP term.
            if (GameModel.Current.User.UserCoupon.HasRelatedTicket((int)chargeItemId))
            {
                var master = GameModel.Current.Master.GetCouponMaster((int)chargeItemId);
                buttonText += "\n" + master.NeedCoupon + TermDefinition.Instance.Ticket;
            }
            else
            {
                var chargeMaster = GameModel.Current.Master.GetChargeMaster(chargeItemId);
                var chargeValue = chargeMaster.Price;
                buttonText += "\n" + chargeValue + TermDefinition.Instance.CP;
            }

            this.chargeExtensionButton.Text = buttonText;
        }
    }

    /// <summary>
    /// In the CanChargeBuild state only the charge button is shown; otherwise only the extension
    /// button is shown. Both cases pass isHide as false, so the chosen button stays visible and
    /// only its input is toggled.
    /// </summary>
    private void ControlButtonState(ButtonState construct)
    {
        Action<bool, bool> Set = (isHide, isEnable) =>
        {
            if (this.buildHelper.BuildState == FacilityBuildHelper.BuildStates.CanChargeBuild)
            {
                this.chargeExtensionButton.GetComponent<UIButton>().Hide(isHide);
                this.extensionButton.GetComponent<UIButton>().Hide(true);
                this.chargeExtensionButton.GetComponent<UIButton>().controlIsEnabled = isEnable;
            }
            else
            {
                this.chargeExtensionButton.GetComponent<UIButton>().Hide(true);
                this.extensionButton.GetComponent<UIButton>().Hide(isHide);
                this.extensionButton.GetComponent<UIButton>().controlIsEnabled = isEnable;
            }
        };

        switch (construct)
        {
            case ButtonState.Enabled:
                Set(false, true);
                break;
            case ButtonState.Disabled:
                Set(false, false);
                break;
        }
    }

    /// <summary>
    /// Shows "--" for gold and crystal when currentLevel is at or above MaxLevel. For example,
    /// level 2 with a max of 5 shows the level-3 BuildCost. When a rebuild is possible, the rebuild
    /// level master's cost is shown instead.
    /// </summary>
    private void DisplayResources(FacilityMaster master, int currentLevel)
    {
        var maxLevel = master.MaxLevel;
        var goldText = "--     ";
        var crystalText = "--     ";

        if (currentLevel < maxLevel)
        {
            var nextLevel = currentLevel + 1;

            var nextFacilityLevelMaster = master.GetFacilityLevelMaster(nextLevel);          
            if (this.buildHelper.CanRebuild)
            {
                nextFacilityLevelMaster = this.buildHelper.RebuildFacilityLevelMaster;
            }

            var gold = nextFacilityLevelMaster.BuildCost.Money;
            goldText = gold.ToString();
            crystalText = nextFacilityLevelMaster.BuildCost.Crystal.ToString();
        }

        this.goldView.SetData(ResourceCountView.ImageType.Gold, "[#24162A]" + goldText);
        this.crystalView.SetData(ResourceCountView.ImageType.Crystal, "[#24162A]" + crystalText);
    }

    /// <summary>
    /// Reports the input state of whichever button ControlButtonState keeps visible.
    /// </summary>
    private bool IsButtonEnable
    {
        get
        {
            if (this.buildHelper.BuildState == FacilityBuildHelper.BuildStates.CanChargeBuild)
            {
                return this.chargeExtensionButton.controlIsEnabled;
            }
            return this.extensionButton.controlIsEnabled;
        }
    }

    private void OnResourceUpdated(ResourceStatus resource)
    {

        // A rebuild takes its required time from the rebuild level master. Nothing is updated once
        // the extension has finished or when no level data exists.
        var data = this.buildHelper.CurrentFacilityLevelMaster;
        if (this.buildHelper.CanRebuild)
        {
            data = this.buildHelper.RebuildFacilityLevelMaster;
        }

        if (!this.buildHelper.CurrentFacilityHasFinishedExtension && data != null)
        {

            var game = GameModel.Current;

            var span = TimeSpan.FromSeconds(data.TimeRequired);

            this.timeSpanView.SetData("[#24162A]" + Constants.GetTimeSpanString(span));

            // Passing a delegate with a one-second interval recomputes the finish time every
            // second: now plus the required time plus the construction queue still pending in the
            // current village. For example, 600 s required and 120 s queued give a finish 12
            // minutes from now.
            this.completionTimeView.SetData(() =>
            {
                return "[#24162A]" + Utility.GetCompletionTimeString(game.Now, span + game.City.FacilityQueue.GetConstructionRemainingTime(game.WorldMap.Village.CurrentVillageId));
            },
            TimeSpan.FromSeconds(1),
            true);

            var canBuild = this.buildHelper.CheckSufficiency(resource);
            // Limited mode takes precedence and disables the button whatever the resources. If the
            // facility isn't buildable but resources suffice, no branch runs and the state from
            // SetFacilityOutline is kept.
            var liminized = GameModel.Current.World.IsPreOpenLimitedMode;
            if (liminized.HasValue && liminized.Value)
            {
                this.ControlButtonState(ButtonState.Disabled);
                constructionMessage.Text = "[#FF3C3C]" + TermDefinition.Instance.CanBuildOnlyNonLimitedMode;
            }
            else if (this.buildHelper.CanBuildFacility && canBuild)
            {
                this.ControlButtonState(ButtonState.Enabled);
                constructionMessage.Text = string.Empty;
            }
            else if (!canBuild)
            {
                this.ControlButtonState(ButtonState.Disabled);
                constructionMessage.Text = "[#FF3C3C]" + TermDefinition.Instance.ScarcityOfResources;
            }
        }

    }

    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        // Only a tap closes the panels; other pointer events are ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            cityController.DismissPanels();
        }
    }

    private void SetTutorial(Tutorial tutorial, Vector3 pos)
    {
        // The null check skips the call when there are no subscribers.
        if (FacilityTutorialChanged != null)
        {
            FacilityTutorialChanged(tutorial, pos);
        }
    }

}
