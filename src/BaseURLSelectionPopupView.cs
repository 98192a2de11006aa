/*
 * Runs a popup that lists base URLs in a centering scroll view and lets the user pick one.
 * Initialize must come first: it stores the event receiver and the starting selection, and it
 * wires the buttons and the centering callbacks. Open shows the popup and starts a coroutine that
 * rebuilds the rows, waits a frame and centers on the row matching the selection. When centering
 * finishes, the centered row's URL becomes the selection and every row is recolored. The accept
 * button passes that selection to the event receiver.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Solleren.Extensions;
using Solleren.TSS.Models;

/// <summary>
/// BaseURL選択ポップアップ
/// </summary>
public class BaseURLSelectionPopupView : NGUIBase
{

	/// <summary>Tile prefab object.</summary>
	[SerializeField]
	private GameObject baseURLSelectionListItemPrefab;
	/// <summary>UI grid used for tiling.</summary>
	[SerializeField]
	private UIGrid grid;
	/// <summary>Scroll view handling tile panning.</summary>
	[SerializeField]
	private UIScrollView scrollView;
	[SerializeField]
	private NGUIButton acceptButton;
	[SerializeField]
	private NGUIButton closeButton;

	[SerializeField]
	private UILabel titleLabel;

	[SerializeField]
	private UICenterOnChild uiCenterOnChild;

	IBaseURLSettingEvent eventController;

	List<BaseURLSelectionPopupListItem> itemList = new List<BaseURLSelectionPopupListItem>();
	/// <summary>
	/// Shared by the accept handler, row creation and recoloring; it changes only in Initialize and
	/// when centering finishes.
	/// </summary>
	string currentSelectedBaseURL = string.Empty;



	public void Initialize(IBaseURLSettingEvent eventController,  string baseURL)
	{
		this.eventController = eventController;
		currentSelectedBaseURL = baseURL;

		// 各ボタンのsettings
		Terms terms = TermDefinition.Instance;

		titleLabel.text = "BaseURL Select";
		acceptButton.Text = terms.Confirm;
		acceptButton.SetOnClickDelegate((button) => {
			// Reads the field at click time, so the value sent is whatever the last finished
			// centering chose.
			eventController.OnConfirmBaseURLButton(currentSelectedBaseURL);
		});

		closeButton.SetOnClickDelegate((button) => {
			Close();
		});

		// 中央に置いた要素を特定するハンドラを登録する
		uiCenterOnChild.onCenter = StartCenteringScrollList;
		uiCenterOnChild.onFinished = FinishedCenteringScrollList;
	}

	private void StartCenteringScrollList(GameObject callback)
	{
		CustomDebug.Log("Scroll onCenter");
		// Recolors with the previous selection while the scroll is still moving; the new selection
		// is applied in FinishedCenteringScrollList.
		RefreshView (currentSelectedBaseURL);
	}
	
	private void FinishedCenteringScrollList()
	{
		CustomDebug.Log("Scroll Finished");

		// 中央に来るはずの要素をもう一度確認する
		GameObject centerChild = uiCenterOnChild.centeredObject;
		// Assumes the centered child carries a list item component, as every row created in
		// SetBaseURL does.
		BaseURLSelectionPopupListItem centerChildListItemView = centerChild.GetComponent<BaseURLSelectionPopupListItem>();
		string baseURL = centerChildListItemView.BaseURL;

		currentSelectedBaseURL = baseURL;
		RefreshView( baseURL );
	}

	/// <summary>
	/// リストを作成して表示する
	/// </summary>
	private IEnumerator SetBaseURL(List<string> baseURLs)
	{
		ResetList();

		Transform centerTrans = null;

		// 各要素を生成しリストに追加する
		baseURLs.ForEach((x,i) => 
		{
			BaseURLSelectionPopupListItem baseURLSelectionPopupListItem = NGUIUtility.InstantiateGetComponent<BaseURLSelectionPopupListItem>( grid.gameObject, baseURLSelectionListItemPrefab );
			// Plain string comparison: if several URLs equal the selection, the last one becomes
			// the centering target, and if none does, centerTrans stays null.
			if( x == currentSelectedBaseURL)
			{
				centerTrans = baseURLSelectionPopupListItem.transform;
			}
			baseURLSelectionPopupListItem.SetData(x);
			itemList.Add(baseURLSelectionPopupListItem);
			grid.AddChild( baseURLSelectionPopupListItem.transform );
		});

		// 生成し終わるのを待つ
		yield return new WaitForEndOfFrame();

		// Recenter runs first, then CenterOn targets the row saved above.
		uiCenterOnChild.Recenter();
		uiCenterOnChild.CenterOn (centerTrans);
	}
	
	/// <summary>
	/// リストの中身を削除する
	/// </summary>
	private void ResetList()
	{
		// itemList is emptied before the grid children are destroyed, so later recoloring only
		// walks rows from the next build.
		itemList.Clear();

		List<Transform> trans = grid.GetChildList();
		
		// すでに何もなければ終了
		if( trans.Count == 0 )
		{
			return;
		}
		
		foreach(Transform t in trans)
		{
			grid.RemoveChild(t);
			t.parent = null;
			GameObject.Destroy(t.gameObject);	//Uitableにくっつくため明示的に消してやる。
		}
	}

	public void RefreshView(string currentSelectBaseURL)
	{
		SetBackgroundColorScrollList (currentSelectBaseURL);
	}

	void SetBackgroundColorScrollList(string currentSelectBaseURL)
	{
		foreach (var itemView in itemList) {
			itemView.SetBackgroundColor(currentSelectBaseURL);
		}
	}

	public void Open(List<string> baseURLs, string currentBaseURL)
	{
		Utility.SetActiveSelf(gameObject, true);
		NGUIRoot.Instance.RefreshEZGUIColliders (true);
		// Row building runs as a coroutine because it waits a frame before centering.
		StartCoroutine (SetBaseURL (baseURLs));
	}

	public void Close()
	{	
		Utility.SetActiveSelf(gameObject, false);
		NGUIRoot.Instance.RefreshEZGUIColliders (false);
	}
}
