/*
 * Shows a card's skills in a scroll list of four detail rows built once in Awake. SetDetail
 * refills those same rows through CardSkillView and lays out the list again, and a tap on the
 * close button dismisses the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using EZGUI;
using Solleren.TSS;
using Solleren.TSS.Masters;
using Solleren.TSS.Models;

public class CardSkillDetailView : MonoBehaviour
{
	private const float skillDetailOffsetY = 66.5f;

	[SerializeField]
	CommonPanelBackground background;

	[SerializeField]
	GameObject skillDetailItemPrefab;

	[SerializeField]
	UISlicedSprite skillBackground;

	[SerializeField]
	CommonUIScrollList scrollList;

	List<SkillDetail> skillDetails = new List<SkillDetail>();

	void Awake()
	{
		CreateComponents();
	}

	void Start()
	{
		background.Title = TermDefinition.Instance.Skill;
		background.CloseButton.SetInputDelegate(OnCloseButton);
	}
	
	private void CreateComponents()
	{
		// This count of four must match the loop in SetDetail, which indexes skillDetails by slot.
		for( int i = 0; i < 4; i++ )
		{
			var skillDetail = Utility.InstantiateGetComponent<SkillDetail>( null, skillDetailItemPrefab );
			scrollList.AddItem( skillDetail.gameObject );
			skillDetails.Add( skillDetail );
		}
	}

	public void SetDetail(CardSkillView cardSkillView, CardMasterPair pair, bool resetPosition)
	{
		if( resetPosition )
		{
			scrollList.ScrollPosition = 0.0f;
		}

		for( int i = 0; i < 4; i++ )
		{
			cardSkillView.SetData( skillDetails[ i ], i, pair, null );
		}

		// Lays out the rows again after their content has been refilled.
		scrollList.RepositionItems();
	}

	/// <summary>
	/// Only a TAP event dismisses the panel; other pointer events on the close button are ignored.
	/// </summary>
	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
		{
			GetComponent<UIPanel>().Dismiss();
		}
	}
}
