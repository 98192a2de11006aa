/*
 * Extends CommonUIScrollList into a list that loads pages when pulled past either end. Items are
 * kept in the order top edge, page rows, bottom edge, margin filler. Update watches the mover's
 * offset and, past a threshold, enters a loading state, starts a pager spinner and reports the
 * edge to the delegate. The owner fills PageItemData and then calls TurnToNextPage, TurnToPrevPage
 * or RefreshPage, which build rows from the sorted data and end the loading state.
 */
using System.Collections.Generic;
using UnityEngine;
using EZGUI;

using Solleren.TSS.Constant;

/// <summary>
/// ページネイトされたUIScrollList
/// 引っ張った際に挙動、上下左右を切り替え可能。
/// </summary>
public class CommonUIPagedScrollList : CommonUIScrollList
{
	#region Components

	[SerializeField]
	private UIListItemContainer topEdgeListItem = null;

	[SerializeField]
	private UIListItemContainer bottomEdgeListItem = null;

	[SerializeField]
	private UIListItemContainer marginListItem = null;

	[SerializeField]
	private CommonScrollPager pagerPrefab = null;

	[SerializeField]
	private UIListItemContainer pageItemPrefab = null;

	#endregion Components


	#region Events Observer

	public enum Event
	{
		TopEdgeLoadingStart,
		BottomEdgeLoadingStart
	}

	public delegate void PagedScrollListDelegate(Event evt);
	private PagedScrollListDelegate pagedScrollListDel;
	/// <summary>
	/// リストが画面端に行った際に呼び出されるイベントを設定する
	/// </summary>
	public void SetPagedScrollListDelegate(PagedScrollListDelegate del)
	{
		pagedScrollListDel = del;
	}

	private void OnFlickEdge(Event evt)
	{
		if (pagedScrollListDel != null)
		{
			pagedScrollListDel(evt);
		}
	}

	#endregion Events

	#region Parameters
	[SerializeField]
	private int numberPerPage = 20;

	/// <summary>
	/// キーがDelta、値に文言
	/// </summary>
	public Dictionary<int, string> PageItemData = new Dictionary<int, string>();

	/// <summary>
	/// Keys of the rows now shown, kept in descending order, so [0] is the largest and the last is
	/// the smallest.
	/// </summary>
	private List<int> pageItemKeys = new List<int>();

	private CommonScrollPager topPager;
	private CommonScrollPager bottomPager;
	private bool isLoading = false;
	private bool isFlicked = false;
	/// <summary>
	/// Size of the bottom edge item along the scroll axis; a pull beyond it starts loading.
	/// </summary>
	private float edgeListItemSize;

	#endregion Parameters

	#region Methods
	protected override void Awake()
	{
		// トップの遊びを作る
		AddItem(topEdgeListItem);

		topPager = Instantiate(pagerPrefab) as CommonScrollPager;
		topPager.gameObject.transform.parent = topEdgeListItem.gameObject.transform;
		topPager.gameObject.transform.localPosition = new Vector3(0,14,0);
		topPager.ArrowDirection = CommonScrollPager.Direction.Top;
		topEdgeListItem.AddChild(topPager.gameObject);

		bottomPager = Instantiate(pagerPrefab) as CommonScrollPager;
		bottomPager.gameObject.transform.parent = bottomEdgeListItem.gameObject.transform;
		bottomPager.gameObject.transform.localPosition = new Vector3(0, -14, 0);
		bottomPager.ArrowDirection = CommonScrollPager.Direction.Bottom;
		bottomEdgeListItem.AddChild(bottomPager.gameObject);
		AddItem(bottomEdgeListItem);

		AddItem(marginListItem);
		if (orientation == ORIENTATION.HORIZONTAL)
		{
			// BottomRight minus TopLeft, so the size is positive on the horizontal axis as Update's
			// thresholds expect.
			edgeListItemSize = bottomEdgeListItem.BottomRightEdge.x - bottomEdgeListItem.TopLeftEdge.x;
		}
		else
		{
			edgeListItemSize = bottomEdgeListItem.TopLeftEdge.y - bottomEdgeListItem.BottomRightEdge.y;
		}
		
	}

	protected override void Start()
	{
		StopLoading();
	}

	public override void OnEnable()
	{
		StopLoading();
	}

	public void ClearPageItems()
	{
		ResetMargin();

		pageItemKeys.Clear();

		// 先端、終端は落としたくない
		List<IUIListObject> removeItems = items.FindAll(i => { return !i.Equals(topEdgeListItem) && !i.Equals(bottomEdgeListItem) && !i.Equals(marginListItem); });
		for (int i = 0; i < removeItems.Count; i++)
		{
			RemoveItem(removeItems[i], true);
		}
	}

	/// <summary>
	/// 終端コンテナの1つ手前と末尾コンテナの1つ手前がmarginなので
	/// そこにUIListItemContainerを挿入する
	/// </summary>
	public void AddPageItem(UIListItemContainer item, bool last)
	{
		ResetMargin();
		if (last)
		{
			// E.g. with [top, a, b, bottom, margin], Count is 5 and index 3 puts the item just
			// before the bottom edge.
			InsertItem(item, Count - 2);
		}
		else
		{
			InsertItem(item, 1);
		}
	}

	/// <summary>
	/// 1ページ分のデータを貼り付ける
	/// </summary>
	private bool TurnToPage(int page)
	{
		// A false return skips StopLoading, so a loading state started by a pull stays on until
		// StopLoading is called.
		if(this.PageItemData.Count == 0)
		{
			return false;
		}
		var pageItemDataList = new List<KeyValuePair<int, string>>(this.PageItemData);

		// ソート
		pageItemDataList.Sort(delegate (KeyValuePair<int, string> a, KeyValuePair<int, string> b)
		{
			return b.Key - a.Key;
		});

		// ページ数から開始位置を算出
		int start = 0;
		int count = this.numberPerPage;
		if (page == 0)
		{
			// 最初のページ
			start = 0;
		}
		else if (page > 0)
		{
			// １つ前ページの最後のアイテムの次から取得
			int keyvalue = 0;
			if (pageItemKeys != null && pageItemKeys.Count != 0)
			{
				keyvalue = pageItemKeys[pageItemKeys.Count - 1];
			}
			start = pageItemDataList.IndexOf(pageItemDataList.Find(x => { return x.Key == keyvalue; })) + 1;
		}
		else
		{
			// 最初のアイテムの何番目か取得
			int keyvalue = 0;
			if (pageItemKeys != null && pageItemKeys.Count != 0)
			{
				keyvalue = pageItemKeys[0];
			}
			int indexOfFirstItem = pageItemDataList.IndexOf(pageItemDataList.Find(x => { return x.Key == keyvalue; }));

			// 先頭のアイテムがstartだった場合はそれ以上ページを戻さない
			if (indexOfFirstItem == 0)
			{
				return false;
			}

			// E.g. with 20 per page and the first shown row at index 30, page -1 gives start 10
			// and count 20; at index 12 it gives -8, so start becomes 0 and count 12.
			start = indexOfFirstItem + (page * this.numberPerPage);
			if (start < 0)
			{
				start = 0;
				count = indexOfFirstItem;
			}
		}

		// Caps count at what remains, e.g. 50 entries from start 40 give 10.
		if (pageItemDataList.Count - start < numberPerPage)
		{
			count = pageItemDataList.Count - start;
		}

		// データ取得
		List<KeyValuePair<int, string>> PageItemDataList = pageItemDataList.GetRange(start, count);
		if (PageItemDataList.Count == 0)
		{
			// 何も処理していないので、そのまま返す
			return false;
		}

		// 取得したデータで表示を作成
		int index = 0;
		// index restarts at 0 on each page and drives row shading; negative pages insert at 1 +
		// index, so new rows keep their order above the existing ones.
		foreach (KeyValuePair<int, string> item in PageItemDataList)
		{
			var newItem = Instantiate(pageItemPrefab) as UIListItemContainer;
			newItem.GetComponent<CommonPagedScrollListItem>().SetData(item.Value, index);
			if (page >= 0)
			{
				AddPageItem(newItem, true);
			}
			else
			{
				ResetMargin();
				InsertItem(newItem, 1 + index);
			}

			pageItemKeys.Add(item.Key);
			index++;
		}
		// 比較関数
		pageItemKeys.Sort((int x, int y) =>
		{
			return y.CompareTo(x);
		});

		SetupSliderPosition();
		isScrolling = false;
		StopLoading();
		return true;
	}

	/// <summary>
	/// ページ読み込みを止める
	/// </summary>
	public void StopLoading()
	{
		// While idle, only the top pager is deactivated; Update reactivates it when a top pull
		// starts.
		topPager.gameObject.SetActive(false);
		topPager.StopLoading();
		bottomPager.StopLoading();
		isLoading = false;
		touchScroll = true;
	}

	/// <summary>
	/// 最新のものが内容にページをアップデートする
	/// </summary>
	public bool RefreshPage()
	{
		ClearPageItems();
		return TurnToPage(0);
	}
	
	/// <summary>
	/// 次のページを読み込む
	/// </summary>
	public bool TurnToNextPage()
	{
		return TurnToPage(1);
	}

	/// <summary>
	/// 前のページを読み込む
	/// </summary>
	public bool TurnToPrevPage()
	{
		return TurnToPage(-1);
	}

	public override void LateUpdate()
	{
		if (isLoading)
		{
			//読込中はスクロールさせたくないので1時停止のタイマー
			lastTime = Time.realtimeSinceStartup;
		}
		else
		{
			base.LateUpdate();
		}
	}

	void Update()
	{
		// Runs before the loading check, so the filler is kept current even while loading.
		UpdateMargin();

		if (isLoading) return;

		//1フレーム辺りの移動量チェック
		float transPos;
		if (orientation == ORIENTATION.HORIZONTAL)
		{
			transPos = mover.gameObject.transform.localPosition.x;
		}
		else
		{
			transPos = mover.gameObject.transform.localPosition.y;
		}

		if (isFlicked == false)
		{
			// E.g. with edgeListItemSize 40 and amtOfPlay 200, a top load starts below -40 and a
			// bottom load above 240.
			if (transPos < -edgeListItemSize)
			{
				topPager.gameObject.SetActive(true);
				isFlicked = isLoading = true;
				touchScroll = false;
				topPager.StartLoading();
				OnFlickEdge(Event.TopEdgeLoadingStart);
			}
			else if (transPos > edgeListItemSize + this.amtOfPlay)
			{
				isFlicked = isLoading = true;
				touchScroll = false;
				bottomPager.StartLoading();
				OnFlickEdge(Event.BottomEdgeLoadingStart);
			}
		}
		else
		{
			// isFlicked blocks a second trigger until the mover comes back inside this band.
			if (-edgeListItemSize <= transPos && transPos <= edgeListItemSize + this.amtOfPlay)
			{
				isFlicked = false;
			}
		}
	}

	/// <summary>
	/// ページを引っ張ることのできる幅を表示
	/// </summary>
	private void UpdateMargin()
	{
		//遊びがまだあることを確認する
		if (this.amtOfPlay > 0f) return;

		// Sizes the filler child "CommonColumnBG" along the scroll axis; e.g. a viewable size of
		// 500, end spacing of 20 and ContentExtents of 300 give 221.
		SimpleSprite item = marginListItem.transform.FindChild("CommonColumnBG").GetComponent<SimpleSprite>();
		float endSpacing = ((!this.spacingAtEnds) ? 0.0f : (this.itemSpacingActual * 2.0f)) + (this.extraEndSpacingActual * 2.0f);
		if (orientation == ORIENTATION.HORIZONTAL)
		{
			var width = this.viewableAreaActual.x + endSpacing - this.ContentExtents + 1;
			item.SetSize(width, 100f);
		}
		else
		{
			var height = this.viewableAreaActual.y + endSpacing - this.ContentExtents + 1;
			item.SetSize(100f, height);
		}
		RepositionItems();

		HideSlider(true);
	}

	private void ResetMargin()
	{
		SimpleSprite item = marginListItem.transform.FindChild("CommonColumnBG").GetComponent<SimpleSprite>();
		// Called before rows are inserted or cleared; UpdateMargin regrows the filler on a later
		// frame if amtOfPlay is still not positive.
		item.SetSize(0, 0);

		HideSlider(false);
	}

	public void SetHeight(float height)
	{
		// Scrolls to index 1, the first row after the top edge, before the viewable height
		// changes.
		ScrollToItem(1, 0);
		viewableArea.y = height;
		SetupCameraAndSizes();
		CalcClippingRect();
		SetupSliderPosition();
		RepositionItems();

		// The collider matches the new viewable area, with zero depth.
		this.GetComponent<BoxCollider>().size = new Vector2(viewableArea.x, viewableArea.y);
	}

	#endregion
}
