/*
 * Drives the picture box scene. On start it sets up the view and loads the card list. Once the
 * list arrives it shows the view, then presents any pending rewards one dialog at a time until
 * none are left.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

public class PictureBoxController : MonoBehaviour
{
    [SerializeField]
    private PictureBoxView pictureBoxView;

    // Use this for initialization
    void Start()
    {
        GameModel.Current.SceneChanger.AdjustScreen();
        Initialize();
        // The ready notice is sent here and again in Initialize's completion callback after the
        // list loads.
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }
    
    public void Initialize()
    {
        pictureBoxView.Initialize();
        // On a load error the view is neither filled nor opened, and no dialog is shown.
        GameModel.Current.PictureBox.GetPictureBoxList().OnComplete(t =>
        {
            if (t.Error == null)
            {
                GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
                pictureBoxView.SetParams();
                pictureBoxView.Open();

                if (GameModel.Current.PictureBox.HasReward)
                {
                    ShowRewardDialog(GameModel.Current.PictureBox.GetFirstRewardItem());
                }
            }
        });
    }

    /// <summary>
    /// Pressing OK claims this reward under the busy indicator. On success it shows the next
    /// pending reward recursively; when no rewards remain it calls CheckNewInfo. On failure the
    /// dialog closes and nothing follows.
    /// </summary>
    private void ShowRewardDialog(PictureBoxRewardItem rewardItem)
    {
        CommonDialogWindow.ICommonDialogButton closeButton =
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok, data =>
            {
                GameModel.Current.IndicatorController.BeginIndicator();
                GameModel.Current.PictureBox.AcquirePictureBoxReward(rewardItem).OnComplete(t =>
                {
                    // The dialog and indicator close before the result is checked, so they close
                    // on failure as well.
                    GameModel.Current.CloseDialog();
                    GameModel.Current.IndicatorController.EndIndicator();
                    if (t.Error == null)
                    {
                        if (GameModel.Current.PictureBox.HasReward)
                        {
                            ShowRewardDialog(GameModel.Current.PictureBox.GetFirstRewardItem());
                        }
                        else
                        {
                            GameModel.Current.CheckNewInfo();
                        }
                    }
                });
            });

        GameModel.Current.ShowDialog(rewardItem.DialogMessage,
            closeButton, null,
            CommonDialogWindow.DialogSize.AutoWide, CommonDialogWindow.AlignmentType.Center);
    }
}
