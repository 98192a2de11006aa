/*
 * Shows a stocked skill and whether it can be added to the selected card. SetData asks the skill
 * master for an AddableTo result and picks the notice text and color from it. It then fills the
 * detail view and shows the button only when a button action is supplied. A tap reads the
 * SkillStock back from the tapped control and passes it, with the card pair, to that action.
 */
using System;
using Solleren.TSS.Models;
using UnityEngine;

public class SkillStockDetailView : MonoBehaviour
{
	[SerializeField]
	private EZGUI.UIButton button;
	
	[SerializeField]
	private SkillDetailInfoView skilldetails;
	
	[SerializeField]
	private EZGUI.SpriteText addSkillMessage;
	
	[SerializeField]
	private Color canAddColor = Color.gray;
	
	[SerializeField]
	private Color cannotAddColor = Color.gray;
	
	public void SetData(CardMasterPair selectCardPair, Solleren.TSS.RPC.SkillStock skillStock, Action<Solleren.TSS.Models.CardMasterPair, Solleren.TSS.RPC.SkillStock> buttonAction)
	{
		var skillMaster = GameModel.Current.Master.GetSkillMaster(skillStock.Skill.SkillId);
		var addableRes = skillMaster.AddableTo(selectCardPair.Card);
		var isAddable = addableRes == Solleren.TSS.RPC.SkillMaster.AddSkillError.None;
		this.button.Text = TermDefinition.Instance.SkillStockOperate;

		//合成ボタンボタン非表示
		this.button.Hide(true);

		this.addSkillMessage.Text = isAddable ? TermDefinition.Instance.SkillStockUnionCanAddNotice : TermDefinition.Instance.SkillStockUnionCannotAddNotice;
		this.addSkillMessage.SetColor(isAddable ? this.canAddColor : this.cannotAddColor);
		
		this.skilldetails.SetData(skillStock.Skill);
		
		if(this.button != null && buttonAction != null)
		{
			this.button.Hide(false);
			this.button.SetInputDelegate((ref EZGUI.POINTER_INFO ptr) => {
				if(ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
				{
					// The stock is read from the tapped control's Data rather than captured; the
					// button's data is set to skillStock after the delegate.
					var skill = ptr.targetObj.Data as Solleren.TSS.RPC.SkillStock;
					buttonAction(selectCardPair, skill);
				}
			});
			this.button.data = skillStock;
		}
	}
}
