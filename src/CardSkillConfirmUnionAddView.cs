using System;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// カード：スキル補給確認View
/// Asks whether a stocked skill is to be merged into the card; the OK button hands the stock to the
/// caller, which runs the merge and dismisses this panel.
/// </summary>
public class CardSkillConfirmUnionAddView : MonoBehaviour
{
	/// <summary>
	/// 背景
	/// </summary>
	[SerializeField] private CommonPanelBackground background;

	/// <summary>
	/// 説明テキスト
	/// </summary>
	[SerializeField] private SpriteText explanationText;

	/// <summary>
	/// カード名
	/// </summary>
	[SerializeField] private SpriteText cardNameText;

	/// <summary>
	/// スキル名とレベル
	/// </summary>
	[SerializeField] private SpriteText skillText;

	/// <summary>
	/// その他の情報
	/// </summary>
	[SerializeField] private SpriteText otherInfoText;

	/// <summary>
	/// 決定ボタン
	/// </summary>
	[SerializeField] private UIButton okButton;

	/// <summary>
	/// 戻るボタン
	/// </summary>
	[SerializeField] private UIButton cancelButton;

	private SkillStock skillStock;

	private Action<SkillStock> onConfirm;

	/// <summary>
	/// 確認するスキルとカードを設定して表示する
	/// </summary>
	/// <param name="pair">カードのマスタデータ</param>
	/// <param name="skillStock">補給するスキル</param>
	/// <param name="onConfirm">決定時</param>
	public void SetData(CardMasterPair pair, SkillStock skillStock, Action<SkillStock> onConfirm)
	{
		this.skillStock = skillStock;
		this.onConfirm = onConfirm;

		Utility.SetActive(base.gameObject, true);
		GetComponent<UIPanel>().BringIn();

		this.background.Title = TermDefinition.Instance.SkillStockTitle;
		this.background.CloseButton.SetInputDelegate(this.OnCancelButton);

		SkillMaster skillMaster = GameModel.Current.Master.GetSkillMaster(skillStock.Skill.SkillId);
		this.explanationText.Text = "[#24162A]" + TermDefinition.Instance.SkillStockConfirmDialogExplanation;
		this.cardNameText.Text = pair.Master.CharacterName;
		this.skillText.Text = string.Format("{0} Lv{1}", skillMaster != null ? skillMaster.SkillName : string.Empty, skillStock.Skill.SkillLevel);
		this.otherInfoText.Text = TermDefinition.Instance.SkillStockConfirmDialogOtherInfo;

		this.okButton.Text = TermDefinition.Instance.SkillStockUnionAdd;
		this.okButton.SetInputDelegate(this.OnOkButton);
		this.cancelButton.Text = TermDefinition.Instance.Back;
		this.cancelButton.SetInputDelegate(this.OnCancelButton);
	}

	/// <summary>
	/// パネルを閉じる
	/// </summary>
	public void DismissPanel()
	{
		GetComponent<UIPanel>().Dismiss();
	}

	private void OnOkButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && this.onConfirm != null)
		{
			this.onConfirm(this.skillStock);
		}
	}

	private void OnCancelButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.DismissPanel();
		}
	}
}
