/*
 * Lazily loads the profile view, the selection popup and an input dialog from Resources, pushes
 * each to the front of the primary NGUI panel, and keeps them for reuse. The popup and the dialog
 * are then re-parented under the profile view, so requesting either one first also creates the
 * profile view. Item taps write the chosen id straight into the shared profile model. The select
 * methods then push that id to the profile view and close the popup. A model must be set before
 * any show, tap or select call.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

/// <summary>
/// RecommendedAllianceProfileEventController の概要の説明です
/// </summary>
public class RecommendedAllianceProfileEventController:IRecommendedAlliancePopupItemEvent
{
	private RecommendedAllianceProfileView recommendedAllianceProfileView = null;
	private RecommendedAllianceSelectionPopupView recommendedAllianceSelectionPopupView = null;
	private InputDialogPanelView inputDialogPanelView = null;	
	private Solleren.TSS.Models.RecommendedAllianceProfileModel recommendedAllianceProfileModel;
	
	public RecommendedAllianceProfileView RecommendedAllianceProfileView{
		get{
			// Passing this to Initialize lets the view call back into this controller.
			if( this.recommendedAllianceProfileView == null ){
				var prefab = Resources.Load( "NGUI/RecommendedAllianceProfile/RecommendedAllianceProfileView" ) as GameObject;
				recommendedAllianceProfileView = NGUIUtility.PushFrontChildWidget<RecommendedAllianceProfileView>( NGUIUtility.GetPrimaryPanel( NGUIUtility.Root ), prefab );
				recommendedAllianceProfileView.Initialize( this );
			}
			return this.recommendedAllianceProfileView;
		}
	}
	
	public RecommendedAllianceSelectionPopupView RecommendedAllianceSelectionPopupView{
		get{
			if( this.recommendedAllianceSelectionPopupView == null ){
				var prefab = Resources.Load( "NGUI/RecommendedAllianceProfile/RecommendedAllianceSelectionPopupView" ) as GameObject;
				recommendedAllianceSelectionPopupView = NGUIUtility.PushFrontChildWidget<RecommendedAllianceSelectionPopupView>( NGUIUtility.GetPrimaryPanel( NGUIUtility.Root ), prefab );
				
				// Re-parenting after the push ties the popup's transform to the profile view; the
				// profile view getter runs here and may load that view first.
				recommendedAllianceSelectionPopupView.transform.parent = this.RecommendedAllianceProfileView.transform;
				recommendedAllianceSelectionPopupView.Initialize( this );
			}
			return this.recommendedAllianceSelectionPopupView;
		}
	}	
	
	public InputDialogPanelView InputDialogPanelView{
		get{
			if( this.inputDialogPanelView == null ){
				// Unlike the other two, the dialog is not given this controller through
				// Initialize.
				var prefab = Resources.Load( "NGUI/Common/InputDialogPanel" ) as GameObject;
				inputDialogPanelView = NGUIUtility.PushFrontChildWidget<InputDialogPanelView>( NGUIUtility.GetPrimaryPanel( NGUIUtility.Root ), prefab );
				inputDialogPanelView.transform.parent = this.RecommendedAllianceProfileView.transform;
			}
			return this.inputDialogPanelView;
		}
	}	

	
	public void SetRecommendedAllianceProfileModel(Solleren.TSS.Models.RecommendedAllianceProfileModel model){
		this.recommendedAllianceProfileModel = model;
	}
	public Solleren.TSS.Models.RecommendedAllianceProfileModel GetRecommendedAllianceProfileModel( ){
		return this.recommendedAllianceProfileModel;
	}

	
	//雰囲気の選択画面の表示処理
	public void ShowMoodSelectionView(){
		CustomDebug.Log("RecommendedAllianceProfileEventController::ShowMoodSelectionView");

		var masters = GameModel.Current.Master.SmallMasters.Data;
		// The popup gets the whole mood master list, the mood id currently in the model and the
		// Mood item type; for example, with MoodId 3 the popup opens with 3 as the current choice.
		this.RecommendedAllianceSelectionPopupView.Open(masters.AllianceMoodWordMaster,recommendedAllianceProfileModel.MoodId,RecommendedAllianceSelectionPopupView.ItemType.Mood);
	}		

	//経験の選択画面の表示処理
	public void ShowExperienceSelectionView(){
		CustomDebug.Log("RecommendedAllianceProfileEventController::ShowExperienceSelectionView");

		var masters = GameModel.Current.Master.SmallMasters.Data;
		this.RecommendedAllianceSelectionPopupView.Open(masters.AllianceExperienceWordMaster,recommendedAllianceProfileModel.ExperienceId,RecommendedAllianceSelectionPopupView.ItemType.Experience);
	}		
	
	
	
	//雰囲気の項目タップ時の処理
	public void OnTapMoodItem(int itemID){
		// The model changes on tap, before any confirmation; SelectMoodItem later reads this id
		// back.
		recommendedAllianceProfileModel.MoodId = itemID;
	}
	//経験の項目タップ時の処理
	public void OnTapExperienceItem(int itemID){
		recommendedAllianceProfileModel.ExperienceId = itemID;
	}
	
	
	//雰囲気の決定
	public void SelectMoodItem( ){
		// Pushes the stored id to the profile view, then closes the popup; with no tap since
		// opening, the id the popup was opened with is shown again.
		this.RecommendedAllianceProfileView.UpdateMood(recommendedAllianceProfileModel.MoodId);
		this.RecommendedAllianceSelectionPopupView.Close();
	}	
	
	//経験の決定
	public void SelectExperienceItem( ){
		this.RecommendedAllianceProfileView.UpdateExperience(recommendedAllianceProfileModel.ExperienceId);
		this.RecommendedAllianceSelectionPopupView.Close();
	}

	
}
