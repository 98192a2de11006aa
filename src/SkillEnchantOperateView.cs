/*
 * Fills and drives a panel for removing an enchant from a skill. SetDetail looks up the selected
 * skill's enchant master and passes the card data to the skill detail widget. SetDetailInternal
 * then writes the title, the warning lines and the enchant row, and wires the close, help and
 * delete buttons. The delete itself is the caller's operate callback. The other public methods
 * raise modal dialogs through GameModel.Current: two limit-break refusals, a checkbox confirmation
 * and a completion notice. Each dialog closes itself with CloseDialog, and Open and Close bring in
 * or dismiss the UIPanel on the same object.
 */
using Solleren.TSS.ViewModels;
using System;
using UnityEngine;

public class SkillEnchantOperateView : MonoBehaviour
{
	[SerializeField]
	private CommonPanelBackground background;
	[SerializeField]
	private EZGUI.UIButton helpButton;
	[SerializeField]
	private EZGUI.SpriteText description;
	[SerializeField]
	private EZGUI.SpriteText skillLabel;
	[SerializeField]
	private SkillDetail skillDetail;
	[SerializeField]
	private EnchantDetailColumn enchantDetail;

	/// <summary>
	/// Drops every serialized widget reference when the object is destroyed.
	/// </summary>
	private void OnDestroy()
	{
		background = null;
		helpButton = null;
		description = null;
		skillLabel = null;
		skillDetail = null;
		enchantDetail = null;
	}

	public void SetDetail(Solleren.TSS.Models.CardModelBase cardModel, int index,
		Solleren.TSS.Models.CardMasterPair pair, Solleren.TSS.RPC.Skill selectedSkill, Action operate, Action openHelp)
	{
		// A skill with no enchant master gets empty name and comment strings, so the enchant row
		// still renders, carrying only its color tag.
		var nowEnchant = selectedSkill.GetSkillEnchantMaster();
		var name = nowEnchant == null ? string.Empty : nowEnchant.NameWithLevel(selectedSkill.EnchantLevel);
		var comment = nowEnchant == null ? string.Empty : nowEnchant.Comment(selectedSkill.EnchantLevel);

		this.skillDetail.SetData(cardModel, index, pair);

		this.SetDetailInternal(name, comment, operate, openHelp);
	}

	private void SetDetailInternal(string enchantName, string enchantComment, Action operate, Action openHelp)
	{
		var terms = TermDefinition.Instance;

		this.background.Title = terms.EnchantOperateTitle;
		this.background.CloseButton.SetInputDelegate(this.OnCloseButton);
		// The lambda captures openHelp, so a tap calls the callback given to this SetDetail call.
		this.helpButton.SetInputDelegate((ref EZGUI.POINTER_INFO ptr) => this.OnHelpButton(ref ptr, openHelp));
		// Each line starts with its own color tag. The limit-break levels shown are one above the
		// configured maximums: with DefaultSkillMaxLevel 10 the first warning names level 11.
		this.description.Text = "[#24162A]" + terms.EnchantIsDeletable + "\n"
			+ "[#FF3C3C]" + terms.EnchantDeletionWarning + "\n"
			+ "[#FF3C3C]" + string.Format(
				terms.EnchantDeletionSkillLimitBreakWarning,
				Solleren.TSS.Models.GameModel.Current.Master.SmallMasters.Data.DefaultSkillMaxLevel + 1) + "\n"
			+ "[#FF3C3C]" + string.Format(
				terms.EnchantDeletionSkillLimitBreak2Warning,
				Solleren.TSS.Models.GameModel.Current.Master.SmallMasters.Data.SecondSkillMaxLevel + 1);
		this.skillLabel.Text = terms.Skill;
		this.enchantDetail.SetParams(TermDefinition.Instance.Enchant, "[#FF3C3C]" + enchantName,
			"[#FF3C3C]" + enchantComment, TermDefinition.Instance.Delete, operate);
	}

	public void OpenInsufficientDefaultEnchantLevelDialog()
	{
		// Shows the same max level plus one as the panel warning, with one Close button that only
		// closes the dialog.
		Solleren.TSS.Models.GameModel.Current.ShowDialog(
			string.Format(
				TermDefinition.Instance.EnchantIsUndeletableSkillLimitBreak,
				Solleren.TSS.Models.GameModel.Current.Master.SmallMasters.Data.DefaultSkillMaxLevel + 1),
			new CommonDialogWindow.ButtonStruct(
				TermDefinition.Instance.Close, (_) =>
				{
					Solleren.TSS.Models.GameModel.Current.CloseDialog();
				},
				null
			),
			null
		);
	}

	/// <summary>
	/// The same dialog as the default case, but built from SecondSkillMaxLevel and the second
	/// limit-break text.
	/// </summary>
	public void OpenInsufficientSecondEnchantLevelDialog()
	{
		Solleren.TSS.Models.GameModel.Current.ShowDialog(
			string.Format(
				TermDefinition.Instance.EnchantIsUndeletableSkillLimitBreak2,
				Solleren.TSS.Models.GameModel.Current.Master.SmallMasters.Data.SecondSkillMaxLevel + 1),
			new CommonDialogWindow.ButtonStruct(
				TermDefinition.Instance.Close, (_) =>
				{
					Solleren.TSS.Models.GameModel.Current.CloseDialog();
				},
				null
			),
			null
		);
	}

	/// <summary>
	/// The message joins the enchant name, the confirmation text, the deletion warning and the
	/// checkbox instruction. The RunDelete term is also passed as its own argument, and onAccepted
	/// is handed to the dialog.
	/// </summary>
	public void ConfirmEnchantDeletion(string enchantName, Action onAccepted)
	{
		var terms = TermDefinition.Instance;
		Solleren.TSS.Models.GameModel.Current.ShowCheckBoxConfirmDialog(
			"[#FF3C3C]" + enchantName + "\n"
			+ "[#24162A]" + terms.DeleteConfirmText + "\n"
			+ "[#FF3C3C]" + terms.EnchantDeletionWarning + "\n\n"
			+ terms.RunDelete + terms.CheckBoxConfirmationText + "\n",
			"[#24162A]" + terms.RunDelete, CommonDialogWindow.DialogSize.Large, onAccepted
		);
	}

	public void OpenDeletionHasCompletedDialog(string skillName, string enchantName, Action onClosed)
	{
		var terms = TermDefinition.Instance;
		Solleren.TSS.Models.GameModel.Current.ShowDialog(
			string.Format(terms.EnchantDeletionHasCompleted, enchantName, skillName),
			new CommonDialogWindow.ButtonStruct(
				terms.Close, (_) =>
				{
					Solleren.TSS.Models.GameModel.Current.CloseDialog();
					// onClosed is optional. It runs only after the dialog has been closed.
					if(onClosed != null)
					{
						onClosed();
					}
				},
				null
			),
			null
		);
	}

	public void Open()
	{
		this.GetComponent<EZGUI.UIPanel>().BringIn();
	}

	public void Close()
	{
		this.GetComponent<EZGUI.UIPanel>().Dismiss();
	}

	private void OnCloseButton(ref EZGUI.POINTER_INFO ptr)
	{
		// Only TAP events close the panel; other pointer events are ignored.
		if(ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.Close();
		}
	}

	private void OnHelpButton(ref EZGUI.POINTER_INFO ptr, Action onPressed)
	{
		// A null callback turns the help tap into a no-op.
		if(ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP && onPressed != null)
		{
			onPressed();
		}
	}
}
