/*
 * Shows a scrollable NGUI list of resident limited-time sale items, with a close button and a
 * button that switches every row between two time display modes. Open stores the event interface,
 * resets the mode, wires the buttons and records the scroll view's starting position, then calls
 * OnViewInitialize so the caller can fill the list through GenerateLimitedItemList. Generation
 * skips null and out-of-term items, creates one row per remaining item and lays out the table, or
 * shows the red caution message when no rows were made. The toggle flips currentType and pushes it
 * to every existing row.
 */
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;

public class ResidentLimitedItemView : NGUIBase {

	/// <summary>
	/// Mode that each Open starts in; the button then shows the expiration label, the name of the
	/// mode a click switches to.
	/// </summary>
	private readonly Constants.TimeDisplayType DefaultDisplayType = Constants.TimeDisplayType.RemainingTime;

	[SerializeField]
	private Prefab limitedItemListItemPrefab;

	[SerializeField]
	private NGUIButton closeButton;

	[SerializeField]
	private NGUIButton timeDisplayButton;

	[SerializeField]
	private UITable table;

	[SerializeField]
	private UIScrollView scrollView;

	[SerializeField]
	private UILabel cautionMessage;

    /// <summary>
    /// Rows in input order, each a child of the table; ClearItemList destroys them, while Finalize
    /// only drops the references.
    /// </summary>
    private List<ResidentLimitedItemListItem> listItemList = new List<ResidentLimitedItemListItem>();

    private Constants.TimeDisplayType currentType;

	private IResidentLimitedItemViewEvent eventInterface;

	private Vector3 defaultScrollPos = Vector3.zero;

	private UIPanel scrollViewPanel;

	public void Open(IResidentLimitedItemViewEvent eventInterface) {
		this.eventInterface = eventInterface;
				
		currentType = DefaultDisplayType;
		timeDisplayButton.Text = TermDefinition.Instance.DisplayExpirationTime;

		timeDisplayButton.SetOnClickDelegate(OnClickTimeDisplayButton);
		closeButton.SetOnClickDelegate(OnClickCloseButton);

		// Captured once so every rebuild in GenerateLimitedItemList can put the scroll view back
		// where it started.
		defaultScrollPos = scrollView.transform.localPosition;
		scrollViewPanel = scrollView.GetComponent<UIPanel>();
        
		// The bracketed hex prefix is NGUI colour markup applied to the message.
		cautionMessage.text = "[FF3C3C]" + TermDefinition.Instance.ResidentLimitedItemCautionMessage;

		// Called last, after buttons and scroll state are ready, so the handler can generate the
		// list at once.
		eventInterface.OnViewInitialize();
	}

	public void Finalize() {
        if (listItemList != null) {
            listItemList.Clear();
            listItemList = null;
        }
	}

	public bool HasItemList() {
		return listItemList.Count > 0;
	}

	public void ClearItemList() {
		foreach (ResidentLimitedItemListItem item in listItemList) {
            Destroy(item.gameObject);
        }
        listItemList.Clear();        
	}

	/// <summary>
	/// Also returns true for an empty list, since no row is found in term.
	/// </summary>
	public bool CheckAllListIsTimeOver() {
		foreach (ResidentLimitedItemListItem item in listItemList) {
			if (item.IsInTerm()) {
                return false;
            }
		}
		return true;
	}

	public void GenerateLimitedItemList(List<ResidentLimitedItem> residentLimitedItemList) {
		ResidentLimitedItem item = null;
		for (int i = 0, iCount = residentLimitedItemList.Count; i < iCount; i++) {
			item = residentLimitedItemList[i];
			if (item != null) {
				// Skips the item when Utility.DateIsInTerm rejects the current time against its
				// EndSaleDate, so no row is made for it.
				if (!Utility.DateIsInTerm(GameModel.Current.Now, item.EndSaleDate)) {
                    continue;
                }

				ResidentLimitedItemListItem limitedItem = NGUIUtility.CreateUI<ResidentLimitedItemListItem>(table.gameObject, limitedItemListItemPrefab.gameObject);
				if (limitedItem != null) {
					limitedItem.SetData(item, currentType, eventInterface);
					listItemList.Add(limitedItem);
				}
			}
		}

		// Rows are laid out before ResetPosition so the scroll bounds reflect the new content.
		table.Reposition();
		scrollView.ResetPosition();

		if (listItemList.Count > 0) {
            // Moves the table to the first row's x and positive y, then restores the scroll view;
            // e.g. a default position of (0, -120) gives a clip offset of (0, 120), so the visible
            // area matches the position at Open.
            Vector3 localPos = listItemList[0].transform.localPosition;
            localPos.y = Mathf.Abs(localPos.y);
            table.transform.localPosition = localPos;
            
            scrollView.transform.localPosition = defaultScrollPos;

            scrollViewPanel.clipOffset = new Vector2(defaultScrollPos.x, -defaultScrollPos.y);
        } else {
			// Reached when every input was null, out of term or failed to create.
			ShowCautionMessage();
		}
	}

	public void ShowCautionMessage() {
        Utility.SetActiveSelf(cautionMessage.gameObject, true);
    }

	private void SwitchListTimeDisplay(Constants.TimeDisplayType currentDisplayType) {
        foreach (ResidentLimitedItemListItem item in listItemList) {
            item.SwitchTimeText(currentDisplayType);
        }
	}

	private void OnClickCloseButton(NGUIButton button) {
		Finalize();
		eventInterface.OnViewClosed();
	}

	private void OnClickTimeDisplayButton(NGUIButton button) {
		string label = string.Empty;

		// Flips between the two modes; the label is set to the mode the next click will select.
		if (currentType == Constants.TimeDisplayType.RemainingTime) {
			currentType = Constants.TimeDisplayType.ArrivalTime;
			label = TermDefinition.Instance.DisplayRemainingTime;
		}
		else {
			currentType = Constants.TimeDisplayType.RemainingTime;
			label = TermDefinition.Instance.DisplayExpirationTime;
        }
        
        timeDisplayButton.Text = label;
        SwitchListTimeDisplay(currentType);
	}
}
