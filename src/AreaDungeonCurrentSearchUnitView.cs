/*
 * Shows the search unit for the current dungeon, with a headline and a close button. PrePareToOpen
 * sets the texts, wires the close tap, initialises the unit view from the dungeon's card model,
 * subscribes to its card-detail events and displays the current unit. While the view is open, the
 * overlay camera handler is enabled only when a card detail is showing. OnClosing removes the
 * event handlers.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class AreaDungeonCurrentSearchUnitView : AreaDungeonView
{
	[SerializeField]
	private EZGUI.SpriteText headLineText;
	[SerializeField]
	private CommonUIButton closeButton;
	[SerializeField]
	private DungeonSearchUnitView unitView;

	private EZGUIOverlayCameraHandler handler;

	//===============================
	public override void PrePareToOpen()
	{
		this.headLineText.Text = TermDefinition.Instance.SearchDeck;

		this.closeButton.Text = TermDefinition.Instance.Close;
		this.closeButton.SetInputDelegate(this.OnClickCloseButton);

		var dungeonCardModel = GameModel.Current.Dungeon.Card;
		if (this.unitView != null)
		{
			this.unitView.Initialize(dungeonCardModel);

			// These handlers are added on every open and removed in OnClosing, so each open must
			// be matched by a close to avoid duplicate handlers.
			this.unitView.OnOpenCardDetail += this.OnOpenCardDetail;
			this.unitView.OnCloseCardDetail += this.OnCloseCardDetail;
		}

		this.ShowUnits();
	}

	protected override void OnOpened()
	{
		// The handler is looked up only here; detail events that fire before OnOpened find it null
		// and do nothing.
		this.handler = GetComponent<EZGUIOverlayCameraHandler>();
		if (this.handler != null)
		{
			this.handler.enabled = false;
		}
	}

	protected override void OnClosing()
	{
		if (this.unitView != null)
		{
			this.unitView.OnOpenCardDetail -= this.OnOpenCardDetail;
			this.unitView.OnCloseCardDetail -= this.OnCloseCardDetail;
		}
	}
	//===============================

	private void OnClickCloseButton(ref EZGUI.POINTER_INFO ptr)
	{
		// Only a tap closes the view; other pointer events are ignored.
		if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.Close();
		}
	}

	private void ShowUnits()
	{
		if (this.unitView == null)
		{
			return;
		}

		DungeonModel dungeon = GameModel.Current.Dungeon;
		this.unitView.DisplayUnit(dungeon.CurrentUnit, dungeon.CurrentUnitIndex);
	}

	private void OnOpenCardDetail()
	{
		if (this.handler != null)
		{
			this.handler.enabled = true;
		}
	}

	private void OnCloseCardDetail()
	{
		if (this.handler != null)
		{
			this.handler.enabled = false;
		}
	}
}
