/*
 * Guide panel for war that supplies its title and opens a help detail page on tap.
 */
using UnityEngine;

using EZGUI;

public class WarPlayGuideView : CommonGuidePanel
{
	public WarPlayGuideView()
	{
	}

	protected override string GetBackgroundTitle() {
		return TermDefinition.Instance.WarGuideDialogTitle;
	}

	protected override void OnMoreHelpButton(ref POINTER_INFO ptr) {
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
		{
			// Uses detail.php with cid=15 and the user's TssID, and stores the URL before the Help
			// scene change is requested.
			Solleren.TSS.Models.GameModel.Current.TargetHelpURL = (Solleren.TSS.Models.GameModel.Current.HtmlBaseURL +"/help/detail.php"+
				"?TSSID=" + Solleren.TSS.Models.GameModel.Current.User.TssID + "&cid=15");
			Solleren.TSS.Models.GameModel.Current.SceneChanger.Change("Help");
		}
	}
}
