/*
 * Builds five label/value text rows and fills them from the sortie model's current troop status.
 * Call order matters: Initialize supplies the models, and CreateDispatchUnitData creates the rows.
 * Until the rows exist, OnUpdateUnitData only logs. Value row 0 holds the arrival time, rewritten
 * every frame by Update. Rows 1–4 are rewritten by UpdateParam when data is set and again every
 * updateInterval seconds by a coroutine that runs while the object is enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using EZGUI;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Infrastructure;

public class SortieDataListView:EventDrivenBehavior
{
	/// <summary>
	/// Row 0's value is the arrival time; rows 1–4 take the model's value texts in order.
	/// </summary>
	private const int dispatchUnitDataCols = 5;//部隊派遣情報のカラム数

	/// <summary>
	/// This is the number of seconds between coroutine refreshes of rows 1–4.
	/// </summary>
	[SerializeField]
	private int updateInterval = 2;


	[SerializeField]
	private GameObject dispatchUnitDataItemPrefab;

	private List<SpriteText>	dispatchDataLabelList;
	private List<SpriteText>	dispatchDataValueList;
	private UnitTroopStatus 	currentUnitTroopStatus;
	private CardModelBase		cardModel;
	private MapModelBase		mapModel;

	void Update()
	{
		if ( currentUnitTroopStatus != null )
		{
			UpdateArrivalTimeText();
		}
	}

	public void Initialize(MapModelBase mapModel, CardModelBase cardModel)
	{
		this.cardModel = cardModel;
		this.mapModel = mapModel;
	}

	/// <summary>
	/// A null status clears every row and drops the cached status, which stops the per-frame
	/// arrival update.
	/// </summary>
	public void OnUpdateUnitData()
	{
		if( !this.gameObject.IsActive())
		{
			return;
		}

		UnitTroopStatus status = this.mapModel.SortieModel.CurrentUnitTroopStatus;
		if ( status == null )
		{
			CustomDebug.Log("data(CurrentUnitTroopStatus) is null!");
			currentUnitTroopStatus = null;
			ClearDispatchUnitData();
			return;
		}
		// The rows exist only after CreateDispatchUnitData; before that, the status is not
		// displayed.
		if(this.dispatchDataLabelList == null || this.dispatchDataValueList == null)
		{
			CustomDebug.Log(string.Format("dispatchDataLabelList:{0}, dispatchDataValueList:{1}", dispatchDataLabelList, dispatchDataValueList));
		}
		else if(this.dispatchDataLabelList != null && this.dispatchDataValueList != null)
		{
			CustomDebug.Log(string.Format("SetDispatchUnitData {0}", status.ToJson()));
			SetDispatchUnitData(status);													
		}
	}
	
	public void CreateDispatchUnitData()
	{
		CustomDebug.Log("CreateDispatchUnitData");
		float itemInterval = 32;
		// Rows are built only when both lists are null, so repeated calls don't duplicate them.
		if (this.dispatchDataLabelList == null && this.dispatchDataValueList == null)
		{
			CustomDebug.Log("CreateDispatchUnitData:dispatchDataLabelList == null && dispatchDataValueList == null");

			dispatchDataLabelList = new List<SpriteText>();
			dispatchDataValueList = new List<SpriteText>();
			for(int i=0; i < dispatchUnitDataCols; i++)
			{	
				GameObject dispatchUnitDataItem = GameObject.Instantiate(this.dispatchUnitDataItemPrefab) as GameObject;
				dispatchUnitDataItem.transform.parent = this.transform;
				// The rows are stacked downward 16 units apart: y = 32, 16, 0, -16, -32, each at z
				// -0.1.
				dispatchUnitDataItem.transform.localPosition = new Vector3(0, itemInterval, -0.1f);
				itemInterval-=16;
				// The item prefab must have children named "Label" and "Value", each carrying a
				// SpriteText.
				dispatchDataLabelList.Add(dispatchUnitDataItem.transform.FindChild("Label").GetComponent<SpriteText>());
				dispatchDataValueList.Add(dispatchUnitDataItem.transform.FindChild("Value").GetComponent<SpriteText>());
			}
		}
	}

	private void SetDispatchUnitData(UnitTroopStatus data)
	{
		currentUnitTroopStatus = data;

		List<SpriteText> labelList = this.dispatchDataLabelList;
		List<string> labels = this.mapModel.SortieModel.GetDispatchDataLabels();

		for (int i=0; i < labelList.Count; i++)
		{
			// Rows beyond the model's label count are blanked; with three labels, rows 3 and 4 are
			// empty.
			labelList[i].Text = (i >= labels.Count) ? string.Empty : labels[i];
		}
		UpdateArrivalTimeText();
		UpdateParam();
	}

	private void UpdateParam()
	{
		if (this.mapModel != null && this.mapModel.SortieModel != null)
		{
			UnitTroopStatus status = this.mapModel.SortieModel.CurrentUnitTroopStatus;
			if (status != null)
			{
				List<SpriteText> valueList = this.dispatchDataValueList;
				List<string> paramText = new List<string>();
				if (this.mapModel.SortieModel.CurrentUnit != null)
				{
					// Without a current unit, paramText stays empty and the loop below blanks rows
					// 1–4.
					paramText = this.mapModel.SortieModel.GetDispatchDataValueTexts(status, this.mapModel.SortieModel.CurrentUnit.GetCombatPower(this.cardModel, true));
				}
				// The loop starts at 1 because row 0 is reserved for the arrival time. Row i shows
				// paramText[i-1], so row 4 shows paramText[3].
				for (int i = 1; i < valueList.Count; i++)
				{
					valueList[i].Text = (i - 1 >= paramText.Count) ? string.Empty : paramText[i - 1];
				}
			}
		}
	}

	/// <summary>
	/// This loops until OnDisable stops it. It is started by name, so StopCoroutine with the same
	/// string can end it.
	/// </summary>
	private IEnumerator UpdateStatus()
	{
		while(true)
		{
			yield return new WaitForSeconds(updateInterval);
			UpdateParam();
		}
	}

	private void UpdateArrivalTimeText()
	{
		if ( this.dispatchDataValueList == null || dispatchDataValueList.Count <= 0 || currentUnitTroopStatus == null)
		{
		    return;
		}
		string colorGorOverProtection = string.Empty;

		// While a beginner-protection date is set, the arrival time is prefixed with a red colour
		// tag.
		if(GameModel.Current.User.BeginnerProtectedDate != null)
		{
			colorGorOverProtection = "[#FF3C3C]";  
		}

		TimeSpan timeSpan;

		// A unit already in the battle queue shows its remaining time from now. Otherwise it shows
		// the full move time, read as seconds from the status.
		QueueBattle queueBattle = cardModel.BattleQueue.GetByUnitID(currentUnitTroopStatus.UnitId);
		if(queueBattle == null)
		{
			timeSpan =  TimeSpan.FromSeconds( currentUnitTroopStatus.UnitMoveTime );
		}
		else
		{
			timeSpan = queueBattle.GetRemainingTime( GameModel.Current.Now );
		}

		dispatchDataValueList[0].Text = colorGorOverProtection + SortieModel.GetArrivalTimeString(timeSpan);
	}

	private void ClearDispatchUnitData()
	{
		if (this.dispatchDataLabelList != null)
		{
			foreach (SpriteText st in this.dispatchDataLabelList)
			{
				// GetComponentsInChildren includes the row's own SpriteText, so both the row and
				// any nested texts are cleared.
				foreach (SpriteText amst in st.GetComponentsInChildren<SpriteText>())
				{
					amst.Text = string.Empty;
				}
			}
		}
		if (this.dispatchDataValueList != null)
		{
			foreach (SpriteText sv in this.dispatchDataValueList)
			{
				foreach (SpriteText asvt in sv.GetComponentsInChildren<SpriteText>())
				{
					asvt.Text = string.Empty;
				}
			}
		}
	}

	private void OnEnable()
	{
		// Text from the previous showing is wiped before the refresh coroutine starts again.
		ClearDispatchUnitData();
		
		StartCoroutine("UpdateStatus");
	}

	private void OnDisable()
	{
		StopCoroutine("UpdateStatus");
	}
}
