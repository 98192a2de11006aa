/*
 * Shows the selected experience word and forwards taps on its button to the popup event handler.
 * Initialize must run before any tap, because the click handler calls the stored controller.
 * RefreshView copies the master entry's Word into the label and may be called again for each new
 * choice.
 */
using UnityEngine;
using LitJson.Solleren;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

/// <summary>
/// RecommendedAllianceExperienceSelectionView の概要の説明です
/// </summary>
public class RecommendedAllianceExperienceSelectionView : MonoBehaviour {


	[SerializeField]
	private UILabel selectedExperienceNameLabel = null;

	[SerializeField]
	private NGUIButton experienceSelectButton = null;
	
	private IRecommendedAlliancePopupItemEvent eventController;
	
	public void Initialize(IRecommendedAlliancePopupItemEvent controller)
	{		
		eventController = controller;
		
		Terms terms = TermDefinition.Instance;

		experienceSelectButton.SetOnClickDelegate( this.OnExperienceSelectionButton );
	}
	
	public void RefreshView(AllianceWordMaster info)
	{
		selectedExperienceNameLabel.text = info.Word;
	}
	


	private void OnExperienceSelectionButton(NGUIButton button){
		eventController.ShowExperienceSelectionView();
	}


}
