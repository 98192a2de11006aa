/*
 * One row of the black list: it shows a player name, opens that player's profile when the name is
 * tapped, and deletes the entry after confirmation. Setup order is Initialize for the button
 * handlers, then SetPlayerNameAndId and SetIndex. The handlers read UserId and UserName only when
 * tapped, so they see the values set last. After a successful delete an OK dialog is shown, and
 * closing it runs the table refresh passed to Initialize.
 */
using System;

using UnityEngine;

using Solleren.TSS.Models;

public class BlackListMemberView : NGUIBase
{
    [SerializeField]
    private Color backgroundColorOdd = new Color(0.9647f, 0.9647f, 0.9647f, 1f);
    [SerializeField]
    private Color backgroundColorEven = new Color(0.847f, 0.847f, 0.847f, 1f);

    [SerializeField]
    private NGUIButton playerNameButton;
    [SerializeField]
    private UILabel playerNameLabel;
    [SerializeField]
    private NGUIButton deleteButton;

    protected UISprite background;

    private System.Action refresh;

    public int UserId { get; private set; }

    public string UserName { get; private set; }

    private void Awake()
    {
        // The row's own UISprite serves as the background that SetIndex tints.
        this.background = this.GetComponent<UISprite>();
    }

    public void Initialize(Action refreshTable)
    {
        var term = TermDefinition.Instance;

        playerNameButton.SetOnClickDelegate(button =>
        {
            OpenProfileView(UserId);
        });

        deleteButton.SetOnClickDelegate(button =>
        {
            // Show dialog
            GameModel.Current.IndicatorController.BeginIndicator();
            // The indicator started just before this is ended either by the decline button or when
            // the delete request completes. The name is wrapped in inline color tags, the second
            // one setting the color for the text after the name.
            OpenDeleteConfirmationDialog(string.Format(term.DeleteBlackListDialogConfirmationMessage, "[#FF3C3C]" + this.UserName + "[#24162A]"),
                () =>
                GameModel.Current.Profile.DeleteBlackList(this.UserId)
                    .OnComplete(x =>
                {
                        GameModel.Current.IndicatorController.EndIndicator();
                        // A failed delete returns after the indicator ends, with no dialog and no
                        // refresh.
                        if (x.HasError)
                        {
                            return;
                        }
                        GameModel.Current.Dialog.ShowOkDialog(term.DeletedBlackListMessage, term.DeleteBlackList,
                        ()=>
                        {
                            refreshTable();
                        });
                    }
                    ));
        });
    }

    public void SetPlayerNameAndId(string playerName, int userId)
    {
        this.UserName = playerName;
        this.playerNameLabel.text = playerName;
        this.UserId = userId;
    }

    public void SetRefreshViewAction(Action refresh)
    {
        this.refresh = refresh;
    }

    public void SetIndex(int index)
    {
        // Alternates row colors: indexes 0 and 2 use the even color, 1 and 3 the odd one.
        this.background.color = index % 2 != 0 ? this.backgroundColorOdd : this.backgroundColorEven;
    }

    void OpenProfileView(int? userID)
    {
        // The id is passed as a nullable int together with false.
        ProfileController.MoveToProfileScene(userID, false);
    }

    void OpenDeleteConfirmationDialog(string message, Action onAccepted)
    {
        // Accept runs onAccepted first, so the delete request starts before the dialog closes.
        CommonDialogWindow.ButtonStruct acceptButton = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept,
                f =>
                {
                    if (onAccepted != null)
                    {
                        onAccepted();
                    }
                    GameModel.Current.CloseDialog();
                }, null);

        CommonDialogWindow.ButtonStruct declineButton = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, f =>
        {
            // 削除しない: 確認の前に始めたインジケータを終える
            GameModel.Current.IndicatorController.EndIndicator();
            GameModel.Current.CloseDialog();
        }, null);
        
        GameModel.Current.ShowDialog(message, (System.Collections.Generic.List<IUIListObject>)null, acceptButton, declineButton, CommonDialogWindow.DialogSize.SmallWide,
            CommonDialogWindow.AlignmentType.Center, TermDefinition.Instance.DeleteBlackList, null);
    }
}
