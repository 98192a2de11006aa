/*
 * Shows a panel of alliances the user can ask to join. RefleshView fills it from a given list, the
 * search button swaps in paged search results, and the join button sends one request for every
 * checked alliance not yet requested. CreateList rebuilds the row views for each list or page.
 * Check state lives on the IsChecked flags of the RecommendedAlliance objects, which RefleshView
 * and SetupPageList clear. The type field decides whether join requests read the user's
 * recommended list or its search result list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EZGUI;

using UnityEngine;

using Solleren.IteratorTasks;
using Solleren.TSS.Models;

public class RecommendedAllianceView : MonoBehaviour {
	[SerializeField]
	private SpriteText header;
	[SerializeField]
	private SpriteText comment;
	[SerializeField]
	private UIButton checkAllButton;
	[SerializeField]
	private UIButton requestCheckedButton;
	[SerializeField]
	private UIButton closeButton;
	[SerializeField]
	private UIButton searchButton;
	[SerializeField]
	private List<UIButton> pagerButtons;
	/// <summary>
	/// Number of search result pages, rounded up from the result count; set by DisplaySearchResult.
	/// </summary>
	private int CurrentPagerNum;
	[SerializeField]
	private CommonUIScrollList recommendedAllianceList;

	private List<RecommendedAllianceItemView> itemList = new List<RecommendedAllianceItemView>();
	public List<RecommendedAllianceItemView> ItemList {
		get { return itemList; }
	}

	private RecommendedAllianceEventController eventInterface;

	private const Int32 MaxRecommendedAlliance = 4;
	/// <summary>
	/// Rows shown on one page of search results.
	/// </summary>
	private const Int32 MaxPageItemNum = 10;
	private const Int32 MaxPagerNum = 5;

	private enum Type {
		Recommended,
		SearchResult
	}

	/// <summary>
	/// Chooses which model list join requests read. It starts as Recommended, the enum's default,
	/// and DisplaySearchResult sets it to SearchResult; RefleshView does not reset it.
	/// </summary>
	private Type type;

	#region Public Method

	/// <summary>
	/// Clears the user's search conditions (mood, experience, keyword) and resets every IsChecked
	/// flag so rows start unchecked. It then builds the rows and wires the four buttons.
	/// </summary>
	public void RefleshView(RecommendedAllianceEventController eventInterface, List<Solleren.TSS.RPC.RecommendedAlliance> allianceList) {
		GameModel.Current.User.MoodId = 0;
		GameModel.Current.User.ExperienceId = 0;
		GameModel.Current.User.Keyword = null;

		this.eventInterface = eventInterface;


		gameObject.GetComponent<UIPanel>().Dismiss();

		header.Text = TermDefinition.Instance.RecommendedAlliance;
		comment.Text = TermDefinition.Instance.RecommendedAllianceComment;

		requestCheckedButton.Text = TermDefinition.Instance.JoinRequestCheckedItem;
		checkAllButton.Text = TermDefinition.Instance.CheckAllItem;
		searchButton.Text = TermDefinition.Instance.Search;

		foreach(var alliance in allianceList) {
			alliance.IsChecked = false;
		}

		CreateList(allianceList);

		checkAllButton.SetInputDelegate(OnCheckAllButton);
		requestCheckedButton.SetInputDelegate(OnJoinRequestCheckedButton);
		closeButton.SetInputDelegate(OnCloseButton);
		searchButton.SetInputDelegate(OnSearchButton);
	}

	/// <summary>
	/// Discards existing rows before adding new ones, so the list holds only the given alliances.
	/// Each row gets its position i within this list, not within the whole result set.
	/// </summary>
	public void CreateList(List<Solleren.TSS.RPC.RecommendedAlliance> alliances) {
		itemList.Clear();
		recommendedAllianceList.ClearList(true);

		var recommendedAllianceView = gameObject.GetComponent<RecommendedAllianceView>();

		for(int i = 0; i < alliances.Count; i++) {
			var listItem = CreateListItem();
			RecommendedAllianceItemView itemView = (RecommendedAllianceItemView)listItem.Data;
			itemView.SetAlliance(eventInterface, alliances[i], recommendedAllianceView, i);
			itemList.Add(itemView);
			recommendedAllianceList.AddItem(listItem);
		}
	}
	#endregion

	#region Private Method

	/// <summary>
	/// Loads and instantiates the row prefab and stores its item view in the container's data,
	/// which CreateList casts back.
	/// </summary>
	private UIListItemContainer CreateListItem() {
		var resource = Resources.Load("City/Prefabs/RecommendedAllianceItem");
		var gameObject = Instantiate(resource) as GameObject;
		var itemView = gameObject.GetComponent<RecommendedAllianceItemView>();
		var uiItem = itemView.gameObject.GetComponent<UIListItemContainer>();
		uiItem.data = itemView;

		return uiItem;
	}

	// 表示しているすべての項目のチェックを切り替える
	private void OnCheckAllButton(ref POINTER_INFO ptr) {
		// If every row is already checked, the tap unchecks all; otherwise it checks all. For
		// example, with 2 of 3 checked, all become checked and the label switches to the uncheck
		// text. With no rows, All is true, so the uncheck branch runs.
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if(itemList.All(x => x.IsChecked())) {
				foreach(var item in itemList) {
					item.SetCheck(false);
				}
				checkAllButton.Text = TermDefinition.Instance.CheckAllItem;
			} else {
				foreach(var item in itemList) {
					item.SetCheck(true);
				}
				checkAllButton.Text = TermDefinition.Instance.UncheckAllItem;
			}
		}
	}

	/// <summary>
	/// Keeps the label in step after single rows change: it shows the uncheck text only when every
	/// row is checked.
	/// </summary>
	public void UpdateCheckAllButtonState() {
		if(itemList.All(x => x.IsChecked())) {
			checkAllButton.Text = TermDefinition.Instance.UncheckAllItem;
		} else {
			checkAllButton.Text = TermDefinition.Instance.CheckAllItem;
		}
	}

	// 加入申請ボタンが押された際の処理
	private void OnJoinRequestCheckedButton(ref POINTER_INFO ptr) {
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {

			// The selection is read from the model list's IsChecked and IsJoinRequested flags, not
			// from itemList, so it covers whichever list type points at.
			List<Solleren.TSS.RPC.RecommendedAlliance> recommendationAllianceResult = null;
			switch(type) {
			case Type.Recommended:
				recommendationAllianceResult = GameModel.Current.User.RecommendedAllianceList;
				break;
			case Type.SearchResult:
				recommendationAllianceResult = GameModel.Current.User.SearchRecommendationAllianceResultList;
				break;
			}

			if(recommendationAllianceResult.Any(x => !x.IsJoinRequested && x.IsChecked)) {
				string message = null;
				// Exactly one pending checked alliance gets a confirmation naming it; two or more
				// get the generic message.
				if(recommendationAllianceResult.Where(x => !x.IsJoinRequested && x.IsChecked).Count() == 1) {
					// 1同盟のみ申請する場合
					var alliance = recommendationAllianceResult.Where(x => !x.IsJoinRequested && x.IsChecked).First().Alliance;
					message = string.Format(TermDefinition.Instance.ConfirmJoinRequest, alliance.AllianceName);
				} else {
					// 複数同盟申請する場合
					message = TermDefinition.Instance.ConfirmJoinRequestAll;
				}

				// The dialog closes right after OnJoinRequestAccepted starts the request, before
				// the server answers.
				eventInterface.JoinRequestDialogPanelView.Open(message,
					(string str)=> {
						OnJoinRequestAccepted(str);
						// 加入申請ダイアログを閉じる
						eventInterface.JoinRequestDialogPanelView.Close();
					}
				);
				NGUIRoot.Instance.RefreshEZGUIColliders(true);
				return;
			}

			// すべて申請中の場合
			if(recommendationAllianceResult.All(x => x.IsJoinRequested)) {
				GameModel.Current.ShowDialog(
					TermDefinition.Instance.RecommendedAllianceNotFound,
					new CommonDialogWindow.ButtonStruct(
						TermDefinition.Instance.Close,
						f => {
							GameModel.Current.CloseDialog();
							Close();
						},
						null
						),
					null
				);
				return;
			}

			// 表示しているすべての項目をチェックしていない場合
			GameModel.Current.ShowDialog(
				TermDefinition.Instance.RecommendedAllianceNotChecked,
				new CommonDialogWindow.ButtonStruct(
					TermDefinition.Instance.Close,
					f => {
						GameModel.Current.CloseDialog();
					},
					null
					),
				null
			);

		}
	}

	// 加入申請が承諾された場合の処理
	private void OnJoinRequestAccepted(string comment) {
		// Rebuilds the same selection as at confirmation time: checked and not yet requested.
		List<Solleren.TSS.RPC.RecommendedAlliance> recommendationAllianceResult = null;
		switch(type) {
		case Type.Recommended:
			recommendationAllianceResult = GameModel.Current.User.RecommendedAllianceList;
			break;
		case Type.SearchResult:
			recommendationAllianceResult = GameModel.Current.User.SearchRecommendationAllianceResultList;
			break;
		}

		GameModel.Current.IndicatorController.BeginIndicator();
		// Sends all selected alliances in one call. The indicator ends on both success and error,
		// but only success shows the sent dialog and closes this view.
		GameModel.Current.User.RequestJoinAllianceAll(comment, recommendationAllianceResult.Where(x => x.IsChecked && !x.IsJoinRequested).ToList()).OnComplete(x => {
			GameModel.Current.IndicatorController.EndIndicator();
			if(x.Error == null) {
				GameModel.Current.ShowDialog(
					TermDefinition.Instance.SentJoinRequest,
					new CommonDialogWindow.ButtonStruct(
						TermDefinition.Instance.Close,
						f => {
							GameModel.Current.CloseDialog();
							Close();
						},
						null
						),
					null
				);
			}
		});
	}

	private void OnJoinRequestDeclined() {
		GameModel.Current.CloseDialog();
	}

	// 閉じるボタンが押された場合の処理
	private void OnCloseButton(ref POINTER_INFO ptr) {
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			// Records on the user model that the panel was closed by the user, then destroys it.
			GameModel.Current.User.DoNotOpenRecommendedAlliancePanel = true;
			Close();
		}
	}
	
	// もっと探す・条件を変えて検索ボタンが押された場合の処理
	private void OnSearchButton(ref POINTER_INFO ptr) {
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			
			// The callback runs the search. On error the search dialog stays open and the list is
			// unchanged.
			eventInterface.SearchDialogPanelView.Open(
				eventInterface,
				() => {
					GameModel.Current.IndicatorController.BeginIndicator();
					GameModel.Current.User.SearchRecommendationAllianceAsync().OnComplete(t => {
						GameModel.Current.IndicatorController.EndIndicator();
						if(t.Error == null) {
							eventInterface.SearchDialogPanelView.Close();
							DisplaySearchResult();
						}
					});
				}
			);
			NGUIRoot.Instance.RefreshEZGUIColliders(true);
		}
	}

	private void DisplaySearchResult() {
		type = Type.SearchResult;

		var resultList = GameModel.Current.User.SearchRecommendationAllianceResultList;
		int itemListCount = resultList.Count;
		// Page count rounds up: 23 results give 23 / 10 = 2, plus one for the remainder 3, so 3
		// pages.
		CurrentPagerNum = itemListCount / MaxPageItemNum;

		if((itemListCount % MaxPageItemNum) > 0) {
			CurrentPagerNum ++;
		}

		// Only the first CurrentPagerNum buttons are shown; pages beyond pagerButtons.Count have
		// no button.
		for(int i = 0; i < pagerButtons.Count; i++) {
			pagerButtons[i].gameObject.SetActive(i < CurrentPagerNum);
			pagerButtons[i].Text = (i + 1).ToString();
			// Copy of i so each delegate keeps its own page; the for loop variable is shared
			// across iterations.
			var index = i;
			pagerButtons[i].SetInputDelegate((ref POINTER_INFO ptr) => {
				if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
					SetupPageList(index);
				}
			});
		}

		SetupPageList(0);
	}

	private void SetupPageList(int pageNumber) {
		for(int i = 0; i < pagerButtons.Count; i++) {
			pagerButtons[i].SetControlState(UIButton.CONTROL_STATE.NORMAL);
		}
		pagerButtons[pageNumber].SetControlState(UIButton.CONTROL_STATE.ACTIVE);

		var resultList = GameModel.Current.User.SearchRecommendationAllianceResultList;
		// Clearing every flag on a page change drops checks on other pages, so a join request
		// covers only the page shown.
		foreach(var alliance in resultList) {
			alliance.IsChecked = false;
		}

		int listHeadIndex = pageNumber * MaxPageItemNum;
		int getListCount = MaxPageItemNum;
		// Trims the last page: page 2 (zero-based) of 23 results starts at 20, and 30 >= 23, so
		// the count drops by 7 to 3. With 0 results, page 0 yields GetRange(0, 0), an empty list.
		if(listHeadIndex + getListCount >= resultList.Count) {
			getListCount -= (listHeadIndex + getListCount) - resultList.Count;
		}

		List<Solleren.TSS.RPC.RecommendedAlliance> result = resultList.GetRange(listHeadIndex, getListCount);

		CreateList(result);
		recommendedAllianceList.ScrollListTo(0.0f);
		UpdateCheckAllButtonState();
	}

	public void Close() {
		// Unity's overloaded null check also catches an already destroyed object.
		if(gameObject != null) {
			Destroy(gameObject);
		}
	}
	#endregion
}
