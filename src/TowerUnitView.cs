/*
 * Shows the player's unit and the floor's NPC cards before a tower battle. Initialize stores the
 * tower, floor and models, adds a button for the skill black list when the floor has one, and
 * builds the warning text. Start wires the back, close and challenge buttons. Back and close
 * destroy the view unless a confirmation is open, and challenge asks for confirmation before
 * destroying the view and reporting the floor id. The view also destroys itself on any frame in
 * which the web view is opening.
 */
using UnityEngine;
using EZGUI;
using System.Linq;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class TowerUnitView : EventDrivenBehavior {

    [SerializeField]
    CommonPanelBackground background;

    [SerializeField]
    private SimpleSprite element;

    [SerializeField]
    private SortieSimpleUnitView unitView;

    [SerializeField]
    private SortieSimpleUnitView npcView;

    [SerializeField]
    private SpriteText sortieText;

    [SerializeField]
    private UIButton backButton;

    [SerializeField]
    private UIButton challengeButton;

    [SerializeField]
    private UIButton closeButton;

    [SerializeField]
    private SpriteText warningMessage;

    [SerializeField]
    private UIButton showSkillBlackListButton;

    [SerializeField]
    private UIBistateInteractivePanel skillBlackListDialog;

    /// <summary>
    /// Horizontal distance by which the back and challenge buttons are moved apart when a skill
    /// black list exists.
    /// </summary>
    private float threeButtonOffsetX = 32f;

    private TowerModel towerModel;

    private CardModelBase cardModel;

    private ITowerViewEvent viewEvent;

    private TowerMaster towerMaster;

    private TowerFloorMaster floorMaster;

    private int floorId;

    /// <summary>
    /// True while the challenge confirmation is shown; the back handler ignores taps during that
    /// time.
    /// </summary>
    public bool IsConfirmDialogOpen { get; private set; }

    void Start() {
        backButton.SetInputDelegate(OnBackButton);
        backButton.Text = TermDefinition.Instance.Back;
        challengeButton.SetInputDelegate(OnChallengeButton);
        challengeButton.Text = TermDefinition.Instance.TowerBattleStart;
        closeButton.SetInputDelegate(OnBackButton);
    }

    public void Initialize(ITowerViewEvent viewEvent, TowerModel model, TowerMaster tower, TowerFloorMaster floor) {
        towerMaster = tower;
        floorMaster = floor;
        floorId = floor.FloorId;
        this.viewEvent = viewEvent;
        towerModel = model;
        towerModel.IsTowerUnitView = false;
        cardModel = GameModel.Current.Models.TowerCard;
        var npcCards = floor.NpcCards;
        var skillBlackList = floor.TowerSkillBlackList;
        // A null or empty black list counts as none: its button stays hidden and the other buttons
        // keep their positions.
        var hasBlackList = skillBlackList != null && skillBlackList.Count > 0;
        if (hasBlackList) {
            showSkillBlackListButton.SetInputDelegate(ptr => {
                if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
                    var title = string.Format(TermDefinition.Instance.TowerUnitSkillBlackList, floor.FloorName);
                    skillBlackListDialog.GetComponent<TowerSkillBlackListDialogWindow>().Show(skillBlackList, title, CloseSkillBlackListDialog);
                    skillBlackListDialog.Reveal();
                }
            });
            backButton.gameObject.transform.localPosition -= new Vector3(threeButtonOffsetX, 0, 0);
            challengeButton.gameObject.transform.localPosition += new Vector3(threeButtonOffsetX, 0, 0);
        }
        showSkillBlackListButton.gameObject.SetActive(hasBlackList);
        warningMessage.Text = !hasBlackList ? string.Empty : TermDefinition.Instance.TowerUnitSkillBlackListMessage;
        // The troop message is appended on a new line when the floor has a user troop. With no
        // black list, the text then starts with that newline.
        warningMessage.Text = floor.UserTroop == null ? warningMessage.Text : warningMessage.Text + "\n" + TermDefinition.Instance.TowerTroopDialogMessage;

        var role = CardCharacter.Role.ATTACK;

        // First throws on an empty unit collection. The null check returns only when the first
        // unit itself is null, and then neither unit view is initialised.
        var unit = cardModel.Units.First();
        if (unit == null)
            return;

        unitView.Initialize(role, unit, floor.UserTroop);
        npcView.Initialize(role, npcCards);
    }

    private void CloseSkillBlackListDialog() {
        skillBlackListDialog.Hide();
    }

    public void UpdateViews() {
        unitView.CreateSortieSimpleUnit();

        if (towerModel.IsTowerUnitView) {
            towerModel.IsTowerUnitView = false;
        }
    }

    private void OnBackButton(ref POINTER_INFO ptr) {
        if (IsConfirmDialogOpen)
            return;
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            Close();
        }
    }

    private void OnChallengeButton(ref POINTER_INFO ptr) {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && GameModel.Current.Dialog.IsIdle) {
            // Only the unit with VillageId 0 is checked. It counts as ready when any of its front,
            // middle or back card ids is set.
            var unit = cardModel.Units.GetByVillageId(0).Find(x => x.VillageId == 0);
            var hasUnit = unit.FrontCardId != null || unit.MiddleCardId != null || unit.BackCardId != null;
            if (hasUnit) {
                IsConfirmDialogOpen = true;
                GameModel.Current.ShowDialog(
                    TermDefinition.Instance.TowerBattleConfirmationDialogMessage,
                    new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, _ => {
                        // Destroy is deferred to the end of the frame, so the lines after Close
                        // still run on this object.
                        CloseDialog();
                        Close();
                        viewEvent.OnChallengeFloor(floorId);
                        IsConfirmDialogOpen = false;
                    }),
                    new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, _ => {
                        CloseDialog();
                        IsConfirmDialogOpen = false;
                    })
                );
            } else {
                GameModel.Current.ShowOkDialog(TermDefinition.Instance.TowerUnitIsNull);
            }
        }
    }

    void CloseDialog() {
        GameModel.Current.CloseDialog();
    }

    void Close() {
        Destroy(this.gameObject);
    }

    void Update() {
        if(viewEvent.IsWebViewOpening()) {
            Close();
        }
    }
}
