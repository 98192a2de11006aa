/*
 * A tap on the personal ranking button opens the strife personal ranking page in a web view that
 * has a close button.
 */
using EZGUI;
using Solleren.TSS.Models;

public class StrifePersonalRankingView : WarPersonalRankingView
{
	protected override void OnPersonalRankingButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			GameModel.Current.WebView.OpenWebViewWithCloseButton("/strife/personal_ranking.php");
		}
	}
}
