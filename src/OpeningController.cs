/*
 * Sets up the opening scene's skip control. Start fits and readies the scene and labels the
 * button, and a tap logs the opening-end event and changes to the world selection scene, as a
 * finished opening does.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;

public class OpeningController : MonoBehaviour
{
	[SerializeField]
	private EZGUI.UIButton nextBtn;
	[SerializeField]
	private EZGUI.SpriteText skipText;

	void  Start()
	{
		GameModel.Current.SceneChanger.AdjustScreen ();
		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady ();

		skipText.Text = "[#CCCCCC]" + TermDefinition.Instance.OpeningSkip;

		nextBtn.SetInputDelegate(MoveNextScene);
	}

	void MoveNextScene(ref EZGUI.POINTER_INFO ptr)
	{
		if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP) {
			GameModel.Current.KpiDriver.LogEvent( "OpeningEnd" );
			GameModel.Current.SceneChanger.Change("WorldSelection");	
		}
	}
}
