/*
 * Shows the selected mood word and passes taps on its button to the popup event handler. Call
 * Initialize before any tap, since the handler uses the stored controller. RefreshView copies the
 * master entry's Word into the label on each call.
 */
using UnityEngine;
using LitJson.Solleren;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

/// <summary>
/// RecommendedAllianceMoodSelectionView の概要の説明です
/// </summary>
public class RecommendedAllianceMoodSelectionView : MonoBehaviour {

	[SerializeField]
	private UILabel selectedMoodNameLabel = null;

	[SerializeField]
	private NGUIButton moodSelectButton = null;
	
	private IRecommendedAlliancePopupItemEvent eventController;
	
	public void Initialize(IRecommendedAlliancePopupItemEvent controller)
	{		
		eventController = controller;
		
		Terms terms = TermDefinition.Instance;
	

		moodSelectButton.SetOnClickDelegate( this.OnMoodSelectionButton );
	}
	
	public void RefreshView(AllianceWordMaster info)
	{
		selectedMoodNameLabel.text = info.Word;
	}
	


	private void OnMoodSelectionButton(NGUIButton button){
		eventController.ShowMoodSelectionView();
	}


	

}
