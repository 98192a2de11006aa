/*
 * Scroll list with previous and next buttons that step the view one item past what is shown.
 * Initialize wires both buttons to tap handlers. Each handler finds the outermost active item on
 * its side, picks the neighbouring index clamped to the list bounds and scrolls to it with
 * ScrollToItem. CanPrevScroll and CanNextScroll compare the first or last item's edge, widened by
 * itemSpacing, against the viewable edge for the current orientation and direction. This tells
 * callers whether more content lies beyond either end.
 */
using UnityEngine;
using EZGUI;

public class CommonUISlideScrollList : CommonUIScrollList
{
    #region field

    [SerializeField]
    protected UIButton scrollPrevButton = null;

    [SerializeField]
    protected UIButton scrollNextButton = null;

    #endregion field

    #region property

    public UIButton PrevButton
    {
        get { return scrollPrevButton; }
    }

    public UIButton NextButton
    {
        get { return scrollNextButton; }
    }

    #endregion property

    #region method

    public void Initialize()
    {
        //controllerの初期化よりあとに、スクロールボタンにイベントをはる
        scrollPrevButton.SetInputDelegate(OnScrollPrevButton);
        scrollNextButton.SetInputDelegate(OnScrollNextButton);
    }

    public bool CanPrevScroll()
    {
        // The viewable edge is the list's world position plus or minus half the viewable size.
        // Example, horizontal TtoB_LtoR: list x 0 and width 400 give point -200, and item 0's left
        // edge at -230 with spacing 10 gives -240 < -200, so there is more to go back to. Any
        // other direction returns false.
        var item = GetItem(0);

        if (orientation == ORIENTATION.HORIZONTAL)
        {
            if (direction == DIRECTION.BtoT_RtoL)
            {
                float point = transform.position.x + viewableArea.x * 0.5f;
                float adjust = item.transform.position.x + item.BottomRightEdge.x;
                return point < adjust + itemSpacing;
            }
            else if (direction == DIRECTION.TtoB_LtoR)
            {
                float point = transform.position.x - viewableArea.x * 0.5f;
                float adjust = item.transform.position.x + item.TopLeftEdge.x;
                return adjust - itemSpacing < point;
            }
        }

        if (orientation == ORIENTATION.VERTICAL)
        {
            if (direction == DIRECTION.BtoT_RtoL)
            {
                float point = transform.position.y - viewableArea.y * 0.5f;
                float adjust = item.transform.position.y + item.BottomRightEdge.y;
                return adjust + itemSpacing < point;
            }
            else if (direction == DIRECTION.TtoB_LtoR)
            {
                float point = transform.position.y + viewableArea.y * 0.5f;
                float adjust = item.transform.position.y + item.TopLeftEdge.y;
                return point < adjust - itemSpacing;
            }
        }

        return false;
    }

    public bool CanNextScroll()
    {
        // Mirrors CanPrevScroll using the last item's far edge, so it is true while that item
        // reaches past the opposite side of the viewable area.
        var item = GetItem(Count - 1);

        if (orientation == ORIENTATION.HORIZONTAL)
        {
            if (direction == DIRECTION.BtoT_RtoL)
            {
                float point = transform.position.x - viewableArea.x * 0.5f;
                float adjust = item.transform.position.x + item.TopLeftEdge.x;
                return adjust - itemSpacing < point;
            }
            else if (direction == DIRECTION.TtoB_LtoR)
            {
                float point = transform.position.x + viewableArea.x * 0.5f;
                float adjust = item.transform.position.x + item.BottomRightEdge.x;
                return point < adjust + itemSpacing;
            }
        }

        if (orientation == ORIENTATION.VERTICAL)
        {
            if (direction == DIRECTION.BtoT_RtoL)
            {
                float point = transform.position.y + viewableArea.y * 0.5f;
                float adjust = item.transform.position.y + item.TopLeftEdge.y;
                return point < adjust + itemSpacing;
            }
            else if (direction == DIRECTION.TtoB_LtoR)
            {
                float point = transform.position.y - viewableArea.y * 0.5f;
                float adjust = item.transform.position.y + item.BottomRightEdge.y;
                return adjust + itemSpacing < point;
            }
        }

        return false;
    }

    //itemが画面内に見えているかを確認します
    private IUIListObject GetLowIndexItemInScreen()
    {
        // Walks from the end toward the front, so the lowest active index wins.
        IUIListObject ret = null;
        if (Count == 0)
        {
            return null;
        }
        for (int i = Count - 1; i >= 0; --i)
        {
            var item = GetItem(i);
            // The first item checked, index Count - 1, is taken even when inactive, so if no item
            // is active the method returns the last item.
            if (ret == null || Utility.IsActiveInHierarchy(item.gameObject) == true)
            {
                ret = GetItem(i);
            }
        }
        return ret;
    }

    //itemが画面内に見えているかを確認します
    private IUIListObject GetHighIndexItemInScreen()
    {
        IUIListObject ret = null;
        if (Count == 0)
        {
            return null;
        }
        for (int i = 0; i < Count; ++i)
        {
            var item = GetItem(i);
            // Item 0 is the fallback, and later active items overwrite ret, so the highest active
            // index is returned, or item 0 when none is active.
            if (ret == null || Utility.IsActiveInHierarchy(item.gameObject) == true)
            {
                ret = GetItem(i);
            }
        }
        return ret;
    }

    private void OnScrollPrevButton(ref POINTER_INFO ptr)
    {
        // Only taps scroll; every other pointer event is ignored.
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        IUIListObject outItem = null;

        IUIListObject targetItem = null;
        if (Count == 0)
        {
            return;
        }

        outItem = GetLowIndexItemInScreen();

        int index = 0;
        if (outItem != null)
        {
            // Clamps at 0: lowest active index 3 targets item 2, while index 0 stays 0.
            index = 0 >= (outItem.Index - 1) ? 0 : (outItem.Index - 1);
        }

        targetItem = GetItem(index);

        //目的地の Item を指定した親 Transfrom を中心に
        //指定した比率の分までスライドさせます。
        //ただし、末端までスクロールしません。
        ScrollToItem(targetItem, 0.5f);
    }

    private void OnScrollNextButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        IUIListObject outItem = null;

        IUIListObject targetItem = null;
        if (Count == 0)
        {
            return;
        }

        outItem = GetHighIndexItemInScreen();

        int index = Count - 1;
        if (outItem != null)
        {
            // Clamps at the last index: with Count 10, highest active index 4 targets 5, and index
            // 9 stays 9.
            index = (outItem.Index + 1) >= Count ? Count - 1 : (outItem.Index + 1);
        }

        targetItem = GetItem(index);

        //目的地の Item を指定した親 Transfrom を中心に
        //指定した比率の分までスライドさせます。
        //ただし、末端までスクロールしません。
        ScrollToItem(targetItem, 0.5f);
    }

    #endregion method
}
