/*
 * Builds a single-column list of lot categories and turns scroll centring into category selection.
 * Refresh rebuilds the items and centres the selected one. The UICenterOnChild callbacks
 * registered in Initialize record the centred item and, once it settles, update the controller's
 * selected index and call onLotListRefresh. The isRefreshing flag lets the first settle after a
 * rebuild fire the callback even when the selection did not change.
 */
using System;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Sound;
using EZGUI;
using UniRx;
using UnityEngine;

public class LotCategoryListView : NGUIBase
{
    [SerializeField]
    private UIGrid grid;

    [SerializeField]
    private GameObject lotCategoryListItemPrefab;

    [SerializeField]
    private int space;

    private LotController controller;

    private bool isRefreshing;

    private LotCategoryListItemView selectLotCategoryListItemView;

    private Action<LotCategory> onLotListRefresh;

    public void Initialize(LotController controller, Action<LotCategory> onLotListRefresh)
    {
        this.controller = controller;
        this.onLotListRefresh = onLotListRefresh;
        isRefreshing = false;

        var center = grid.GetComponent<UICenterOnChild>();

        if (center != null)
        {
            center.onCenter = OnCenter;
            center.onFinished = OnFinished;
        }
    }

    public void Refresh()
    {
        isRefreshing = true;

        for (var i = grid.transform.childCount - 1; i >= 0; i--)
        {
            var child = grid.transform.GetChild(i);

            if (child != null)
            {
                // Detaching before Destroy, which Unity defers, keeps old items out of Reposition
                // and out of the sibling indexes that OnFinished reads.
                child.parent = null;
                UnityEngine.Object.Destroy(child.gameObject);
            }
        }

        var length = GameModel.Current.Lot.LotInfo.LotCategory.Count;
        // Zero-pads the index to the digit count of length: 12 categories give a two-digit format
        // and names 01_ to 12_, so name order matches index order. A length of 0 is treated as 1.
        var format = "{0:D" + (Mathf.FloorToInt(Mathf.Log10(length <= 0 ? 1 : length)) + 1).ToString() + "}_";
        Transform target = null;

        for (var i = 0; i < length; i++)
        {
            var view = grid.gameObject.InstantiateGetComponent<LotCategoryListItemView>(lotCategoryListItemPrefab);

            if (view != null)
            {
                view.name = string.Format(format, i + 1) + view.name;
                view.SetData(GameModel.Current.Lot.LotInfo.LotCategory[i]);

                // Later matches overwrite target, so the selected index wins when it is in range
                // and the first item is the fallback.
                if (i == 0 || i == GameModel.Current.Lot.SelectLotCategoryIndex)
                {
                    target = view.transform;
                }
            }
        }

        var sprite = lotCategoryListItemPrefab.GetComponent<UISprite>();

        if (sprite != null)
        {
            // Zero width and a row height of sprite height plus space lay the items out in one
            // column.
            grid.cellWidth = 0;
            grid.cellHeight = sprite.height + space;
        }

        grid.Reposition();
        var scrollView = grid.transform.parent.GetComponent<UIScrollView>();

        if (scrollView != null)
        {
            scrollView.ResetPosition();
        }

        var center = grid.GetComponent<UICenterOnChild>();

        if (center != null && target != null)
        {
            center.CenterOn(target);
        }
    }

    private void OnCenter(GameObject centeredObject)
    {
        if (centeredObject != null)
        {
            var component = centeredObject.GetComponent<LotCategoryListItemView>();
            selectLotCategoryListItemView = component;
        }
    }

    private void OnFinished()
    {
        if (selectLotCategoryListItemView == null)
        {
            return;
        }

        // Sibling index equals category index because Refresh creates items in order and detaches
        // the old ones.
        if (GameModel.Current.Lot.SelectLotCategoryIndex == selectLotCategoryListItemView.transform.GetSiblingIndex())
        {
            if (!isRefreshing)
            {
                return;
            }
        }
        else
        {
            controller.SelectLotCategoryIndex(selectLotCategoryListItemView.transform.GetSiblingIndex());
        }

        // Skips the callback when the selected index is past the end of the category list.
        if (onLotListRefresh != null && GameModel.Current.Lot.SelectLotCategoryIndex < GameModel.Current.Lot.LotInfo.LotCategory.Count)
        {
            onLotListRefresh(GameModel.Current.Lot.LotInfo.LotCategory[GameModel.Current.Lot.SelectLotCategoryIndex]);
        }

        isRefreshing = false;
    }
}
