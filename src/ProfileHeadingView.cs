/*
 * Header of a profile. It shows the player name, a piece icon coloured by whose profile it is, and
 * a grid of action buttons whose visibility depends on own profile, alliance and blacklist. Clicks
 * go to the event interface. The rename flow checks the input, asks for confirmation, starts the
 * busy indicator and sends the name. OnCompleteSaveUserName or OnErrorSaveUserName then closes the
 * dialog and ends the indicator. The blacklist is cached, so a refresh that passes null keeps the
 * last list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class ProfileHeadingView : MonoBehaviour
{

    [SerializeField]
    private UILabel playerNameLabel = null;

    [SerializeField]
    private UIGrid uiGridButtons = null;

    [SerializeField]
    private NGUIButton changeNameButton = null;

    [SerializeField]
    private NGUIButton addBlackListButton = null;

    [SerializeField]
    private NGUIButton deleteBlackListButton = null;

    [SerializeField]
    private NGUIButton manageBlackListButton = null;

    [SerializeField]
    private NGUIButton privateChatButton = null;

    [SerializeField]
    private NGUIButton showPossessionsButton = null;

    [SerializeField]
    private NGUIButton createMailButton = null;

    [SerializeField]
    private UISprite chessPieceIcon = null;
    
    private IProfileViewEvent eventInterface;
    private InputDialogPanelView inputDialog;
    private SimpleUser targetUser;
    /// <summary>
    /// The last blacklist received. It is null until a refresh passes one and is kept when later
    /// refreshes pass null.
    /// </summary>
    private List<SimpleUser> blackList;

    public void Initialize(IProfileViewEvent eventInterface, InputDialogPanelView inputDialog)
    {
        this.eventInterface = eventInterface;
        this.inputDialog = inputDialog;
        // Placeholder shown until the first RefreshView.
        this.playerNameLabel.text = "-";
        this.changeNameButton.SetOnClickDelegate(OnChangeNameButton);
        this.changeNameButton.Text = TermDefinition.Instance.ChangeName;
        this.showPossessionsButton.Text = TermDefinition.Instance.PossessedItem;
        this.showPossessionsButton.SetOnClickDelegate(this.OnShowPossessionItemButton);
        this.createMailButton.Text = TermDefinition.Instance.Mail;
        this.createMailButton.SetOnClickDelegate(OnCreateMailButton);
        this.privateChatButton.Text = TermDefinition.Instance.PrivateChat;
        this.privateChatButton.SetOnClickDelegate(this.OnPrivateChatButton);
        this.addBlackListButton.Text = TermDefinition.Instance.AddBlackList;
        this.addBlackListButton.SetOnClickDelegate(OnAddBlackListButton);
        this.deleteBlackListButton.Text = TermDefinition.Instance.DeleteBlackList;
        this.deleteBlackListButton.SetOnClickDelegate(OnDeleteBlackListButton);
        this.manageBlackListButton.Text = TermDefinition.Instance.ManageBlackList;
        this.manageBlackListButton.SetOnClickDelegate(OnManageBlackListButton);

    }

    public void RefreshView(GetUserProfileResponse profileData, GetBlackListResponse blackListData)
    {
        this.targetUser = profileData.User;
        this.playerNameLabel.text = this.targetUser.UserName;

        bool isMypage = (profileData.User.UserId == GameModel.Current.User.SimpleUser.UserId);
        bool isSameAllianceProfile = (profileData.Alliance.AllianceId == GameModel.Current.User.Alliance.AllianceId);

        // A null blackListData, as after a rename, keeps the cached list. If no list was ever
        // cached, the add and delete buttons keep their previous visibility.
        if (blackListData != null) blackList = blackListData.BlackList;
        if (this.blackList != null)
        {
            // Membership is checked against GameModel.Current.Profile.ProfileUserId, not
            // profileData.User.UserId.
            bool existUserInList = this.blackList.Any(x => x.UserId == GameModel.Current.Profile.ProfileUserId);
            // Add and delete are never both shown, and both are hidden on the viewer's own profile
            // or a same-alliance profile. For example, a listed user from another alliance shows
            // only delete.
            Utility.SetActive(addBlackListButton.gameObject, !existUserInList && !isMypage && !isSameAllianceProfile);
            Utility.SetActive(deleteBlackListButton.gameObject, existUserInList && !isMypage && !isSameAllianceProfile);
        }

        // Orange is used for other users' profiles and green for the viewer's own.
        this.chessPieceIcon.spriteName = (!isMypage) ? "ChessPieceIconOrange" : "ChessPieceIconGreen";

        // Mail and private chat appear only for other users. Possessions, rename and blacklist
        // management appear only on the viewer's own profile, and rename also needs
        // CanChangeUserName.
        Utility.SetActive(createMailButton.gameObject, (!isMypage));
        Utility.SetActive(showPossessionsButton.gameObject, (isMypage));
        Utility.SetActive(changeNameButton.gameObject, (isMypage && profileData.CanChangeUserName));
        Utility.SetActive(privateChatButton.gameObject, (!isMypage));
        Utility.SetActive(manageBlackListButton.gameObject, isMypage);
        this.uiGridButtons.Reposition();
    }

    private void OnChangeNameButton(NGUIButton button)
    {
        this.inputDialog.Open(InputDialogPanelView.Style.ProfileName, this.playerNameLabel.text, this.OnSaveUserNameButton);
    }

    /// <summary>
    /// Checks run in order: empty input, then a name identical to the current one. Each shows a
    /// warning whose button only closes it, then stops. Any other name reaches the confirmation
    /// dialog.
    /// </summary>
    private void OnSaveUserNameButton(string inputValue)
    {
        var term = TermDefinition.Instance;

        if (string.IsNullOrEmpty(inputValue))
        {
            var buttonOk = new CommonDialogWindow.ButtonStruct(term.Close, (f) =>
            {
                GameModel.Current.CloseDialog();
            }, null);
            GameModel.Current.ShowDialog(term.EmptyNameWarningMessage, buttonOk, null);
            return;
        }

        // Compares against the logged-in user's stored name, not the label text.
        if (GameModel.Current.User.SimpleUser.UserName == inputValue)
        {
            var buttonOk = new CommonDialogWindow.ButtonStruct(term.Close, (f) =>
            {
                GameModel.Current.CloseDialog();
            }, null);
            GameModel.Current.ShowDialog(term.IdenticalNameWarningMessage, buttonOk, null);
            return;
        }

        // Appends a line break and an inline colour tag that applies to the once-only warning
        // after it.
        string description = string.Format(term.ChangeUserNameConfirmationDialogDescription, inputValue)
                                              + term.LineBreak + "[#FF3C3C]" + term.ConfirmUserNameIsChangeableOnlyOnce;

        // Starts the indicator before sending. Only the completion or error callback ends it.
        var buttonAccept = new CommonDialogWindow.ButtonStruct(term.Accept, (f) =>
        {
            GameModel.Current.IndicatorController.BeginIndicator();
            this.eventInterface.OnSaveUserName(inputValue);
            GameModel.Current.CloseDialog();
        }, null);

        var buttonDecline = new CommonDialogWindow.ButtonStruct(term.Decline, (f) =>
        {
            GameModel.Current.CloseDialog();
        }, null);

        GameModel.Current.ShowDialog(description, buttonAccept, buttonDecline);
    }
    
    public void OnCompleteSaveUserName(GetUserProfileResponse profileData)
    {
        this.inputDialog.Close();
        // Passes null for the blacklist so the cached list decides the blacklist buttons again.
        this.RefreshView(profileData, null);
        GameModel.Current.IndicatorController.EndIndicator();
    }

    public void OnErrorSaveUserName()
    {
        this.inputDialog.Close();
        GameModel.Current.IndicatorController.EndIndicator();
    }

    private void OnShowPossessionItemButton(NGUIButton button)
    {
        this.eventInterface.OnShowPossessionItemView();
    }

    private void OnCreateMailButton(NGUIButton obj)
    {
        this.eventInterface.OnCreateMail();
    }

    private void OnAddBlackListButton(NGUIButton obj)
    {
        // Uses the user stored by the last RefreshView.
        this.eventInterface.OnAddBlackList(this.targetUser.UserId, this.targetUser.UserName);
    }

    private void OnDeleteBlackListButton(NGUIButton obj)
    {
        this.eventInterface.OnDeleteBlackList(this.targetUser.UserId, this.targetUser.UserName);
    }

    private void OnManageBlackListButton(NGUIButton obj)
    {
        this.eventInterface.OnManageBlackList();
    }

    private void OnPrivateChatButton(NGUIButton obj)
    {
        this.eventInterface.OnInvitePrivateChat( this.targetUser );
    }
}
