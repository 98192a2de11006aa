/*
 * Shows a unit's arrival time and required travel time, recomputed every frame from the sortie
 * model passed to SetData. Nothing is drawn until SetData has been called, the model has a current
 * troop status and the serialized label is assigned.
 */
using EZGUI;
using UnityEngine;
using System;
using Solleren.TSS.Models;
using Solleren.TSS.Constant;

public class SortieArrivalTimeView:MonoBehaviour
{
	[SerializeField]
	private SpriteText timeText;
	
	private SortieModel _viewModel;

	void Update()
	{
		// These checks run every frame, so GetSortieConfirmationText only ever runs with a model
		// and a current status.
		if ( timeText != null && _viewModel != null && _viewModel.CurrentUnitTroopStatus != null )
		{
			timeText.Text = GetSortieConfirmationText();
		}
	}

	private string GetSortieConfirmationText()
	{
		if ( _viewModel != null && _viewModel.CurrentUnitTroopStatus == null ) 
		{
			return string.Empty;
		}

		// The move time feeds both lines: once formatted as an arrival time and once as a
		// duration.
		TimeSpan timeSpan = _viewModel.CurrentUnitTroopStatus.GetUnitMoveTime();
		string time = SortieModel.GetArrivalTimeString(timeSpan);
		string span = Constants.GetTimeSpanString(timeSpan);
		string arrivalTimeText = "[" + "#24162A"+ "]" + String.Format(TermDefinition.Instance.ArrivalDispatchTime + ":{0}\n", time);
		string requiredTimeText = String.Format( "["+ "#24162A"+ "]" + TermDefinition.Instance.RequiredTime + ": " + span ) ;
		
		// The colour tag is also repeated inside each line, so both lines render in the same
		// colour.
		return "[" + "#24162A" + "]" + arrivalTimeText + requiredTimeText;
	}

	public void SetData(SortieModel viewModel)
	{
		_viewModel = viewModel;
	}
}
