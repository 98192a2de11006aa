/*
 * Lets the player pick a starting direction from eight map locations plus a random one, then hands
 * the choice to the shared registration confirm dialog. Initialize asks GetVacancyOfDirection
 * which direction Ids are enabled for the selected legion and caches the list. OnEnable then
 * enables or shades each LocationView and highlights the direction already stored on
 * RegistrationModel. Taps arrive through OnLocationButtonTap, which uses isSelectingLocation to
 * ignore further taps until a dialog path clears it. Worlds that use legions hide the random
 * option, swap backgrounds and skip the description dialog.
 */
using System;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using EZGUI;
using UnityEngine;
using Solleren.TSS.RPC;

public class LocationSelectView : MonoBehaviour
{
    [SerializeField]
    private UIButton backButton;

    [SerializeField]
    private LocationView locationRandom;
    [SerializeField]
    private LocationView locationInnerNorthEast;
    [SerializeField]
    private LocationView locationInnerNorthWest;
    [SerializeField]
    private LocationView locationInnerSouthEast;
    [SerializeField]
    private LocationView locationInnerSouthWest;
    [SerializeField]
    private LocationView locationOuterNorthEast;
    [SerializeField]
    private LocationView locationOuterNorthWest;
    [SerializeField]
    private LocationView locationOuterSouthEast;
    [SerializeField]
    private LocationView locationOuterSouthWest;

    [SerializeField]
    private ConversationView conversationView;

    [SerializeField]
    private SpriteText noticeMessage;
    [SerializeField]
    private SpriteText selectedLegionText;

    [SerializeField]
    private UIPanelManager panelManager;

    [SerializeField]
    private GoddessSpeechView goddessSpeechView;

    [SerializeField]
    private CommonSceneBackground background;
    [SerializeField]
    private CommonSceneBackground confirmBackground;

    /// <summary>
    /// Set by the first accepted tap and cleared on each dialog path (alert close, decline, or
    /// reaching CallConfirmDialog), so taps made while a dialog is pending are ignored.
    /// </summary>
    private bool isSelectingLocation;
    /// <summary>
    /// True only after a vacancy request returns without error; together with storedLegion it lets
    /// Initialize skip repeated requests.
    /// </summary>
    private bool hasInitialized;

    /// <summary>
    /// Direction Ids reported as enabled. OnEnable reads this list, so Initialize must have
    /// succeeded before the view is activated.
    /// </summary>
    private List<int> enableLocationIDs;

    private Legion storedLegion;

    /// <summary>
    /// All location views in a fixed order, used by the enable and highlight loops; Awake fills it.
    /// </summary>
    private List<LocationView> locations = new List<LocationView>();

    private UserRegistrationBaseView registrationView;
    private UserRegistrationModel _registrationModel;

    public Action MoveBack { get; set; }

    public Func<Solleren.IteratorTasks.Task> CreateRegisterTask { get; set; }

    public UserRegistrationModel RegistrationModel
    {
        get { return _registrationModel; }
        set
        {
            _registrationModel = value;
            // Each assignment builds a new registration view for the model. Set the model before
            // Initialize, which reads SelectedLegionText from it, and before any tap.
            registrationView = new UserRegistrationBaseView(_registrationModel, panelManager, goddessSpeechView);
        }
    }

    /// <summary>
    /// Gives each location its name, description and the shared tap handler. In worlds that use
    /// legions, the random location and the background are hidden, the confirm background is shown
    /// and the notice switches to the legion text; other worlds get the reverse.
    /// </summary>
    void Awake()
    {
        locationRandom.SetData(TermDefinition.Instance.RandomDirection,
                               TermDefinition.Instance.RandomDirectionDescription,
                               this.OnLocationButtonTap);
        locationInnerNorthEast.SetData(TermDefinition.Instance.InnerNorthEast,
                                       TermDefinition.Instance.InnerNorthEastDescription,
                                       this.OnLocationButtonTap);
        locationInnerNorthWest.SetData(TermDefinition.Instance.InnerNorthWest,
                                       TermDefinition.Instance.InnerNorthWestDescription,
                                       this.OnLocationButtonTap);

        locationInnerSouthEast.SetData(TermDefinition.Instance.InnerSouthEast,
                                       TermDefinition.Instance.InnerSouthEastDescription,
                                       this.OnLocationButtonTap);
        locationInnerSouthWest.SetData(TermDefinition.Instance.InnerSouthWest,
                                       TermDefinition.Instance.InnerSouthWestDescription,
                                       this.OnLocationButtonTap);

        locationOuterNorthEast.SetData(TermDefinition.Instance.OuterNorthEast,
                                       TermDefinition.Instance.OuterNorthEastDescription,
                                       this.OnLocationButtonTap);
        locationOuterNorthWest.SetData(TermDefinition.Instance.OuterNorthWest,
                                       TermDefinition.Instance.OuterNorthWestDescription,
                                       this.OnLocationButtonTap);

        locationOuterSouthEast.SetData(TermDefinition.Instance.OuterSouthEast,
                                       TermDefinition.Instance.OuterSouthEastDescription,
                                       this.OnLocationButtonTap);
        locationOuterSouthWest.SetData(TermDefinition.Instance.OuterSouthWest,
                                       TermDefinition.Instance.OuterSouthWestDescription,
                                       this.OnLocationButtonTap);

        locations = new List<LocationView>
                        {
                            locationRandom,
                            locationInnerNorthEast,
                            locationInnerNorthWest,
                            locationInnerSouthEast,
                            locationInnerSouthWest,
                            locationOuterNorthEast,
                            locationOuterNorthWest,
                            locationOuterSouthEast,
                            locationOuterSouthWest,
                        };

        locationRandom.gameObject.SetActive(!GameModel.Current.World.UsesLegion);
        if (background != null) {
            background.gameObject.SetActive(!GameModel.Current.World.UsesLegion);
        }
        if (confirmBackground != null) {
            confirmBackground.gameObject.SetActive(GameModel.Current.World.UsesLegion);
        }

        backButton.Text                    = TermDefinition.Instance.Back;
        locationRandom.Button.Text         = TermDefinition.Instance.RandomDirection;
        noticeMessage.Text                 = !GameModel.Current.World.UsesLegion
                                                 ? TermDefinition.Instance.LocationSelectNoticeMessage
                                                 : TermDefinition.Instance.LocationSelectNoticeMessageForLegion;
        backButton.SetInputDelegate(this.OnBack);
    }

    /// <summary>
    /// Compares legion Ids as nullable ints, so two null legions also count as the same. For
    /// example, after a successful call with legion Id 2, another call with Id 2 only runs
    /// onComplete, while a call with Id 5 sends a new request.
    /// </summary>
    public void Initialize(Legion selectedLegion, Action onComplete)
    {
        int? storedLegionId = storedLegion != null ? storedLegion.Id : (int?)null;
        int? selectedLegionId = selectedLegion != null ? selectedLegion.Id : (int?)null;

        if (hasInitialized && storedLegionId == selectedLegionId)
        {
            if (onComplete != null)
            {
                onComplete();
            }

            return;
        }

        // Cleared until the answer comes back without error, so after a failed request the next
        // call with the same legion asks again instead of reusing the old or null list.
        hasInitialized = false;

        // Stored before the request returns, so the next call compares against this legion even if
        // the request fails; the cleared hasInitialized then forces a new request.
        storedLegion = selectedLegion;

        if( selectedLegionText != null ) {
            // The legion line is shown only in worlds that use legions, and its text comes from
            // RegistrationModel rather than the selectedLegion argument.
            selectedLegionText.Text = "[#24162A]" + string.Format(TermDefinition.Instance.SelectedLegion, RegistrationModel.SelectedLegionText );
            Utility.SetActiveRecursively(selectedLegionText.gameObject, GameModel.Current.World.UsesLegion );
        }

        // The indicator ends in the completion callback whether or not there is an error, but the
        // list is cached and onComplete runs only when the request has no error.
        GameModel.Current.IndicatorController.BeginIndicator();
        GameModel.Current.GetVacancyOfDirection(selectedLegionId).OnComplete(t =>
        {
            GameModel.Current.IndicatorController.EndIndicator();

            if (t.Error == null)
            {
                hasInitialized = true;
                enableLocationIDs = t.Result.EnabledDirectionIds;

                if (onComplete != null)
                {
                    onComplete();
                }
            }
        });
    }

    /// <summary>
    /// Logs a screen event on each activation and re-shows the modal prompt; removing the handler
    /// before adding it keeps repeated activations from stacking subscriptions.
    /// </summary>
    void OnEnable()
    {
        GameModel.Current.KpiDriver.LogEvent("LocationSelect");

        if (conversationView != null)
        {
            conversationView.Completed -= this.CompletedMessage;
            conversationView.Completed += this.CompletedMessage;
            conversationView.WindowSize = new Vector2(452f, 46f);

            Utility.SetActiveRecursively(conversationView.gameObject, true);
            conversationView.Modal = true;
            conversationView.SetMessage(TermDefinition.Instance.PleaseSelectYourStartingLocation);
        }

        // Enable state and highlight are refreshed from cached data on each activation, so a
        // direction chosen on an earlier visit shows as selected.
        this.EnablesLocations(enableLocationIDs);
        this.UpdateSelectedLocation();
    }

    /// <summary>
    /// A location is enabled only if its DirectionID, cast to int, is in the list; every other
    /// location, including the random one, is shaded.
    /// </summary>
    private void EnablesLocations(List<int> enableLocationIDs)
    {
        foreach (var location in locations)
        {
            bool enabled = enableLocationIDs.Contains((int) location.Id);
            location.SetEnabled(enabled);
        }
    }

    /// <summary>
    /// Disabled locations still receive taps, because LocationView forwards every tap, so they get
    /// an alert instead of a confirm.
    /// </summary>
    private void OnLocationButtonTap(LocationView locationView)
    {
        if (isSelectingLocation)
        {
            return;
        }

        isSelectingLocation = true;

        if (locationView.IsEnabled)
        {
            this.ConfirmToSetLocation(locationView);
        }
        else
        {
            this.AlertForDisabledLocation();
        }
    }

    /// <summary>
    /// Hides the conversation when it completes and unsubscribes, so the handler runs once per
    /// activation.
    /// </summary>
    private void CompletedMessage()
    {
        if (conversationView != null)
        {
            Utility.SetActiveRecursively(conversationView.gameObject, false);
        }
        conversationView.Completed -= this.CompletedMessage;
    }

    /// <summary>
    /// Uses the no-vacancy text in worlds without legions and the unselectable text in worlds with
    /// them; Close also clears the tap guard.
    /// </summary>
    private void AlertForDisabledLocation()
    {
        string message = !GameModel.Current.World.UsesLegion
                             ? TermDefinition.Instance.NoVacancyDirection
                             : TermDefinition.Instance.UnselectableDirection;

        GameModel.Current.ShowDialog(message,
                                     new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close,
                                                                         delegate(string t)
                                                                         {
                                                                             GameModel.Current.CloseDialog();
                                                                             isSelectingLocation = false;
                                                                         }),
                                     null);
    }

    /// <summary>
    /// Worlds that use legions go straight to the registration confirm. Other worlds first show the
    /// location description: Accept closes it and continues, while Decline clears the hover and the
    /// tap guard.
    /// </summary>
    private void ConfirmToSetLocation(LocationView locationView)
    {
        if (GameModel.Current.World.UsesLegion)
        {
            this.CallConfirmDialog(locationView);
            return;
        }

        GameModel.Current.ShowDialog(locationView.Description,
                                     new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept,
                                                                         delegate(string f)
                                                                         {
                                                                             GameModel.Current.CloseDialog();
            this.CallConfirmDialog(locationView);
                                                                         }),
                                     new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline,
                                                                         delegate(string f)
            {
                locationView.SetHover(false);
                isSelectingLocation = false;
                GameModel.Current.CloseDialog(); 
            }));
    }

    /// <summary>
    /// Clears the tap guard first, so the map accepts taps again while the registration dialog is
    /// open, then writes the location's name and Id to the model.
    /// </summary>
    private void CallConfirmDialog(LocationView locationView)
    {
        isSelectingLocation              = false;
        RegistrationModel.directionName = locationView.Name;
        RegistrationModel.directionID   = locationView.Id;

        var world = GameModel.Current.World;
        // A split union world not yet taken over to another split world gets the checkbox confirm
        // with the world and direction names, and the hover resets at once. Otherwise the hover
        // reset is passed as the confirm dialog's callback.
        if (world.IsSplitUnionWorld && !world.HasTakenOverToAnotherSplitWorld())
        {
            registrationView.CallCheckBoxConfirmDialog(CreateRegisterTask, world.WorldName, locationView.Name);
            locationView.SetHover(false);
        }
        else
        {
            registrationView.CallConfirmDialog(CreateRegisterTask,
                                               () => { locationView.SetHover(false); });
        }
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

    /// <summary>
    /// Plays the light animation on the location whose Id matches RegistrationModel.directionID,
    /// and stops the animation and clears the hover on all others.
    /// </summary>
    private void UpdateSelectedLocation()
    {
        foreach (var locationView in locations)
        {
            locationView.SetSelected(locationView.Id == RegistrationModel.directionID);
        }
    }
}
