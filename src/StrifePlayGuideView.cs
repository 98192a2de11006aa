/*
 * Guide panel for strife that supplies its title and opens the matching help category page on tap.
 */
using UnityEngine;

using EZGUI;

public class StrifePlayGuideView : CommonGuidePanel
{
	public StrifePlayGuideView()
	{
	}

	protected override string GetBackgroundTitle() {
		return TermDefinition.Instance.StrifeGuidePanelTitle;
	}

	protected override void OnMoreHelpButton(ref POINTER_INFO ptr) {
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
		{
			// The URL carries the user's TssID and cid=17, and it is stored on GameModel.Current
			// before the Help scene change is requested.
			Solleren.TSS.Models.GameModel.Current.TargetHelpURL = (Solleren.TSS.Models.GameModel.Current.HtmlBaseURL +"/help/category.php"+
				"?TSSID=" + Solleren.TSS.Models.GameModel.Current.User.TssID + "&cid=17");
			Solleren.TSS.Models.GameModel.Current.SceneChanger.Change("Help");
		}
	}
}
