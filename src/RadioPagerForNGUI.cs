/*
 * Builds a paged row of numbered buttons. Init creates five button instances under the root and
 * precomputes seven evenly spaced slots. SetData then reuses those buttons, relabelling and
 * repositioning them around the current page, with two ellipsis labels standing for skipped
 * ranges. Init must run before SetData, which returns early when no buttons exist. A click is
 * turned back into a zero-based page through the button's label text and reported through
 * PageChanged, unless SetData is in progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RadioPagerForNGUI : NGUIBase
{
	public enum Anchor
	{
		Left,
		Center
	}

	public event Action<int> PageChanged;
	public int CurrentPage { get { return currentPage; } }

	private const int pageMaxCount = 5; // 円の最大数

	[SerializeField]
	private GameObject pageButtonRoot = null;
	[SerializeField]
	private GameObject pageButtonPrefab = null;
	[SerializeField]
	private UILabel dotText1 = null;
	[SerializeField]
	private UILabel dotText2 = null;

	private Anchor anchor;
	private List<RadioPagerButtonForNGUI> pageButtonList = new List<RadioPagerButtonForNGUI>();
	private List<Vector3> buttonPositionList = new List<Vector3>();
	
	/// <summary>
	/// Set for the duration of SetData; clicks that arrive while it is set are ignored by
	/// OnPressSwitchPage.
	/// </summary>
	public bool isSetting;
	private int currentPage;
	
	private float pageButtonOffsetX = 70;


	//-----------------------------------------------------------------
	//! 初期化
	//-----------------------------------------------------------------
	public void Init( Anchor anchor )
	{
		this.anchor = anchor;

		buttonPositionList.Clear();
		// Seven slots rather than five, because the widest layout is five buttons plus two
		// ellipsis labels, each taking one slot 70 units apart (slot 3 sits at x = 210).
		for( int i = 0; i < pageMaxCount + 2; i++ )
		{
			buttonPositionList.Add( new Vector3( pageButtonOffsetX * i, 0, -5 ) );
		}
		
		// Create objects
		for( int i = 0; i < pageMaxCount; i++ )
		{
			var obj = Utility.InstantiateGetComponent<RadioPagerButtonForNGUI>( pageButtonRoot.gameObject, pageButtonPrefab );
			obj.transform.localPosition = new Vector3( 0, 0, 0 );
			obj.transform.localScale = new Vector3( 1, 1, 1 );
			obj.index = i;
			obj.Text = ( i + 1 ).ToString();
			obj.SetOnClickDelegate( this.OnPressSwitchPage );
			pageButtonList.Add( obj );
		}

		// Set dot texts
		dotText1.text = "...";
		dotText2.text = "...";
	}
	
	
	//-----------------------------------------------------------------
	//! セットデータ
	//-----------------------------------------------------------------
	public void SetData( int currentPageIndex, int pageCount )
	{
		this.isSetting = true;

		Utility.SetActiveRecursively( dotText1.gameObject, false );
		Utility.SetActiveRecursively( dotText2.gameObject, false );

		// SetData can run before Init; in that case the dot labels are already hidden at this
		// point and nothing else changes.
		if( pageButtonList.Count == 0 )	return;

		// Each button is hidden and given index -1, so the highlight search below matches only
		// buttons reassigned in this call.
		foreach( var p in pageButtonList )
		{
			Utility.SetActiveRecursively( p.gameObject, true );
			p.SetState( UIButtonColor.State.Hover );
			Utility.SetActiveRecursively( p.gameObject, false );
			p.index = -1;
		}

		
		int displayButtonCount = 0;

		// Five or fewer pages fit without ellipses: button i shows page i+1 in slot i.
		if( pageCount <= pageMaxCount )
		{
			for( int i = 0; i < pageCount; i++ )
			{
				Utility.SetActiveRecursively( pageButtonList[i].gameObject, true );
				pageButtonList[i].index = i;
				pageButtonList[i].Text = ( i + 1 ).ToString();
				pageButtonList[i].transform.localPosition = buttonPositionList[i];
			}
			displayButtonCount = pageCount;
		}
		else
		{
			// Holds buttons and dot labels in display order; the insertions place the dots between
			// the right buttons, and the loop after the branches assigns slots by list position.
			ArrayList activeObjectList = new ArrayList();
			var index = 0;
			
			// First page gives 1 2 3 … N, using four buttons and one ellipsis.
			if( currentPageIndex == 0 )
			{
				for( int i = 0; i < 3; i++, index++ )
				{
					pageButtonList[ index ].index = i;
					pageButtonList[ index ].Text  = ( i + 1 ).ToString();
					activeObjectList.Add( pageButtonList[ index ].gameObject );
				}
				
				activeObjectList.Insert( activeObjectList.Count, dotText1.gameObject );
				pageButtonList[ index ].index = pageCount - 1;
				pageButtonList[ index ].Text = pageCount.ToString();
				activeObjectList.Add( pageButtonList[ index ].gameObject );
				index++;
			}
			else if( currentPageIndex == ( pageCount - 1 ) )
			{
				pageButtonList[ index ].Text = "1";
				activeObjectList.Add( pageButtonList[ index ].gameObject );
				index++;
				
				activeObjectList.Insert( 1, dotText1.gameObject );
				for( int i = pageCount - 3; i <= pageCount - 1; i++, index++ )
				{
					pageButtonList[ index ].index = i;
					pageButtonList[ index ].Text = ( i + 1 ).ToString();
					activeObjectList.Add( pageButtonList[ index ].gameObject );
				}
			}
			else
			{
				// Shows the current page and its neighbours, then adds page 1 unless it is already
				// a neighbour, and adds dots only where at least one page is skipped. With 10
				// pages, index 4 gives 1 … 4 5 6 … 10, index 2 gives 1 2 3 4 … 10, and index 1
				// gives 1 2 3 … 10.
				for( int i = currentPageIndex - 1; i <= currentPageIndex + 1; i++, index++ )
				{
					pageButtonList[ index ].index = i;
					pageButtonList[ index ].Text  = ( i + 1 ).ToString();
					activeObjectList.Add( pageButtonList[ index ].gameObject );
				}
				
				if( currentPageIndex != 1 )
				{
					pageButtonList[ index ].index = 0;
					pageButtonList[ index ].Text  = "1";
					activeObjectList.Insert( 0, pageButtonList[ index ].gameObject );
					index++;
				}
				
				if( currentPageIndex > 2 )
				{
					activeObjectList.Insert( 1, dotText1.gameObject );
				}
				
				if( currentPageIndex < pageCount - 2 )
				{
					pageButtonList[ index ].index = pageCount - 1;
					pageButtonList[ index ].Text  = pageCount.ToString();
					activeObjectList.Add( pageButtonList[ index ].gameObject );
					index++;
				}
				
				if( currentPageIndex < pageCount - 3 )
				{
					activeObjectList.Insert( activeObjectList.Count - 1, dotText2.gameObject );
				}
			}
			
			// Slots follow list order, so displayButtonCount counts dot labels as well as buttons.
			int displayIndex = 0;
			foreach( GameObject obj in activeObjectList )
			{
				Utility.SetActiveRecursively( obj, true );
				obj.transform.localPosition = buttonPositionList[ displayIndex ];
				displayIndex++;
			}

			displayButtonCount = displayIndex;
		}
		
		// Locate own center
		switch( anchor )
		{
		case Anchor.Left:
			break;
			
		// Shifts the whole pager horizontally, using the displayed count and the first button's
		// sprite width. With width 50 and three items, the total is (50+70)*3 = 360 and the offset
		// is 0, so x = 120 - 180 = -60.
		case Anchor.Center:
			var pWidth = pageButtonList[0].GetComponent<RadioPagerButtonForNGUI>().Sprite.width;
			var width = (pWidth + pageButtonOffsetX) * displayButtonCount;
			var ofsetX = (displayButtonCount - 3) * (pWidth/2);
			var vec   = new Vector3( pWidth + pageButtonOffsetX - ( width / 2 ) + ofsetX, this.transform.localPosition.y, this.transform.localPosition.z );
			this.transform.localPosition = vec;
			break;
		}
		
		currentPage = currentPageIndex;
		
		// Set Highlight
		foreach( var p in pageButtonList )
		{
			p.SetState( UIButtonColor.State.Normal );
		}
		var target = pageButtonList.Find(x =>
		{
			return ( x.index == currentPage );
		});
		if( target != null )
		{
			target.SetState( UIButtonColor.State.Hover );
		}
		
		this.isSetting = false;
	}
	
	
	//-----------------------------------------------------------------
	//! ページ送りボタンが押された
	//-----------------------------------------------------------------
	private void OnPressSwitchPage( NGUIButton button )
	{
		if( !isSetting )
		{
			// The page is read back from the label, so a button showing 7 reports page 6;
			// currentPage keeps the one-based value until the next SetData.
			int.TryParse( button.Text, out currentPage );
			if( PageChanged != null )
				PageChanged(currentPage - 1);

			var pageButton = button.GetComponent<RadioPagerButtonForNGUI>();
		}
	}
}
