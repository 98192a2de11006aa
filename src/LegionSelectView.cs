/*
 * Shows four legion choices plus a random option and routes the player's pick into the
 * registration flow. SetData fills the four slots and must run before any tap, because the tap
 * handlers wired in Start read the legion fields at tap time. A concrete legion goes through a
 * yes/no dialog that stores it on RegistrationModel and calls MoveForward. The random pick sets a
 * random direction and goes straight to the shared registration confirm dialog. In pre-open
 * limited mode the intro conversation is hidden and the random pick first passes through an
 * agreement dialog.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

public class LegionSelectView : MonoBehaviour
{
    /// <summary>
    /// Joined to a legion Id with an underscore to name the asset bundle; for legion Id 3 the
    /// bundle is "faceshot_3".
    /// </summary>
    private const string AssetBundlePrefix = "faceshot";
    /// <summary>
    /// Asset-name counterpart of the bundle prefix; for legion Id 3 the asset loaded from the
    /// bundle is "FaceShot_3".
    /// </summary>
    private const string AssetNamePrefix = "FaceShot";

    [SerializeField]
    private SpriteText noticeMessage;
    [SerializeField]
    private UIButton backButton;

    [SerializeField]
    private UIButton buttonLegionA;
    [SerializeField]
    private UIButton buttonLegionB;
    [SerializeField]
    private UIButton buttonLegionC;
    [SerializeField]
    private UIButton buttonLegionD;
    [SerializeField]
    private UIButton buttonFaceShotA;
    [SerializeField]
    private UIButton buttonFaceShotB;
    [SerializeField]
    private UIButton buttonFaceShotC;
    [SerializeField]
    private UIButton buttonFaceShotD;
    /// <summary>
    /// Overlays that SetData shows on a slot only when that slot's legion is not selectable.
    /// </summary>
    [SerializeField]
    private SimpleSprite fullMemberSpriteA;
    [SerializeField]
    private SimpleSprite fullMemberSpriteB;
    [SerializeField]
    private SimpleSprite fullMemberSpriteC;
    [SerializeField]
    private SimpleSprite fullMemberSpriteD;
    [SerializeField]
    private SpriteText fullMemberTextA;
    [SerializeField]
    private SpriteText fullMemberTextB;
    [SerializeField]
    private SpriteText fullMemberTextC;
    [SerializeField]
    private SpriteText fullMemberTextD;
    [SerializeField]
    private AssetBundleSprite faceShotA;
    [SerializeField]
    private AssetBundleSprite faceShotB;
    [SerializeField]
    private AssetBundleSprite faceShotC;
    [SerializeField]
    private AssetBundleSprite faceShotD;

    /// <summary>
    /// Random-pick button; OnRandom handles its tap and passes a null legion onward.
    /// </summary>
    [SerializeField]
    private UIButton selButtonRandom;

    [SerializeField]
    private ConversationView conversationView;

    [SerializeField]
    private UIPanelManager panelManager;

    [SerializeField]
    private GoddessSpeechView goddessSpeechView;

    /*** ADD_PRE_OPEN_LIMITED_MODE: Change Start ***/
    [SerializeField]
    private GameObject preOpenModalObj;
    [SerializeField]
    private SpriteText preOpenMessage;
    /// <summary>
    /// Agreement dialog for the random pick in pre-open limited mode; it calls back into
    /// CallConfirmDialog only when its register button is tapped, and closing it drops the pick.
    /// </summary>
    [SerializeField]
    private PreOpenRegistrationConfirmDialogView preOpenConfirmDialogView;
    /*** ADD_PRE_OPEN_LIMITED_MODE: Change End ***/

    private Legion legionA;
    private Legion legionB;
    private Legion legionC;
    private Legion legionD;

    /// <summary>
    /// Rebuilt on each RegistrationModel assignment; it shows the shared registration confirm
    /// dialog for the random pick.
    /// </summary>
    private UserRegistrationBaseView registrationView;
    private UserRegistrationModel registrationModel;

    public Action MoveForward { get; set; }

    public Action MoveBack { get; set; }

    public Func<Solleren.IteratorTasks.Task> CreateRegisterTask { get; set; }

    public UserRegistrationModel RegistrationModel
    {
        get { return registrationModel; }
        // Each assignment creates a new UserRegistrationBaseView bound to the new model and the
        // serialized panel manager and speech view. The model must be set before OnEnable and
        // before any random pick, because both read it.
        set
        {
            registrationModel = value;
            registrationView  = new UserRegistrationBaseView(registrationModel, panelManager, goddessSpeechView);
        }
    }

    /// <summary>
    /// Runs on every activation. Outside pre-open limited mode it re-shows the modal intro
    /// conversation and formats the random-pick reward into the prompt, so RegistrationModel must
    /// already be set.
    /// </summary>
    void OnEnable()
    {
        GameWorld world = GameModel.Current.World;
        /*** ADD_PRE_OPEN_LIMITED_MODE: Change Start ***/
        if( conversationView != null ) {
            // A null flag counts as not being in limited mode.
            if (world.IsPreOpenLimitedMode ?? false ) {
                Utility.SetActiveRecursively(conversationView.gameObject, false);
            } else {
                // The handler is removed before it is added, so repeated activations do not stack
                // subscriptions.
                conversationView.Completed -= OnCompleted;
                conversationView.Completed += OnCompleted;
                conversationView.WindowSize = new Vector2(452f, 66f);

                Utility.SetActiveRecursively(conversationView.gameObject, true);
                conversationView.Modal = true;
                conversationView.SetMessage(string.Format(TermDefinition.Instance.PleaseSelectYourStartingLegion, RegistrationModel.rewardForRandom));
            }
        }
        /*** ADD_PRE_OPEN_LIMITED_MODE: Change End ***/
    }

    /// <summary>
    /// Hides the conversation once its message completes, then unsubscribes so the handler runs
    /// once per activation.
    /// </summary>
    private void OnCompleted()
    {
        if( conversationView != null ) {
            Utility.SetActiveRecursively(conversationView.gameObject, false);
        }
        conversationView.Completed -= OnCompleted;
    }

    /// <summary>
    /// Expects at least four entries in display order: indexes 0 to 3 fill slots A to D, and any
    /// extra entries are ignored. A shorter list throws ArgumentOutOfRangeException partway through
    /// the field assignments, before any button text changes.
    /// </summary>
    public void SetData(List<Legion> legionInfo)
    {
        legionA = legionInfo[0];
        legionB = legionInfo[1];
        legionC = legionInfo[2];
        legionD = legionInfo[3];

        buttonLegionA.Text = legionA.WholeName;
        buttonLegionB.Text = legionB.WholeName;
        buttonLegionC.Text = legionC.WholeName;
        buttonLegionD.Text = legionD.WholeName;

        // The full-member overlay shows exactly when a legion cannot be selected. Tapping that
        // slot still opens the dialog, but the dialog is set up with !isFullMember passed to
        // EnableButton.
        Utility.SetActiveRecursively(fullMemberSpriteA.gameObject, !legionA.IsSelectable);
        Utility.SetActiveRecursively(fullMemberSpriteB.gameObject, !legionB.IsSelectable);
        Utility.SetActiveRecursively(fullMemberSpriteC.gameObject, !legionC.IsSelectable);
        Utility.SetActiveRecursively(fullMemberSpriteD.gameObject, !legionD.IsSelectable);

        fullMemberTextA.Text = TermDefinition.Instance.FullMember;
        fullMemberTextB.Text = TermDefinition.Instance.FullMember;
        fullMemberTextC.Text = TermDefinition.Instance.FullMember;
        fullMemberTextD.Text = TermDefinition.Instance.FullMember;

        faceShotA.LoadImage(AssetBundlePrefix + "_" + legionA.Id, AssetNamePrefix + "_" + legionA.Id, null);
        faceShotB.LoadImage(AssetBundlePrefix + "_" + legionB.Id, AssetNamePrefix + "_" + legionB.Id, null);
        faceShotC.LoadImage(AssetBundlePrefix + "_" + legionC.Id, AssetNamePrefix + "_" + legionC.Id, null);
        faceShotD.LoadImage(AssetBundlePrefix + "_" + legionD.Id, AssetNamePrefix + "_" + legionD.Id, null);
    }


    /// <summary>
    /// Sets labels and wires input. The legion lambdas read legionA to legionD when tapped, not
    /// when wired, so a later SetData call is still used.
    /// </summary>
    void Start()
    {
        noticeMessage.Text = Constants.RedFontColorTag + TermDefinition.Instance.UnselectableForFullMessage;
        backButton.Text    = TermDefinition.Instance.Back;

        selButtonRandom.Text = TermDefinition.Instance.PreOpenRandomRegistrationButonLabel;

        selButtonRandom.SetInputDelegate(this.OnRandom);
        buttonLegionA.SetInputDelegate((ref POINTER_INFO ptr) => { if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) CallConfirmDialog(legionA); });
        buttonLegionB.SetInputDelegate((ref POINTER_INFO ptr) => { if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) CallConfirmDialog(legionB); });
        buttonLegionC.SetInputDelegate((ref POINTER_INFO ptr) => { if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) CallConfirmDialog(legionC); });
        buttonLegionD.SetInputDelegate((ref POINTER_INFO ptr) => { if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) CallConfirmDialog(legionD); });
        backButton.SetInputDelegate(this.OnBack);
    }

    /// <summary>
    /// Tap handler for the random button; throughout CallConfirmDialog a null legion stands for the
    /// random pick.
    /// </summary>
    private void OnRandom(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameWorld world = GameModel.Current.World;
            /*** ADD_PRE_OPEN_LIMITED_MODE: Change Start ***/
            if (world.IsPreOpenLimitedMode ?? false ) {
                preOpenConfirmDialogView.Open( () => { 
                    CallConfirmDialog( null );
                }, RegistrationModel );
            } else {
                CallConfirmDialog( null );
            }
            /*** ADD_PRE_OPEN_LIMITED_MODE: Change End ***/
        }
    }

    private void CallConfirmDialog(Legion selectedLegion)
    {
        string message = string.Empty;
        // A random pick is never treated as full. For a concrete legion, IsSelectable false makes
        // it full, which switches the accept label to the full-member term and passes false to
        // EnableButton in the dialog setup delegate.
        bool isFullMember = IsRandomRegion(selectedLegion) ? false : !selectedLegion.IsSelectable;
        if (isFullMember)
        {
            message = TermDefinition.Instance.FullMember;
        }
        else
        {
            message = TermDefinition.Instance.Accept;
        }

        /*** MODIFY_CLEAN_UP_DISPLAY_TERM_WAIT_RANDOM_SELECT: Change Start ***/
        if (IsRandomRegion(selectedLegion))
        {
            // The random pick skips the legion dialog: it records the random direction Id and its
            // display name on the model, then opens the registration confirm dialog with no
            // completion callback.
            RegistrationModel.directionID = UserRegistrationModel.DirectionID.Random;
            RegistrationModel.directionName = TermDefinition.Instance.RandomDirection;

            registrationView.CallConfirmDialog(CreateRegisterTask, null);
        }
        else
        {
            // Accept stores the legion on the model before calling MoveForward, so the next screen
            // can read it, then closes the dialog. Decline only closes it.
            GameModel.Current.ShowDialog(GetConfirmDetailText(selectedLegion),
                                         new CommonDialogWindow.ButtonStruct(message,
                                                                             delegate(string f)
                                                                             {
                                                                                 RegistrationModel.selectedLegion = selectedLegion;
                                                                                 MoveForward();
                                                                                 GameModel.Current.CloseDialog();
                                                                             }),
                                         new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline,
                                                                             delegate(string f)
                                                                             { GameModel.Current.CloseDialog(); }),
                                         CommonDialogWindow.DialogSize.Wide,
                                         delegate(CommonDialogWindow dialog) { dialog.EnableButton(!isFullMember); });
        }
        /*** MODIFY_CLEAN_UP_DISPLAY_TERM_WAIT_RANDOM_SELECT: Change End ***/
    }

    /// <summary>
    /// Whether the selection is the random one
    /// </summary>
    /// <param name="selectedLegion"></param>
    /// <returns>return true if selected legion instance refers no legion.</returns>
    private bool IsRandomRegion(Legion selectedLegion)
    {
        return selectedLegion == null;
    }

    /// <summary>
    /// Returns the fixed random-confirm text for null. Otherwise it formats the legion's
    /// Description and LocationDescription into the confirm template as arguments 0 and 1.
    /// </summary>
    private string GetConfirmDetailText(Legion selectedLegion)
    {
        if (selectedLegion == null)
        {
            return TermDefinition.Instance.ConfirmLegionSelectionMessageRandom;
        }

        return string.Format(TermDefinition.Instance.ConfirmLegionSelectionMessage, selectedLegion.Description,
                             selectedLegion.LocationDescription);
    }

    /// <summary>
    /// Only taps trigger MoveBack, and a tap does nothing when no handler is set.
    /// </summary>
    private void OnBack(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && MoveBack != null)
        {
            MoveBack();
        }
    }
}
