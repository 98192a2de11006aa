/*
 * Shows the recommended-alliance panel for the current user unless they are in the tutorial
 * (outside limited pre-open mode) or have opted out. The user's recommended list is passed to one
 * event controller, created lazily and kept in a static field.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class RecommendedAllianceController : MonoBehaviour
{
    /// <summary>
    /// Static, so every RecommendedAllianceController shares one event controller and therefore its
    /// opened flag, which stops a second panel from being opened.
    /// </summary>
    private static RecommendedAllianceEventController eventController;

    private static RecommendedAllianceEventController EventController
    {
        get
        {
            if (eventController == null)
            {
                eventController = new RecommendedAllianceEventController();
            }

            return eventController;
        }
    }

    public void Show()
    {
        UserModel userModel = GameModel.Current.User;

        // チュートリアル中は表示しない
        if (userModel.IsTutorial)
        {
            // 限定チュートリアルの時は表示する
            if (GameModel.Current.World.IsPreOpenLimitedMode == true)
            {
                // Nothing
            }
            else
            {
                return;
            }
        }

        if (userModel.DoNotOpenRecommendedAlliancePanel)
        {
            return;
        }

        EventController.ShowRecommendedAllianceView(gameObject, userModel.RecommendedAllianceList);
    }
}
