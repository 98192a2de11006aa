/*
 * Shows a formation's stat effects as a table: the header row gets the formation itself, then the
 * scroll list is cleared and rebuilt with one row per effect column. Snapping is turned off before
 * rows are added.
 */
using Solleren.Extensions;
using Solleren.TSS.RPC;
using System.Linq;
using UnityEngine;

public class FormationEffectDetailTable : MonoBehaviour
{
	[SerializeField]
	private GameObject formationStatusEffectRatioItemPrefab;

	[SerializeField]
	private FormationStatusEffectRatioColumn topStatusEffectRatioColumn;

	[SerializeField]
	private CommonUIScrollList scrollList;

	private void Start()
	{
	}

	public void SetFormation(FormationMaster formation)
	{
		this.topStatusEffectRatioColumn.SetHeaderData(formation);
		this.scrollList.ClearList(true);
		this.scrollList.snap = false;
		formation.GetFormationRatioColumns().ForEach(delegate(System.Collections.Generic.List<FormationRatio> formationRatioColmun, int index)
		{
			// Columns whose ratios are all zero are skipped; a shown column is read at indexes 0
			// to 2, so it needs at least three ratios.
			if (formationRatioColmun.Any((FormationRatio ratio) => ratio.Status != 0.0))
			{
				FormationStatusEffectRatioColumn column = Utility.InstantiateGetComponent<FormationStatusEffectRatioColumn>(null, this.formationStatusEffectRatioItemPrefab);
				EZGUI.UIListItemContainer listItem = column.GetComponent<EZGUI.UIListItemContainer>();
				column.SetData(formationRatioColmun[0], formationRatioColmun[1], formationRatioColmun[2]);
				this.scrollList.AddItem(listItem);
			}
		});
	}
}
