/*
 * Connects a fixed list of radio-button tabs, one per unit, to DungeonUnitSelectionView.
 * Initialize stores each tab's index in its data and labels it with the Unit term plus a 1-based
 * number. A tap forwards that index to OnChangeUnitTab and then fires OnTouchUnitSelectTabDelegate
 * if one is set.
 */
using System.Collections.Generic;
using UnityEngine;
using EZGUI;

public class DungeonTabController : MonoBehaviour
{
    [SerializeField]
    private List<UIRadioBtn> tabList = new List<UIRadioBtn>();
    private DungeonUnitSelectionView eventInterface;
    public System.Action OnTouchUnitSelectTabDelegate;

    public void Initialize(DungeonUnitSelectionView eventInterface)
    {
        this.eventInterface = eventInterface;

        for (int i = 0; i < tabList.Count; i++)
        {
            tabList[i].data = i;
            tabList[i].SetInputDelegate(OnTouchTab);
            tabList [i].Text = TermDefinition.Instance.Unit + (i + 1).ToString ();
        }
    }

    /// <summary>
    /// タブタップ時の切り替え処理
    /// </summary>
    public void OnTouchTab(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            UIRadioBtn tab = ptr.targetObj.gameObject.GetComponent<UIRadioBtn>();
            eventInterface.OnChangeUnitTab((int)tab.data);

            if (OnTouchUnitSelectTabDelegate != null)
            {
                OnTouchUnitSelectTabDelegate();
            }
        }
    }

    /// <summary>
    /// viewを更新する
    /// </summary>
    public void RefreshView(int tabNo, int maxUnitCount)
    {
        // tabNo must be a valid index into tabList. Tabs at index maxUnitCount and above are
        // disabled, so with 2 only tabs 0 and 1 stay enabled.
        tabList[tabNo].Value = true;
        eventInterface.OnChangeUnitTab(tabNo);

        for (int i = 0; i < tabList.Count; i++)
        {
            tabList[i].controlIsEnabled = i < maxUnitCount;
        }
    }
}
