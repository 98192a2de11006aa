/*
 * Runs the unit selection panel shown before a search starts in an area dungeon. Awake creates the
 * panel once and leaves it hidden. PrePareToOpen activates it while still invisible and fills it
 * with the dungeon model, area info, per-lap cost and move time, route positions and floor name.
 * OnOpened then makes it visible and reloads it, and OnClosing deactivates it. A sortie tap
 * validates the unit and builds a confirmation message; the search starts only when the player
 * confirms.
 */
using System;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

public class AreaDungeonStartToSearchView : AreaDungeonView
{
    [SerializeField]
    Prefab unitSelectionViewPrefab;

    DungeonUnitSelectionView unitSelectionView;

    void Awake ()
    {
        if (unitSelectionView == null) {
            // The null check keeps a single panel instance for the lifetime of this view.
            unitSelectionView = EZGUIOverlayCamera.InstantiateGetComponent<DungeonUnitSelectionView> (unitSelectionViewPrefab.gameObject, true);
            Utility.SetVisibleRecursively (unitSelectionView.gameObject, false);
        }
    }

    void OnDestroy ()
    {
        // The panel is destroyed explicitly here because it was created separately from this view.
        GameObject.Destroy (unitSelectionView.gameObject);
        unitSelectionView = null;
    }

    public override void PrePareToOpen ()
    {
        Utility.SetActiveSelf (unitSelectionView.gameObject, true);
        // The panel is activated but kept invisible until OnOpened, so it can be filled without
        // showing a partial state.
        Utility.SetVisibleRecursively (unitSelectionView.gameObject, false);
        var isRouteMode = infoInterface.IsRouteMode ();
        var list = infoInterface.GetRoutePositionList ();
        int routeCostPerLap = infoInterface.GetSkillAffectedHuntTime ();
        // Cost and move time both start from the same skill-affected hunt time value.
        int routeMoveTimePerLap = infoInterface.GetSkillAffectedHuntTime ();

        if (isRouteMode) {
            // Route mode with more than one position scales both values by the position count,
            // e.g. 30 per lap with 4 positions gives 120; a single-position route keeps 30.
            if (list.Count > 1) {
                routeCostPerLap *= list.Count;
                routeMoveTimePerLap *= list.Count;
            }
        }

        unitSelectionView.InitializeForAreaDungeon (infoInterface.GetDungeonModel (),
            OnTouchClose,
            OnTouchSortie);
        
        unitSelectionView.RefreshViewForAreaDungeon (infoInterface.GetAreaDungeonInfo (),routeCostPerLap,routeMoveTimePerLap, list, isRouteMode, infoInterface.GetFloorName ());
    }

    protected override void OnOpened ()
    {
        CustomDebug.Log ("OnOpened", "#00ff00");
        Utility.SetVisibleRecursively (unitSelectionView.gameObject, true);
        unitSelectionView.Reload ();
    }

    protected override void OnClosing ()
    {
        CustomDebug.Log ("OnClosing", "#00ff00");
        Utility.SetActiveSelf (unitSelectionView.gameObject, false);
    }

    void OnTouchClose (ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            actionInterface.CloseStartToSearchView ();
        }
    }

    void OnTouchSortie (ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            var dungeonModel = infoInterface.GetDungeonModel ();
            var unit = dungeonModel.CurrentUnit;
            var currentDungeon = infoInterface.GetAreaDungeonInfo ();
            // If the unit status check fails, the sortie is abandoned here with no further dialog
            // from this method.
            var result = unitSelectionView.CheckUnitStatusOfAreaDungeon(unit, dungeonModel.Card);

            if (!result) {
                return;
            }
            if (unit != null) {
                // This counts attack-role slots that actually hold a card id; zero blocks the
                // sortie with an OK dialog.
                var attackNum = unit.GetCardIds (CardCharacter.Role.ATTACK).Count (e => e.HasValue);
                if (attackNum <= 0) {
                    GameModel.Current.Dialog.ShowOkDialog (TermDefinition.Instance.DeckCharacterZero);
                    return;
                }
            }

            var addAlertString = string.Empty;
            // With collabo bonus enabled, a line with the label and the unit's percent bonus is
            // appended.
            if (unit != null && currentDungeon.IsCollaboBonusEnabled) {
                var collaboBonusString = TermDefinition.Instance.GetCollaboPointLabel.Trim () + string.Format (TermDefinition.Instance.PercentUp, currentDungeon.GetCollaboBunusPercent (unit)).Trim ();
                addAlertString += "\n" + collaboBonusString;
            }

            if (unit != null) {
                // Two attack cards, for example, pass the zero check above but still add the red
                // under-three warning.
                if (unit.GetCardIds (CardCharacter.Role.ATTACK).Count (e => e.HasValue) < 3) {
                    addAlertString += "\n\n[#FF3C3C]" + TermDefinition.Instance.DeckCharacterUnderThree;
                }
            }

            // The default start message is used only when neither extra line applies, e.g. when
            // there is no unit.
            if (string.IsNullOrEmpty (addAlertString)) {
                addAlertString = TermDefinition.Instance.StartSearchMessage;
            }

            // StartToSearch runs only from the confirm callback.
            GameModel.Current.ShowConfirmDialog (addAlertString, () => {
                actionInterface.StartToSearch ();
            });
        }
    }
}
