/*
 * Box lottery guide panel: supplies its title and, on a more-help tap, stores a help address built
 * from the base URL and user ID in GameModel, then switches to the Help scene.
 */
using Solleren.TSS;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Help;
using EZGUI;

public class BoxLotDescriptionPanel : CommonGuidePanel
{
    #region Method
    protected override string GetBackgroundTitle()
    {
        return TermDefinition.Instance.BoxLotDescriptionPanel;
    }

    protected override void OnMoreHelpButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.TargetHelpURL = GameModel.Current.HtmlBaseURL + "/help/detail.php?TSSID=" + GameModel.Current.User.TssID + "&cid=13&page_name=lotto07";
            GameModel.Current.SceneChanger.Change("Help");
        }
    }
    #endregion
}
