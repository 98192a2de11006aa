/*
 * Lets the player enter a transfer code in four text fields and enables the decide button only
 * when the combined code is exactly 16 characters. It then checks the code with the server. A
 * successful check stores the owner ID, account name and code in the shared registration model and
 * asks the player to confirm; accepting calls MoveForward.
 */
using System;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using static CommonDialogWindow;
using UnityEngine;

public class TransferCodeView : MonoBehaviour {
	[SerializeField] private EZGUI.SpriteText inputTransferCodeMessage;
	[SerializeField] private EZGUI.SpriteText noticeMessage;
	[SerializeField] private EZGUI.UITextField transferCode1;
	[SerializeField] private EZGUI.UITextField transferCode2;
	[SerializeField] private EZGUI.UITextField transferCode3;
	[SerializeField] private EZGUI.UITextField transferCode4;
	[SerializeField] private EZGUI.UIButton decideButton;
	[SerializeField] private EZGUI.UIButton backButton;

	public Action MoveForward;
	public Action MoveBack;

    const int MAX_CODE_LENGTH = 16;

	public UserRegistrationModel RegistrationModel { get; set; }
	void Start()
	{
		inputTransferCodeMessage.Text = "[#24162A]" + TermDefinition.Instance.PleaseInputTransferCode;
		noticeMessage.Text = "[#24162A]" + TermDefinition.Instance.TransferNoticeMessage;
		decideButton.Text = TermDefinition.Instance.Confirm; 
		decideButton.SetInputDelegate(OnDecideButton);
		backButton.Text = TermDefinition.Instance.Back;
		backButton.SetInputDelegate(OnBackButton);
		
		transferCode1.AddValueChangedDelegate(OnCodeChanged);
		transferCode2.AddValueChangedDelegate(OnCodeChanged);
		transferCode3.AddValueChangedDelegate(OnCodeChanged);
		transferCode4.AddValueChangedDelegate(OnCodeChanged);
		// Runs once at start so the button state matches the fields before any edit.
		CheckCodeLength();
	}

	void OnDecideButton(ref EZGUI.POINTER_INFO ptr)
	{
		if(ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP) 
			CheckTransferCode();
	}
	
	void OnBackButton(ref EZGUI.POINTER_INFO ptr)
	{
		if(ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP && MoveBack != null) 
			MoveBack();
	}
	
	private string GetTransferCode()
	{
		// Fields are joined in order with no separator, so, for example, four 4-character parts
		// make the 16 needed.
		return transferCode1.Text + transferCode2.Text + transferCode3.Text + transferCode4.Text;
	}

	private void OnCodeChanged(EZGUI.IUIObject obj)
	{
		CheckCodeLength();
	}
	
	private void CheckCodeLength()
	{
		decideButton.controlIsEnabled = (GetTransferCode().Length == MAX_CODE_LENGTH);
	}

	private void CheckTransferCode()
	{
		var code = GetTransferCode();
		
		var firstOwnerId = GameModel.Current.LoginInfo.FirstOwnerID;
		// A code already verified, with its account name cached, reopens the confirm dialog
		// without another request. Declining keeps that cache.
		if (RegistrationModel.transferCode == code && RegistrationModel.transferUserName != null)
		{
			ShowConfirmDialog();
			return;
		}
		var task = GameModel.Current.Api.CheckYabageTransferCodeAsync(firstOwnerId, code);
		// The handler is attached before the task starts. On error only the indicator ends and
		// nothing is stored, so the player stays on this panel.
		task.OnComplete(t => {
			GameModel.Current.IndicatorController.EndIndicator();
			if (t.Error == null) 
            {
                RegistrationModel.firstOwnerID = firstOwnerId;
				RegistrationModel.transferUserName = t.Result.YabageUserName;
				RegistrationModel.transferCode = code;
				ShowConfirmDialog();
			}
		});
		GameModel.Current.IndicatorController.BeginIndicator();
		GameModel.Current.StartTask(task);
	}
	
	private void ShowConfirmDialog()
	{
		GameModel.Current.ShowDialog(
			string.Format(TermDefinition.Instance.ConfirmTransferMessage, RegistrationModel.transferUserName, TermDefinition.Instance.InquiryMailAddress),
			new ButtonStruct(TermDefinition.Instance.Accept, f => {
				// Accept runs MoveForward, if set, before closing; Decline only closes.
				if (MoveForward != null) MoveForward();
				GameModel.Current.CloseDialog();
			}),
			new ButtonStruct(TermDefinition.Instance.Decline, f=> GameModel.Current.CloseDialog()),
			DialogSize.Wide);		
	}	
}
