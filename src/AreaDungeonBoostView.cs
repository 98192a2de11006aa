/*
 * Opening shows the charge-item dialog for reducing search time, and the view refuses to close
 * while that dialog is up. Confirming asks the action interface to reduce the search time.
 * Cancelling closes the view. Both callbacks clear the open flag first.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;

public class AreaDungeonBoostView : AreaDungeonView
{
	void Start()
	{

	}

	void Update()
	{
	}

	/// <summary>
	/// Set to true in OnOpened and back to false by either dialog callback;
	/// CheckWhetherCanBeClosedProcess reads it to decide whether closing is allowed.
	/// </summary>
	bool isOpened = false;

	override public void PrePareToOpen()
	{

	}

	override public AreaDungeonViewController.ClosingStateType CheckWhetherCanBeClosedProcess(AreaDungeonViewController.AreaDungeonViewType nextViewType)
	{
		//捜索中ダイアログ表示中は、中止できない
		return isOpened ? AreaDungeonViewController.ClosingStateType.CannotBeClosed : AreaDungeonViewController.ClosingStateType.CanBeClosed;
	}

	override protected void OnOpened()
	{
		var queue = infoInterface.GetSearchingQueue();

		GameModel.Current.ChargeItemPopupController.ShowAreaDungeonReduceTimeConfirmDialog(infoInterface,
			() =>
			{
				isOpened = false;
				actionInterface.ReduceTimeToSearch();
			},
			() =>
			{
				isOpened = false;
				actionInterface.CloseView();
			});
		isOpened = true;
	}

	override protected void OnClosing()
	{
		// Closing the view also dismisses whatever dialog GameModel.Current currently holds.
		GameModel.Current.CloseDialog();
	}
}
