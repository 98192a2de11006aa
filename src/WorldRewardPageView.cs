/*
 * Builds the scrollable reward page for one world from its WorldEndDetailList, stacking header,
 * text and table views in a UITable on the same object. Each kind of view comes from its own pool.
 * Initialize first releases every view from the previous call. It then takes a header, text or
 * table view for each of those fields that is non-null in a detail item. After each layout, the
 * page's bounds are written into the scroll collider so the scroll area matches the content.
 */
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Infrastructure;

/// <summary>
/// UITable is required because Table finds it with GetComponent on this object.
/// </summary>
[RequireComponent(typeof(UITable))]
public class WorldRewardPageView : MonoBehaviour
{
    [SerializeField] private BoxCollider scrollArea;
    [SerializeField] private GameObject headerPrefab;
    [SerializeField] private GameObject textPrefab;
    [SerializeField] private GameObject tablePrefab;

    /// <summary>
    /// Name used to find or create the scene object that holds released items.
    /// </summary>
    private static readonly string DisabledItemsRootName = "_DisabledItemsRoot";
    
    /// <summary>
    /// Views handed out for the current page, one list per kind; the next Initialize releases each
    /// back to its pool.
    /// </summary>
    List<WorldEndRewardHeaderView> usedHeaderView = new List<WorldEndRewardHeaderView>();
    List<WorldEndRewardTextView> usedTextView = new List<WorldEndRewardTextView>();
    List<WorldEndRewardTableView> usedTableView = new List<WorldEndRewardTableView>();

    private UITable _table;
    private UITable Table
    {
        get { return _table ?? (_table = GetComponent<UITable>()); }
    }
    
    private GameObject _disabledItemsRoot;
    private GameObject DisabledItemsRoot
    {
        get
        {
            if (_disabledItemsRoot != null)
            {
                return _disabledItemsRoot;
            }
            
            _disabledItemsRoot = GameObject.Find(DisabledItemsRootName) ?? new GameObject(DisabledItemsRootName);
            return _disabledItemsRoot;
        }
    }


    private ReuseHelper<WorldEndRewardHeaderView> _headerAllocator;
    private ReuseHelper<WorldEndRewardTextView> _textAllocator;
    private ReuseHelper<WorldEndRewardTableView> _tableAllocator;
    
    private ReuseHelper<WorldEndRewardHeaderView> HeaderAllocator
    {
        get { return _headerAllocator ?? (_headerAllocator = CreateAllocator<WorldEndRewardHeaderView>(headerPrefab)); }
    }

    private ReuseHelper<WorldEndRewardTextView> TextAllocator
    {
        get { return _textAllocator ?? (_textAllocator = CreateAllocator<WorldEndRewardTextView>(textPrefab)); }
    }

    private ReuseHelper<WorldEndRewardTableView> TableAllocator
    {
        get { return _tableAllocator ?? (_tableAllocator = CreateAllocator<WorldEndRewardTableView>(tablePrefab)); }
    }

    /// <summary>
    /// Shared pool factory. The first delegate instantiates the prefab without a parent, the second
    /// registers a handed-out item as a child of the table's object and shows it, and the third
    /// parks a released item under DisabledItemsRoot and hides it.
    /// </summary>
    ReuseHelper<T> CreateAllocator<T>(GameObject prefab)
        where T : Component
    {
        return new ReuseHelper<T>(
            () => NGUIUtility.InstantiateGetComponent<T>(null, prefab),
            item => 
            {
                NGUIUtility.RegisterChild(Table.gameObject, item.gameObject);
                item.gameObject.SetActiveSelf(true);
            },
            item =>
            {
                item.transform.parent = DisabledItemsRoot.transform;
                item.gameObject.SetActiveSelf(false);
            });
    }
    
    public void Initialize(WorldSettingMaster master)
    {
        // Views are released before the null check, so a null master or detail list leaves an
        // empty page.
        ReleaseUsedViews<WorldEndRewardHeaderView>(usedHeaderView, HeaderAllocator);
        ReleaseUsedViews<WorldEndRewardTextView>(usedTextView, TextAllocator);
        ReleaseUsedViews<WorldEndRewardTableView>(usedTableView, TableAllocator);
        
        if (master == null || master.WorldEndDetailList == null) return;
        
        // One item can produce up to three views, taken from the pools in header, text, table
        // order.
        foreach(var item in master.WorldEndDetailList)
        {
            if (item.Header != null)
            {
                var header = HeaderAllocator.Create();
                usedHeaderView.Add(header);

                header.Initialize(item.Header);
            }

            if (item.Text != null)
            {
                var textView = TextAllocator.Create();
                usedTextView.Add(textView);

                textView.Initialize(item.Text);
            }

            if (item.Table != null)
            {
                var tableView = TableAllocator.Create();
                usedTableView.Add(tableView);

                tableView.Initialize(item.Table);
            }
        }
        
        // Assignment replaces any earlier handler, so only one collider update is attached however
        // often Initialize runs.
        Table.onReposition = () =>
        {
            // テーブルの高さを UIScrollView にセットする
            var pageBounds = NGUIMath.CalculateRelativeWidgetBounds(Table.transform);
            // The collider takes both the size and the center from the bounds, so content that is
            // offset from the origin is still covered.
            scrollArea.size = pageBounds.size;
            scrollArea.center = pageBounds.center;
        };
        Table.Reposition();
    }

    void OnEnable()
    {
        // The page is laid out again each time it is re-enabled, which also reruns the collider
        // update once Initialize has set it.
        Table.Reposition();
    }

    void ReleaseUsedViews<T>(List<T> usedViews, ReuseHelper<T> allocator)
        where T : class
    {
        // Released views go back to their pool, and the list is cleared so the next Initialize
        // starts from nothing.
        usedViews.ForEach(v => allocator.Destroy(v));
        usedViews.Clear();
    }
}
