/*
 * Labels a radio button with a formation's name, stores the formation as its data and routes its
 * input to the given handler.
 */
using Solleren.TSS.RPC;
using UnityEngine;

public class FormationEffectListItem : MonoBehaviour
{
	[SerializeField]
	private CommonUIRadioBtn radioButton;

	public CommonUIRadioBtn RadioButton
	{
		get
		{
			return this.radioButton;
		}
	}

	public void SetData(FormationMaster formation, EZGUI.EZInputDelegate OnFormationListItemSelected)
	{
		this.radioButton.Text = formation.FormationName;
		this.radioButton.Data = formation;
		this.radioButton.SetInputDelegate(OnFormationListItemSelected);
	}
}
