/*
 * Links radio tab buttons to the unit tab number in a SortieModel. Start stores each tab's index
 * in its data and labels it, taps write that index into CurrentTabNo, and Initialize must provide
 * the model first.
 */
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Models;

public class SortieTabController : MonoBehaviour {

	SortieModel sortieModel;
	
	[SerializeField]
	List<EZGUI.UIRadioBtn> tabList = new List<EZGUI.UIRadioBtn>();
	
	// Use this for initialization
	void Start () 
	{
		for (int i=0; i < tabList.Count; i++) 
		{
			// The index stored here is read back in OnTouchTab.
			tabList[i].data = i;
			tabList[i].SetInputDelegate(this.OnTouchTab);
			tabList[i].Text = TermDefinition.Instance.Unit + (i + 1).ToString();
		}
	}
	
	public void Initialize(SortieModel sortieModel)
	{
		this.sortieModel = sortieModel;
	}
	
	/// <summary>
	/// タブ押下
	/// </summary>
	/// <param name="ptr">Ptr.</param>
	public void OnTouchTab(ref EZGUI.POINTER_INFO ptr)
	{
		if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
		{
			EZGUI.UIRadioBtn radioBtn = ptr.targetObj.gameObject.GetComponent<EZGUI.UIRadioBtn>();
			sortieModel.CurrentTabNo = (int)radioBtn.data;
		}
	}
	
	/// <summary>
	/// 引数に応じたタブボタンを選択する
	/// </summary>
	/// <param name="tabNo">Tab no.</param>
	public void ChangeVillageTabList(int tabNo)
	{
		// tabNo must be a valid tab index.
		this.tabList[tabNo].Value = true;
		this.sortieModel.CurrentTabNo = tabNo;			
	}
	
	/// <summary>
	/// 城戦特性でタブのTabEnabledの可否を変更する
	/// </summary>
	public void ChangeUnitTabListEnabledForWar(int maxUnitNum)
	{
		for (int i=0; i < tabList.Count; i++) 
		{
			// Enables only the first maxUnitNum tabs: for 2, tabs 0 and 1.
			tabList[i].controlIsEnabled = (i < maxUnitNum) ? true : false;
		}
	}
}
