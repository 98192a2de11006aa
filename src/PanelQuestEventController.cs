/*
 * Holds the one quest view and the current quest model. The view is loaded from a resource prefab,
 * placed in front within the primary NGUI panel, and initialized with this controller on first
 * access.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Extension;

public class PanelQuestEventController : IPanelQuestEvent
{
	private PanelQuestView panelQuestView;
	private PanelQuestModel panelQuestModel;

	public PanelQuestView PanelQuestView
	{
		get
		{
			// Unity's overloaded null check also treats a destroyed view as missing, so a new one
			// is built in that case.
			if(panelQuestView == null)
			{
				GameObject picture_area_obj = Resources.Load("NGUI/PanelQuest/PanelQuestPanel") as GameObject;
				panelQuestView = NGUIUtility.PushFrontChildWidget<PanelQuestView>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), picture_area_obj);
				panelQuestView.Initialize(this);
			}
			return panelQuestView;
		}
	}
	
	public void SetPanelQuestModel(PanelQuestModel model)
	{
		panelQuestModel = model;
	}

	public PanelQuestModel GetPanelQuestModel()
	{
		return panelQuestModel;
	}
}
