/*
 * Shows the panel where a player picks a unit for a dungeon hunt, sends it out, and keeps the
 * on-screen hunt details current. It has two entry paths, normal dungeons and area dungeons. Each
 * path runs an Initialize method first and a RefreshView method after it, and the area path wraps
 * its data in a Dungeon object so the same rate, warning and confirmation code serves both.
 * Changes to the model's unit or queue call Reload, which redraws the unit and re-checks whether
 * the hunt button may be used. A tap on the hunt button can open a skill confirmation first, then
 * a confirmation dialog whose accept button dispatches the unit and closes the panel.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.ViewModels;
using Solleren.TSS.View;
using Solleren.TSS.Event;
using Solleren.TSS.Constant;
using UniRx;

public class DungeonUnitSelectionView : GameEventDrivenBehavior
{
    /// <summary>
    /// Upper limit for every hunt rate shown or compared here. Both the base estimate and the
    /// predicted rate are clamped to it, and a base estimate at or above it blocks the hunt.
    /// </summary>
    private const double MaxHuntRate = 100;
    /// <summary>
    /// Separator placed between consecutive route positions in the area dungeon info text.
    /// </summary>
    private const string areaArrowSpritStr = " -> ";
	private const string huntTimeSpritStr = " : ";
    [SerializeField] private CommonPanelBackground background;
    [SerializeField] private DungeonSimpleUnitView unitView;
    [SerializeField] private EZGUI.SpriteText huntText;
    [SerializeField] private EZGUI.UIButton huntButton;
    [SerializeField] private EZGUI.SpriteText infoTitleLabel;
    [SerializeField] private EZGUI.SpriteText infoKeysLabel;
    [SerializeField] private EZGUI.SpriteText infoValuesLabel;
    [SerializeField] private EZGUI.SpriteText skillInfoTitleLabel;
    [SerializeField] private EZGUI.SpriteText skillInfoValuesLabel;
    [SerializeField] private EZGUI.SpriteText areaDungeonInfoLabel;
    [SerializeField] private EZGUI.SpriteText deckTitleLabel;
    [SerializeField] private GameObject skillDungeonConfirmDialogPrefab;
    private Solleren.TSS.RPC.Dungeon dungeon;
    private Solleren.TSS.RPC.HuntDetail huntDetail;
    private Action closeCallback;
    private DungeonModel dungeonModel;
    /// <summary>
    /// When true, GetAreaText leaves out the area prefix and shows only the formatted coordinates.
    /// Initialize resets it to false, and only RefreshViewForAreaDungeon sets it.
    /// </summary>
    private bool isRouteMode;

    /// <summary>
    /// Holds the once-per-second subscription that redraws the normal dungeon details. It is kept
    /// so that a later refresh can dispose of it and only one ticker runs at a time.
    /// </summary>
    private IDisposable dungeonDetailUpdater;

    /// <summary>
    /// Raised twice per tutorial update, once for the pointer tutorial and once for the balloon
    /// tutorial. Either call may pass a null tutorial and a zero position when no case applies.
    /// </summary>
    public event Action<Tutorial, Vector3> DungeonEntryTutorialChanged; 

    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        // Queue updates only cause a reload while the game object is active, but a unit change
        // always reloads.
        model.Dungeon.Queues.Updated += OnDungeonQueueUpdated;
        model.Dungeon.UnitChanged += Reload;
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        // Clearing the model reference means any later Reload or status check would fail until one
        // of the Initialize methods sets it again.
        dungeonModel = null;
        model.Dungeon.Queues.Updated -= OnDungeonQueueUpdated;
        model.Dungeon.UnitChanged -= Reload;
    }

    public void InitializeForNormalDungeon(GameModel gameModel)
    {
		CustomDebug.Log ("InitializeForNormalDungeon", "#00ff00");
        dungeonModel = gameModel.Dungeon;
        // The normal path uses this view's own close and sortie handlers and then hands the game
        // model to SetGame. The area path instead gets its handlers from the caller.
        Initialize(gameModel.Dungeon.Card, OnTouchClose, OnTouchSortie);
        SetGame(gameModel);
    }

    /// <summary>
    /// Unlike the normal path, this does not call SetGame, so it only sets the model and the UI
    /// wiring.
    /// </summary>
    public void InitializeForAreaDungeon(DungeonModel dungeonModel, EZGUI.EZInputDelegate onTouchClose, EZGUI.EZInputDelegate onTouchSortie)
    {
		CustomDebug.Log ("InitializeForAreaDungeon", "#00ff00");
        this.dungeonModel = dungeonModel;
        Initialize(dungeonModel.Card, onTouchClose, onTouchSortie);
    }

    private void Initialize(DungeonCardModel cardModel, EZGUI.EZInputDelegate onTouchClose, EZGUI.EZInputDelegate onTouchSortie)
    {
        CustomDebug.Log("Initialize", "#00ff00");
        deckTitleLabel.Text = TermDefinition.Instance.SearchDeck;
        skillInfoTitleLabel.Text = TermDefinition.Instance.DungeonSkillInfo;
        isRouteMode = false;
        huntButton.Text = TermDefinition.Instance.Hunt;
        huntButton.SetInputDelegate(onTouchSortie);
        background.CloseButton.SetInputDelegate(onTouchClose);
        // Passes Reload to the unit view as its callback, so that edits made there refresh the
        // button state and tutorials.
        unitView.Initialize(cardModel, Reload);
    }

    public void RefreshViewForNormalDungeon(Solleren.TSS.RPC.Dungeon dungeon, Solleren.TSS.RPC.HuntDetail huntDetail, Action closeCallback)
    {
		CustomDebug.Log("RefreshViewForNormalDungeon", "#00ff00");
        this.dungeon = dungeon;
        this.huntDetail = huntDetail;
        RefreshView();
        // closeCallback is set only on the normal path. On the area path it keeps whatever value
        // it had before, which may be null.
        this.closeCallback = closeCallback;
        // Starts or restarts the per-second detail ticker for this dungeon and hunt detail.
        UpdateDungeonDetail(dungeon, huntDetail);
        
        if (dungeonModel.IsOnDungeonDispatchView)
        {
            dungeonModel.IsOnDungeonDispatchView = false;
        }

        // Runs after the dispatch-view flag is cleared, and matches the last step of the area
        // path.
        unitView.CreateSortieSimpleUnit();
    }

    public void RefreshViewForAreaDungeon(Solleren.TSS.RPC.AreaDungeon areaDungeon, int huntTime, int skillAffectedHuntTime, List<Solleren.TSS.RPC.Position> routePositionList, bool isRouteMode, string floorName)
    {
        CustomDebug.Log("RefreshViewForAreaDungeon", "#00ff00");
        this.isRouteMode = isRouteMode;
        // Wraps the area data in a Dungeon with a single HuntDetail that carries the given hunt
        // times. This lets EstimatedHuntRate, GetWarningMessage, the skill check in OnTouchSortie
        // and the confirmation text work unchanged. Fields that the area data does not supply are
        // filled with fixed values or null.
        dungeon = new Solleren.TSS.RPC.Dungeon(areaDungeon.DungeonId
                                           , areaDungeon.DungeonType
                                           , 0
                                           , areaDungeon.DungeonName
                                           , 1
                                           , null
                                           , new List<Solleren.TSS.RPC.HuntDetail>() { new Solleren.TSS.RPC.HuntDetail(huntTime, skillAffectedHuntTime, 0, " ", 1, false, null) }
                                           , null
                                           , areaDungeon.LimitedDungeonTerm
                                           , null
                                           , areaDungeon.CardRarityCollaboPointBonusList
                                           , areaDungeon.SkillInfo
                                           , areaDungeon.CanGrowSkill
                                           , areaDungeon.HasRewardList
                                           , areaDungeon.CanReduceTime);
        this.dungeon = dungeon;
        // The list was built with exactly one element above, so First cannot throw here.
        huntDetail = dungeon.HuntDetail.First();
        RefreshView();
        // Area details are drawn once and are not put on the per-second ticker used by the normal
        // path.
        UpdateDungeonDetailForAreaDungeon(areaDungeon, huntDetail, routePositionList, floorName);

        if (dungeonModel.IsOnDungeonDispatchView)
        {
            dungeonModel.IsOnDungeonDispatchView = false;
        }

        unitView.CreateSortieSimpleUnit();
    }

    private void RefreshView()
    {
		CustomDebug.Log("RefreshView", "#00ff00");
        // Cleared first so that a missing or empty entry for the current unit leaves no stale text
        // behind.
        skillInfoValuesLabel.Text = string.Empty;
        if (dungeon.SkillInfo != null) 
		{
			// 今選択中の隊員の結果表示を行う
			var selectedSkillInfoText = dungeon.SkillInfo.ElementAtOrDefault(dungeonModel.CurrentUnitIndex);		
			if (!string.IsNullOrEmpty(selectedSkillInfoText)) 
			{
				skillInfoValuesLabel.Text = selectedSkillInfoText;
			}
		}
    }

    /// <summary>
    /// Adds the hunt detail's bonus to the clamped base estimate and then clamps again. For
    /// example, a base of 90 plus a bonus of 15 gives 105, which comes back as 100.
    /// </summary>
    private double PredetermineHuntRate(Solleren.TSS.RPC.Dungeon dungeon, Solleren.TSS.RPC.HuntDetail huntDetail)
    {
        double estimatedHuntRate = EstimatedHuntRate(dungeon);
        double huntRate = estimatedHuntRate + huntDetail.AdditionalHuntRate;
        return huntRate > MaxHuntRate ? MaxHuntRate : huntRate;
    }

    private void UpdateDungeonDetail(Solleren.TSS.RPC.Dungeon dungeon, Solleren.TSS.RPC.HuntDetail huntDetail)
    {
		CustomDebug.Log("UpdateDungeonDetail", "#00ff00");
        // Disposes of any earlier ticker before starting a new one, so repeated refreshes do not
        // stack up several per-second redraws.
        if (dungeonDetailUpdater != null)
        {
            dungeonDetailUpdater.Dispose();
            dungeonDetailUpdater = null;
        }

        // A zero due time makes the first redraw happen at once, then once each second.
        // TakeUntilDisable ends the stream when the game object is disabled.
        dungeonDetailUpdater =
            Observable.Timer(TimeSpan.Zero, TimeSpan.FromSeconds(1))
                      .TakeUntilDisable(gameObject)
                      .Subscribe(_ => InternalUpdateDungeonDetail());
    }

    /// <summary>
    /// Rebuilds the keys column and the values column line by line so that they stay aligned. The
    /// completion time is computed from the current game time on every tick, so it moves forward as
    /// the panel stays open.
    /// </summary>
    private void InternalUpdateDungeonDetail()
    {
        string huntTime = GetHuntTimeString(huntDetail);
        double estimatedHuntRate = EstimatedHuntRate(dungeon);
        double huntRate = PredetermineHuntRate(dungeon, huntDetail);
        string infoTitleValues = TermDefinition.Instance.HuntTime + "\n" + TermDefinition.Instance.HuntingCompletionTime + "\n" + TermDefinition.Instance.HuntRate;
        string infoValues = huntTime + "\n" + Utility.GetCompletionTimeStringWithYear(Solleren.TSS.Models.GameModel.Current.Now, TimeSpan.FromSeconds(huntDetail.SkillAffectedHuntTime)) + "\n" + estimatedHuntRate + "% " + TermDefinition.Instance.RightArrow + " " + huntRate + "%";

        // The skill experience line is added only to the keys column, so it has no matching entry
        // in the values column.
        if (!string.IsNullOrEmpty(huntDetail.SkillExpInfo))
        {
            infoTitleValues += "\n" + "[#FF3C3C]" + huntDetail.SkillExpInfo + "[#FFFFFF]";
        }

        // The collaboration bonus line needs both a selected unit and a dungeon that has the bonus
        // turned on. It adds one line to each column.
        if (dungeonModel.CurrentUnit != null && dungeon.IsCollaboBonusEnabled )
        {
            infoTitleValues += "\n" + TermDefinition.Instance.GetCollaboPointLabel.Trim();
            infoValues += "\n" + string.Format(TermDefinition.Instance.PercentUp, dungeon.GetCollaboBunusPercent(dungeonModel.CurrentUnit)).Trim();
        }

        // Adds a notice to the keys column whenever the model reports any dungeon queue.
        if (dungeonModel.HasAnyDungeonQueue)
        {
            infoTitleValues += "\n" + TermDefinition.Instance.OtherUnitsAreHunting;
        }
        infoTitleLabel.Text = infoTitleLabel.Text = TermDefinition.Instance.HuntInfo;
        infoKeysLabel.Text = infoTitleValues;
        infoValuesLabel.Text = infoValues;
        background.Title = dungeon.DungeonName + " Lv." + dungeon.DungeonLevel;
    }

    /// <summary>
    /// Builds the route text and the hunt time as a single label, and uses the floor name as the
    /// panel title in place of the dungeon name and level.
    /// </summary>
    private void UpdateDungeonDetailForAreaDungeon(Solleren.TSS.RPC.AreaDungeon areaDungeon, Solleren.TSS.RPC.HuntDetail huntDetail, List<Solleren.TSS.RPC.Position> routePositionList, string floorName)
    {
		CustomDebug.Log("UpdateDungeonDetailForAreaDungeon", "#00ff00");
        string huntTime = GetHuntTimeString(huntDetail);

        string searchAreaText = string.Empty;

        if(routePositionList != null)
        {
            // Joins the positions with the arrow separator and starts a new line before every even
            // index after the first. For positions A, B, C, D the result is "A -> B", then a new
            // line, then " -> C -> D".
            routePositionList
                .Select((value, index) => new { index, value })
                .ToList()
                .ForEach(info => {
                    // 改行(２つで改行)
                    if(info.index != 0 && info.index % 2 == 0)
                    {
                        searchAreaText += "\n";
                    }

                    // -> (はじめ以外)
                    if(info.index != 0)
                    {
                        searchAreaText += areaArrowSpritStr;
                    }

                    Solleren.TSS.RPC.Position position = info.value;
                    searchAreaText += GetAreaText(position.X, position.Y);
                }
            );
        }

        string huntInfoText = TermDefinition.Instance.HuntTime + huntTimeSpritStr + huntTime;
        infoTitleLabel.Text = TermDefinition.Instance.AreaInfo;
        areaDungeonInfoLabel.Text = searchAreaText + Environment.NewLine + huntInfoText;
        background.Title = floorName;
    }

    /// <summary>
    /// The optional additive rate counts as 0 when it is null. For example, a HuntRate of 70 plus
    /// 20 gives 90, and any sum of 100 or more returns 100.
    /// </summary>
    private double EstimatedHuntRate(Solleren.TSS.RPC.Dungeon dungeon)
    {
        double huntRate = dungeon.HuntRate + (dungeon.HuntRateForAdding ?? 0);
        return huntRate >= MaxHuntRate ? MaxHuntRate : huntRate;
    }

    /// <summary>
    /// Ignores the update type and the items, and only reloads while the panel is active.
    /// </summary>
    private void OnDungeonQueueUpdated(Solleren.TSS.Models.QueueUpdateType type, IEnumerable<Solleren.TSS.RPC.QueueDungeon> items)
    {
        if (Utility.IsActive(gameObject))
        {
            Reload();
        }
    }

    /// <summary>
    /// Redraws the current unit and re-checks the hunt button. This also runs the tutorial update
    /// through CheckUnitStatus.
    /// </summary>
    public void Reload()
    {
        unitView.DisplayUnit(dungeonModel.CurrentUnit, dungeonModel.CurrentUnitIndex);
        CheckUnitStatus(dungeonModel.CurrentUnit, dungeonModel.Card);
    }

    public void CheckUnitStatus(Solleren.TSS.RPC.Unit unit, DungeonCardModel dungeonCardModel)
    {
        InternalCheckUnitStatus(unit, dungeonCardModel);
        // A non-null unit counts as opened for the tutorial, even if it is empty.
        var isUnitOpened = unit != null;
        UpdateTutorial(isUnitOpened);
    }

    /// <summary>
    /// エリア・ダンジョン探索用のチェック処理
    /// </summary>
    public bool CheckUnitStatusOfAreaDungeon(Solleren.TSS.RPC.Unit unit, DungeonCardModel dungeonCardModel)
    {
        return InternalCheckUnitStatus(unit, dungeonCardModel);
    }
    
    /// <summary>
    /// Returns true only for a non-empty unit that produces no warning. It also sets the button's
    /// enabled state and the warning text as a side effect.
    /// </summary>
    private bool InternalCheckUnitStatus(Solleren.TSS.RPC.Unit unit, DungeonCardModel dungeonCardModel)
    {
        bool isUnitHuntable = false;
        // A null or empty unit turns off the button and clears the warning text, and the method
        // returns false.
        if (unit == null || unit.IsEmpty())
        {
            huntButton.controlIsEnabled = false;
            huntText.Text = string.Empty;
        }
        else
        {
            string warningMessage = string.Empty;
            if (unit != null)
                warningMessage = GetWarningMessage(unit, dungeonCardModel);
            
            isUnitHuntable = string.IsNullOrEmpty(warningMessage) ? true : false;
            huntButton.controlIsEnabled = isUnitHuntable;
            huntText.Text = warningMessage;
        }

        return isUnitHuntable;
    }

    /// <summary>
    /// Returns the first warning that matches, so the order of the checks sets which message wins
    /// when several apply. An empty string means the unit may hunt.
    /// </summary>
    private string GetWarningMessage(Solleren.TSS.RPC.Unit unit, DungeonCardModel dungeonCardModel)
    {
        if (!unit.IsEmpty(Solleren.TSS.RPC.CardCharacter.Role.SUPPORT))
        {
            return "[#FF3C3C]" + TermDefinition.Instance.SupportCardCannotHunt;
        }

        // Uses the base estimate without the hunt detail bonus, so a dungeon already at the cap
        // blocks every unit.
        if (EstimatedHuntRate(dungeon) >= MaxHuntRate)
        {
            return "[#FF3C3C]" + TermDefinition.Instance.HuntRateMaxWarning;
        }

        if (unit.IsProducingTroop(Solleren.TSS.RPC.CardCharacter.Role.ATTACK, dungeonCardModel))
        {
            return "[#FF3C3C]" + TermDefinition.Instance.TroopProducingCannotHunt;
        }

        // The value 307 is tested before the general non-zero test so that it gets its own
        // message. Any other non-zero move type falls through to the dispatching message.
        if (unit.MoveType == 307)
        {
            return "[#FF3C3C]" + TermDefinition.Instance.AlreadyInHunting;
        }

        if (unit.MoveType != 0)
        {
            return "[#FF3C3C]" + TermDefinition.Instance.InDispatchingCannotHunt;
        }

        return string.Empty;
    }

    /// <summary>
    /// Only a tap closes the panel, and the callback runs after Close.
    /// </summary>
    private void OnTouchClose(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            Close();
            if (closeCallback != null)
            {
                closeCallback();
            }
        }
    }

    private void OnTouchSortie(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            // スキル上げるか表示する
            if (dungeon.CanGrowSkill != null &&
                dungeon.CanGrowSkill == true &&
                !PlayerPrefsUtil.GetBool("KeyHideSkillDungeonConfirmDialog"))
            {
                // The dialog is placed in front of the panel at z -5, and all of its children are
                // moved to layer 10.
                SkillDungeonConfirmView view = EZGUIOverlayCamera.InstantiateGetComponent<SkillDungeonConfirmView>(skillDungeonConfirmDialogPrefab, true);
                view.transform.localPosition = new Vector3(0, 0, -5);
                Utility.ChangeLayersRecursively(view.transform, 10);
                view.Initialize(dungeon.DungeonName, () => ShowSortieDialog());
            }
            else
            {
                ShowSortieDialog();
            }
        }
    }

    private void ShowSortieDialog()
    {
        CustomDebug.Log("ShowSortieDialog", "#00ff00");
        string message = GetHuntingComfirmationText();
        // Accepting dispatches the unit and closes the panel without calling closeCallback.
        // Declining closes the panel and then calls closeCallback.
        GameModel.Current.ShowDialog(
            message,
            new CommonDialogWindow.ButtonStruct(
                TermDefinition.Instance.Accept,
                _ =>
                {
                    Dispatch();
                    Close();
                }
            ),
            new CommonDialogWindow.ButtonStruct(
                TermDefinition.Instance.Decline,
                _ =>
                {
                    Close();
                    if (closeCallback != null)
                    {
                        closeCallback();
                    }
                }
            ),
		    CommonDialogWindow.DialogSize.AutoWide,
		    w =>
		    {
			    // Rebuilds the message every second so that the completion time stays current.
			    // This stops when the dialog's game object is disabled.
			    Observable.Timer(TimeSpan.Zero, TimeSpan.FromSeconds(1))
						  .TakeUntilDisable(w.gameObject)
						  .Subscribe( _ => 
						  {
							w.SetDialogMessage(GetHuntingComfirmationText());
						  });
		    }
        );
    }

    /// <summary>
    /// Builds the hunt summary first and returns it alone when no unit is selected. Otherwise it
    /// appends the collaboration bonus, the skill limit warning and the short deck warning in that
    /// order.
    /// </summary>
    private string GetHuntingComfirmationText()
    {
        string huntTime = GetHuntTimeString(huntDetail);

        string infoValues = Utility.GetCompletionTimeStringWithYear(Solleren.TSS.Models.GameModel.Current.Now, TimeSpan.FromSeconds(huntDetail.SkillAffectedHuntTime));
        double estimatedHuntRate = EstimatedHuntRate(dungeon);
        double huntRate = PredetermineHuntRate(dungeon, huntDetail);

        string message =  dungeon.DungeonName +
                          TermDefinition.Instance.WantToHunt + "\n" +
                          TermDefinition.Instance.HuntTime + " " + huntTime + "\n" +
                          TermDefinition.Instance.HuntingCompletionTime + " " + infoValues + "\n" +
                          TermDefinition.Instance.HuntRate + " " + estimatedHuntRate + "% " + TermDefinition.Instance.RightArrow + " " + huntRate + "%";

        Solleren.TSS.RPC.Unit unit = dungeonModel.CurrentUnit;
        if (unit == null)
        {
            return message;
        }

        if(dungeon.IsCollaboBonusEnabled)
        {
            string collaboText = TermDefinition.Instance.GetCollaboPointLabel.Trim() + string.Format(TermDefinition.Instance.PercentUp, dungeon.GetCollaboBunusPercent(unit)).Trim();
            message += "\n" + collaboText;
        }

        if(dungeon.CanGrowSkill != null && 
             dungeon.CanGrowSkill == true && 
             dungeonModel.HasSkillLimitCharacter != null)
        {
            // ElementAtOrDefault returns null when the current unit index is out of range, and in
            // that case no skill limit warning is added.
            bool? skillLimitCharacter = dungeonModel.HasSkillLimitCharacter.ElementAtOrDefault(dungeonModel.CurrentUnitIndex);
            if(skillLimitCharacter != null && skillLimitCharacter.Value == true)
            {
                message += "\n\n" + "[#FF3C3C]" + TermDefinition.Instance.SkillDungeonConfirm3;
            }
        }

        // Counts only the attack slots that hold a card id. For example, two filled slots give 2,
        // which is below 3 and adds the warning.
        if (unit.GetCardIds(Solleren.TSS.RPC.CardCharacter.Role.ATTACK)
                .Count(e => e.HasValue) < 3)
        {
            message += "\n\n" + "[#FF3C3C]" + TermDefinition.Instance.DeckCharacterUnderThree;
        }
        return message;
    }

    /// <summary>
    /// Redraws the unit and re-checks the button before asking the model to dispatch, using the
    /// current unit, its index and the hunt detail.
    /// </summary>
    private void Dispatch()
    {
		Solleren.TSS.RPC.Unit unit = dungeonModel.CurrentUnit;
		int unitIndex = dungeonModel.CurrentUnitIndex;
        unitView.DisplayUnit(unit, unitIndex);
        CheckUnitStatus(unit, dungeonModel.Card);
		dungeonModel.DispatchForDungeon(unit, dungeon.DungeonId, huntDetail);
    }

    private void Close()
    {
        // Closes the active dialog, clears the detail labels, and dismisses the panel if it has an
        // interactive panel component.
        GameModel.Current.CloseDialog();
        infoKeysLabel.Text = string.Empty;
        infoValuesLabel.Text = string.Empty;
        skillInfoValuesLabel.Text = string.Empty;

        var panel = GetComponent<EZGUI.UIBistateInteractivePanel>();
        if (panel != null)
        {
            panel.Dismiss();
        }
    }


    private void UpdateTutorial(bool isUnitOpened)
    {
        CustomDebug.Log("UpdateTutorial: " + isUnitOpened, "#00ff00");
        // Does nothing unless the dungeon entry key quest is active and someone has subscribed to
        // the event.
        if (!GameModel.Current.User.IsActiveKeyQuest(QuestID.DungeonEntry))
        {
            CustomDebug.Log("ダンジョン以外のキークエスト", "#00ff00");
            return;
        }
            
        if (DungeonEntryTutorialChanged == null)
        {
            CustomDebug.Log("イベント未指定", "#00ff00");
            return;
        }

        Tutorial tutorial = null;
        Vector3 tutorialPosition = default(Vector3);
        Tutorial balloonTutorial = null;
        Vector3 balloonPosition = default(Vector3);
        // Places both tutorials 2.1 units in front of this panel along z.
        var z = transform.position.z - 2.1f;

        // Relies on the button's enabled state, which InternalCheckUnitStatus has just set, to
        // pick between the dispatch tutorials and the edit tutorials.
        if (huntButton.controlIsEnabled)
        {
            CustomDebug.Log("探索可能", "#00ff00");
            // 手持ちカードが探索可能な場合
            tutorial = Solleren.TSS.ViewModels.TutorialViewModel.GetCurrentQuestTutorial(Solleren.TSS.ViewModels.TutorialName.DungeonUnitDispatch);
            tutorialPosition = new Vector3(huntButton.transform.position.x, 
                                           huntButton.transform.position.y + 40f,         // 探索ボタンから上へ40
                                           z);
            balloonTutorial = Solleren.TSS.ViewModels.TutorialViewModel.GetCurrentQuestTutorial(Solleren.TSS.ViewModels.TutorialName.DungeonUnitDispatchBalloon);
            balloonPosition = Solleren.TSS.ViewModels.TutorialViewModel.DefaultBalloonPosision(z);
        }
        else
        {
            CustomDebug.Log("未編成", "#00ff00");
            Solleren.TSS.RPC.Unit unit = dungeonModel.CurrentUnit;
            // The edit balloon appears for a null unit or a unit with no attack cards. The edit
            // pointer below the unit view is added only when the unit is non-null. If the unit has
            // attack cards but the button is disabled, both event calls pass a null tutorial.
            if (unit == null || unit.IsEmpty(Solleren.TSS.RPC.CardCharacter.Role.ATTACK))
            {
                if (isUnitOpened)
                {
                    // 編成ポップアップが開いている
                    tutorial = Solleren.TSS.ViewModels.TutorialViewModel.GetCurrentQuestTutorial(Solleren.TSS.ViewModels.TutorialName.DungeonUnitEdit);
                    tutorialPosition = new Vector3(unitView.transform.position.x, 
                                                   unitView.transform.position.y - 88f,     // ユニットから下へ88
                                                   z);
                }
                balloonTutorial = Solleren.TSS.ViewModels.TutorialViewModel.GetCurrentQuestTutorial(Solleren.TSS.ViewModels.TutorialName.DungeonUnitEditBalloon);
                balloonPosition = Solleren.TSS.ViewModels.TutorialViewModel.DefaultBalloonPosision(z);
            }
        }

        DungeonEntryTutorialChanged(tutorial, tutorialPosition);
        DungeonEntryTutorialChanged(balloonTutorial, balloonPosition);
    }

    /// <summary>
    /// Formats the hunt time after skill effects, given in seconds. The completion times elsewhere
    /// use the same value.
    /// </summary>
    private string GetHuntTimeString(Solleren.TSS.RPC.HuntDetail huntDetail)
    {
        return Constants.GetTimeSpanString(TimeSpan.FromSeconds(huntDetail.SkillAffectedHuntTime));
    }

    /// <summary>
    /// In route mode the area prefix is left out, so each route position shows only the coordinates
    /// filled into the area format.
    /// </summary>
    public string GetAreaText(int x, int y)
    {
        Terms term = TermDefinition.Instance;
        string areaText = string.Empty;
        if(!this.isRouteMode)
        {
            areaText = term.Area;
        }
        areaText += string.Format(term.AreaFormat, x, y);
        return areaText;
    }
}
