/*
 * Comment section of a profile. RefreshView shows the comment, sizes its background to the text
 * and shows the edit button only on the viewer's own profile. Editing opens the shared input
 * dialog. Saving starts the busy indicator and hands the text to the event interface.
 * OnCompleteSaveComment or OnErrorSaveComment then closes the dialog and ends that indicator.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class ProfileCommentView : MonoBehaviour
{
    [SerializeField]
    private UILabel commentHeaderLabel = null;

    [SerializeField]
    private NGUIButton editCommentButton = null;

    [SerializeField]
    private UISprite commentTextAreaBg = null;

    [SerializeField]
    private UILabel commentText = null;

    private IProfileViewEvent eventInterface;
    private InputDialogPanelView inputDialog;
    /// <summary>
    /// Padding in pixels added to the label height. A 100-pixel comment gives a 144-pixel
    /// background.
    /// </summary>
    private int commentAreaPadding = 44;
    
    public void Initialize(IProfileViewEvent eventInterface, InputDialogPanelView inputDialog)
    {
        this.eventInterface = eventInterface;
        this.inputDialog = inputDialog;

        this.commentHeaderLabel.text = TermDefinition.Instance.Comment;
        this.editCommentButton.Text = TermDefinition.Instance.InputComment;
        this.editCommentButton.SetOnClickDelegate(this.OnEditCommentButton);
    }

    public void RefreshView(GetUserProfileResponse profileData)
    {
        this.commentText.text = profileData.Comment;
        // The text is set first, so the height read here belongs to the new comment.
        this.commentTextAreaBg.height = this.commentText.height + this.commentAreaPadding;
        bool isEditEnable = (profileData.User.UserId == GameModel.Current.User.SimpleUser.UserId);
        Utility.SetActive(this.editCommentButton.gameObject, isEditEnable);
    }

    private void OnEditCommentButton(NGUIButton button)
    {
        // The dialog opens prefilled with the comment now shown.
        this.inputDialog.Open(InputDialogPanelView.Style.ProfileComment, this.commentText.text, OnSaveCommentDelegate);
    }

    private void OnSaveCommentDelegate(string inputValue)
    {
        GameModel.Current.IndicatorController.BeginIndicator();
        this.eventInterface.OnSaveComment(inputValue);
    }

    /// <summary>
    /// Refreshes from the returned profile so the new text and background height take effect before
    /// the indicator ends.
    /// </summary>
    public void OnCompleteSaveComment(GetUserProfileResponse profileData)
    {
        this.inputDialog.Close();
        this.RefreshView(profileData);
        GameModel.Current.IndicatorController.EndIndicator();
    }

    /// <summary>
    /// Leaves the shown comment unchanged.
    /// </summary>
    public void OnErrorSaveComment()
    {
        this.inputDialog.Close();
        GameModel.Current.IndicatorController.EndIndicator();
    }
}
