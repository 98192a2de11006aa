/*
 * Backs the sortie panel on the war map. It loads troop status for the current village and tile
 * from the war or strife API, then builds button states, warning text and dispatch data from that
 * status. Card and unit data are read from GameModel.Current.War on every access. Castle-fall
 * state is read from the Strife or War model, chosen by War.IsStrife. Both buttons stay disabled
 * while CurrentUnitTroopStatus is null.
 */
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.Map;
using Solleren.TSS.Models.Tasks;
using EZGUI;
using Solleren.TSS.RPC;
using System;

namespace Solleren.TSS.Models
{
public class WarMapSortieModel : SortieModel
{
    /// <summary>
    /// Looked up again on every access, so it follows whatever card model War holds at that moment.
    /// </summary>
    private WarCardModel cardModel
    {
        get
        {
            return GameModel.Current.War.Card;
        }
    }

    public WarMapSortieModel()
    {
    }

    public override void LoadStatus(int currentVillageId)
    {
        // The indicator is ended in the completion handler whether or not the request failed.
        GameModel.Current.IndicatorController.BeginIndicator();
        if(GameModel.Current.War.IsStrife) 
        {
            GameModel.Current.StartTask(
                GameModel.Current.Api.GetStrifeUnitTroopStatusAsync(currentVillageId, CurrentTileX, CurrentTileY)
                .OnComplete((t) =>
                {
                    GameModel.Current.IndicatorController.EndIndicator();
                    if (t.Error == null)
                    {
                        // The fields are assigned before OnStatusLoad and OnStatusChange run, so
                        // those handlers see the new response. On error, the previous values are
                        // kept and no handler runs.
                        this.loadedStatuses = t.Result.UnitTroopStatus;
                        this.enemyCombatpower = t.Result.EnemyCombatPower;
                        OnStatusLoad(CurrentUnitTroopStatus, CurrentTileX, CurrentTileY);
                        OnStatusChange();
                    }
                })
            );
        } 
        else 
        {
            GameModel.Current.StartTask(
                GameModel.Current.Api.GetWarUnitTroopStatusAsync(currentVillageId, CurrentTileX, CurrentTileY)
                .OnComplete((t) =>
                {
                    GameModel.Current.IndicatorController.EndIndicator();
                    if (t.Error == null)
                    {
                        this.loadedStatuses = t.Result.UnitTroopStatus;
                        this.enemyCombatpower = t.Result.EnemyCombatPower;
                        OnStatusLoad(CurrentUnitTroopStatus, CurrentTileX, CurrentTileY);
                        OnStatusChange();
                    }
                })
            );
        }
    }
    
    public override string GetDispatchWarningText(MapModelBase mapModel, MapTileData mapTileData) 
    {
        // Warnings are added in order: first the alliance-member message, then a line about
        // support skills. A non-empty result is prefixed with the same tag that
        // GetDispatchFlagText uses for its castle-fall text.
        string text = string.Empty;

        if (this.CurrentUnitTroopStatus != null)
        {
            if (!string.IsNullOrEmpty(this.CurrentUnitTroopStatus.TroopAllianceMemberMessage))
            {
                text += this.CurrentUnitTroopStatus.TroopAllianceMemberMessage;
            }
        }

        // This check runs even when no troop status is loaded, and it is skipped when CurrentUnit
        // is null.
        if (this.CurrentUnit != null && !this.CurrentUnit.IsAllSupportCardsHaveSupportSkill(cardModel))
        {
            text += TermDefinition.Instance.AnyCardHasNotSupportSkill + "\n";
        }

        if (!string.IsNullOrEmpty(text))
        {
            text = "[#FF3C3C]" + text;
        }


        return text;
    }

    public override void UpdateButtonsAndText(int currentVillageId, SpriteText sortieText, UIButton sortieButton, UIButton reinforcementButton) 
    {
        sortieText.Text = string.Empty;

        // Both actions start out disabled and are enabled only from a loaded troop status.
        bool canDispatch = false;
        bool canReinforcement = false;
        if (this.CurrentUnitTroopStatus != null)
        {
            // A flag value of 0 allows the action. Any other value disables it.
            canDispatch = (CurrentUnitTroopStatus.CanDispatchFlg == 0);

            canReinforcement = (CurrentUnitTroopStatus.CanReinforceFlg == 0);

            // 空部隊だと、出発と増援不可にする。
            if (CurrentUnit == null || 
                CurrentUnit.IsEmpty(CardCharacter.Role.ATTACK))
            {
                // With no unit, or a unit whose attack role is empty, both actions are disabled
                // and the text stays empty.
                canDispatch = false;
                canReinforcement = false;
            }
            else
            {
                // 出発、増援不可状態なら同様
                if (CurrentUnit.MoveType != 0) 
                {
                    // A unit whose MoveType is not 0 cannot depart or reinforce.
                    canDispatch = false;
                    canReinforcement = false;
                }

                // 自分から派遣する場合、出発不可。 (暫定)
                if (currentVillageId == this.TgtVillageId)
                {
                    // Dispatching to the unit's own village blocks only departure. Reinforcement
                    // keeps its flag-based value.
                    canDispatch = false;
                }
                // The status text is filled in only when a usable unit exists.
                sortieText.Text = GetDispatchFlagText(CurrentUnitTroopStatus.CanDispatchFlg);
            }

        }

        sortieButton.controlIsEnabled = canDispatch;
        reinforcementButton.controlIsEnabled = canReinforcement;
    }

    public override string GetDispatchFlagText(int dispatchFlag)
    {
        switch (dispatchFlag)
        {
            // Flags 9 and 10 show the castle-fall text with the remaining time. Every other flag
            // falls back to the base text.
            case 9:
            case 10: return "[#FF3C3C]" + GetDispatchTextInCastleFall();
            default: return base.GetDispatchFlagText(dispatchFlag);
        }
    }

    private string GetDispatchTextInCastleFall()
    {
        GameModel gameModel = GameModel.Current;
        // The same mode switch is repeated in the next two methods, so all three read the same
        // model.
        IWarModel iWarModel = gameModel.War.IsStrife ? gameModel.Strife as IWarModel : gameModel.War as IWarModel;
        // The remaining time is formatted and inserted into the WarDispatchImpossibleOwnSideFall
        // term.
        string timeSpanString = Solleren.TSS.Constant.Constants.GetTimeSpanString(iWarModel.RemainingCastleFallTime, true);
        return String.Format(TermDefinition.Instance.WarDispatchImpossibleOwnSideFall, timeSpanString);
    }

    public override bool CastleHasFallen()
    {
        GameModel gameModel = GameModel.Current;
        IWarModel iWarModel = gameModel.War.IsStrife ? gameModel.Strife as IWarModel : gameModel.War as IWarModel;
        return iWarModel.CastleHasFallen;
    }

    public override System.TimeSpan GetRemainingCastleFallTime() 
    {
        GameModel gameModel = GameModel.Current;
        IWarModel iWarModel = gameModel.War.IsStrife ? gameModel.Strife as IWarModel : gameModel.War as IWarModel;
        return iWarModel.RemainingCastleFallTime;
    }
    
    public override List<string> GetDispatchDataLabels() {
        List<string> texts = new List<string>();
        texts.Add(TermDefinition.Instance.ArrivalDispatchTime + ":");
        texts.Add(TermDefinition.Instance.UnitTotalCombatpower + ":");
        texts.Add(TermDefinition.Instance.EnemyUnitTotalCombatpower + ":");

        return texts;
    }

    public override List<string> GetDispatchDataValueTexts(UnitTroopStatus data, int totalCombatPower) {
        List<string> texts = new List<string>();

        texts.Add(totalCombatPower.ToString());
        // A null enemy combat power shows the unknown-evaluation term. Otherwise the evaluation
        // colour prefix is followed by the number.
        texts.Add(this.enemyCombatpower == null ? TermDefinition.Instance.EvaluationUnknown : this.GetCombatEvaluationColor(data) + enemyCombatpower.ToString());

        return texts;
    }

    public override Unit CurrentUnit 
    {
        get 
        {
            // Picks the unit of the current village at index CurrentTabNo. For example, with 2
            // units and tab 2 the result is null.
            List<Unit> units = cardModel.Units.GetByVillageId(GameModel.Current.War.MapModel.Village.CurrentVillageId);

            Unit unit = null;

            if ( units.Count > CurrentTabNo) 
            {
                unit = units[CurrentTabNo];
            }

            return unit;
        }
    }
}
}
