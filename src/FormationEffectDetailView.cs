/*
 * Popup that lists a formation's stat effects per position, one scroll row for each stat that
 * changes anywhere. Initialize wires the title and close button once. Open activates the object
 * and fills it through SetParams; Close, or a tap on the close button, clears the list and
 * deactivates it. Each cell is a coloured percent text built by SetParameterText.
 */
using Solleren.Extensions;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using System;
using System.Linq;
using UnityEngine;

public class FormationEffectDetailView : MonoBehaviour
{
	private enum StatusColorType
	{
		Negative = -1,
		Positive = 1
	}

	private const int DisplayMaxColumn = 4;

	[SerializeField]
	private CommonPanelBackground background;

	[SerializeField]
	private EZGUI.UIButton closeButton;

	[SerializeField]
	private GameObject formationStatusEffectRatioItemPrefab;

	[SerializeField]
	private FormationStatusEffectRatioColumn topStatusEffectRatioColumn;

	[SerializeField]
	private CommonUIScrollList scrollList;

	public void Initialize()
	{
		this.background.Title = TermDefinition.Instance.FormationEffectDetail;
		this.closeButton.Text = TermDefinition.Instance.Close;
		this.closeButton.SetInputDelegate(new EZGUI.EZInputDelegate(this.OnCloseButton));
		this.scrollList.snap = false;
	}

	public void SetParams(FormationMaster formation)
	{
		// The background's own close button is hidden; closeButton handles closing instead.
		this.background.CloseButton.Hide(true);
		this.topStatusEffectRatioColumn.SetHeaderData(formation);
		this.SetScrollList(formation);
	}

	private void SetScrollList(FormationMaster formation)
	{
		this.scrollList.ClearList(true);
		this.scrollList.snap = false;
		formation.GetFormationRatioColumns().ForEach(delegate(System.Collections.Generic.List<FormationRatio> formationRatioColmun, int index)
		{
			if (formationRatioColmun.Any((FormationRatio ratio) => ratio.Status != 0.0))
			{
				GameObject itemObject = Utility.Instantiate(null, this.formationStatusEffectRatioItemPrefab);
				EZGUI.UIListItemContainer listItem = itemObject.GetComponent<EZGUI.UIListItemContainer>();
				FormationStatusEffectRatioColumn column = itemObject.GetComponent<FormationStatusEffectRatioColumn>();
				column.SetData(formation.GetParameterName(index), this.SetParameterText(formationRatioColmun[0]), this.SetParameterText(formationRatioColmun[1]), this.SetParameterText(formationRatioColmun[2]));
				this.scrollList.AddItem(listItem);
			}
			// index counts every column, skipped ones too, so snapping turns on once index 5 is
			// reached even if fewer rows were added.
			if (!this.scrollList.snap && index > DisplayMaxColumn)
			{
				this.scrollList.snap = true;
			}
		});
	}

	private bool CheckEffectParameter(double advancedStatus, double middleStatus, double rearStatus)
	{
		return advancedStatus != 0.0 || middleStatus != 0.0 || rearStatus != 0.0;
	}

	/// <summary>
	/// Zero status gives the unchanged term. Influence 1 and -1 pick opposite colour tags for the
	/// same sign, and other influences get no tag. For example, status -5 with influence 1 gives
	/// the first tag plus PercentDown formatted with 5.
	/// </summary>
	private string SetParameterText(FormationRatio formationRatio)
	{
		string text = string.Empty;
		double status = formationRatio.Status;
		if (status == 0.0)
		{
			return TermDefinition.Instance.Unchange;
		}
		int influence = formationRatio.Influence;
		if (influence != -1)
		{
			if (influence == 1)
			{
				text += ((status <= 0.0) ? "[#FF3C3C]" : "[#008DE6]");
			}
		}
		else
		{
			text += ((status <= 0.0) ? "[#008DE6]" : "[#FF3C3C]");
		}
		string format = (status <= 0.0) ? TermDefinition.Instance.PercentDown : TermDefinition.Instance.PercentUp;
		text += string.Format(format, Math.Abs(status));
		return text;
	}

	/// <summary>
	/// Acts only on tap events; other pointer events are ignored.
	/// </summary>
	private void OnCloseButton(ref EZGUI.POINTER_INFO ptr)
	{
		if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.scrollList.ClearList(true);
			this.Close();
		}
	}

	public void Open(FormationMaster formation)
	{
		Utility.SetActiveRecursively(base.gameObject, true);
		this.SetParams(formation);
	}

	public void Close()
	{
		this.scrollList.ClearList(true);
		Utility.SetActiveRecursively(base.gameObject, false);
	}
}
