/*
 * Renders one reward table as a grid of text cells, with a title and a background sized around the
 * grid. Initialize sets the title, takes the column count from the first record, returns the cells
 * from the previous call to a pool and then draws one pooled cell for each parameter of every
 * record. The grid's Repositioned event resizes and places the background, and CellRepositioned
 * resizes each cell to the rect the grid gave it. Start subscribes both handlers.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.RPC;

public class WorldEndRewardTableView : EventDrivenBehavior
{
    [SerializeField] private UILabel title;
    [SerializeField] private VariableSizeGrid grid;
    [SerializeField] private UISprite background;
    [SerializeField] private GameObject cellPrefab;
    
    /// <summary>
    /// Cells handed out by the pool for the current table; the next Initialize releases them as a
    /// group.
    /// </summary>
    private List<WorldEndRewardTableCellView> usedCells = new List<WorldEndRewardTableCellView>();

    private static readonly string DisabledCellsRootName = "_DisabledCellsRoot";
    
    private GameObject _disabledCellsRoot;
    private GameObject DisabledCellsRoot
    {
        get
        {
            if (_disabledCellsRoot != null)
            {
                return _disabledCellsRoot;
            }
            
            // The holder is looked up by name in the scene, so all table views share one parent
            // for released cells; it is created if none exists.
            _disabledCellsRoot = GameObject.Find(DisabledCellsRootName) ?? new GameObject(DisabledCellsRootName);
            return _disabledCellsRoot;
        }
    }

    private static readonly Vector2 GridMarginSize = new Vector2(2f, 2f);
    private static readonly Vector2 MinCellSize = new Vector2(30f, 30f);
    
    private ReuseHelper<WorldEndRewardTableCellView> _cellAllocator;
    private ReuseHelper<WorldEndRewardTableCellView> CellAllocator
    {
        // The pool is built from cellPrefab on first access.
        get { return _cellAllocator ?? (_cellAllocator = CreateCellAllocator(cellPrefab)); }
    }

    private ReuseHelper<WorldEndRewardTableCellView> CreateCellAllocator(GameObject prefab)
    {
        // The three delegates work as follows: the first instantiates the prefab with no parent,
        // the second adds a handed-out cell to the grid and activates it, and the third moves a
        // released cell under the shared holder and hides it.
        return new ReuseHelper<WorldEndRewardTableCellView>(
            () => NGUIUtility.InstantiateGetComponent<WorldEndRewardTableCellView>(null, prefab),
            cell =>
            {
                grid.AddChild(cell.transform);
                cell.gameObject.SetActiveSelf(true);
            },
            cell =>
            {
                cell.transform.parent = DisabledCellsRoot.transform;
                cell.gameObject.SetActiveSelf(false);
            }
        );
    }

    public void Initialize(WorldEndRewardTable info)
    {
        // Null info leaves the view as it was, including its previous cells.
        if (info == null) return;
            
        InitializeTitleLabel(info.Title);
        InitializeGridSettings(grid, info);
        InitializeGridTable(grid, info);
    }

    private void InitializeTitleLabel(string title)
    {
        var text = title ?? string.Empty;
        this.title.text = "[000000]" + text;

        // The title object is hidden when the title is null or empty.
        var active = !string.IsNullOrEmpty(title);
        this.title.cachedGameObject.SetActiveSelf(active);
    }

    private void InitializeGridSettings(VariableSizeGrid grid, WorldEndRewardTable info)
    {
        if (info.Records == null || info.Records.Count == 0) return;
        
        grid.margin = GridMarginSize;
        grid.minCellSize = MinCellSize;
        // The column count comes from the first record, e.g. three parameters give three cells per
        // line. All parameters are laid out in record order, so rows match records when each
        // record has that many parameters.
        var maxColumns = info.Records.First();
        grid.maxPerLine = maxColumns.Parameters.Count;
    }

    private void InitializeGridTable(VariableSizeGrid grid, WorldEndRewardTable info)
    {
        // With no records the method returns before releasing anything, so the previous cells stay
        // in place.
        if (info.Records == null || info.Records.Count == 0) return;           
        ReleaseUsedCells(usedCells, CellAllocator);

        var param = info.Records.SelectMany(r => r.Parameters);
        foreach (var text in param)
        {
            var cell = CellAllocator.Create();
            usedCells.Add(cell);
            cell.Initialize(text);
        }
            
        // Lays out the newly added cells in the grid.
        grid.Reposition();
    }

    void ReleaseUsedCells(List<WorldEndRewardTableCellView> usedCells, ReuseHelper<WorldEndRewardTableCellView> allocator)
    {
        usedCells.ForEach(c => allocator.Destroy(c));
        usedCells.Clear();
    }

    void Start()
    {
        grid.Repositioned += OnRepositioned;
        // Each subscription is paired with an AddDisposable entry that removes the same handler
        // from the grid.
        this.AddDisposable(grid, x => x.Repositioned -= OnRepositioned);

        grid.CellRepositioned += OnCellRepositioned;
        this.AddDisposable(grid, x => x.CellRepositioned -= OnCellRepositioned);
        
        // A first layout pass, run once both handlers are attached.
        grid.Reposition();
    }

    void OnRepositioned()
    {
        var center = grid.transform;
        // Bounds of the grid's widgets, in the grid's local space.
        var bounds = NGUIMath.CalculateRelativeWidgetBounds(center, true);

        // The background spans the bounds plus the margin on every side, e.g. 200x100 bounds with
        // a margin of 2 give 204x104.
        var size = VecUtility.XY(bounds.size) + grid.margin * 2f;
        
        background.width = Mathf.RoundToInt(size.x);
        background.height = Mathf.RoundToInt(size.y);
        
        // The top-left corner of the bounds is carried from grid space through world space into
        // the space of the background's parent. It is then shifted left and up by the margin to
        // match the enlarged size.
        var localBoxPos = new Vector3(bounds.min.x, bounds.max.y);
        var worldBoxPos = center.TransformPoint(localBoxPos);
        var pos = background.cachedTransform.parent.InverseTransformPoint(worldBoxPos);
        background.cachedTransform.localPosition = new Vector3(pos.x - grid.margin.x, pos.y + grid.margin.y, pos.z);
    }
    
    void OnCellRepositioned(Transform trans, Rect rect)
    {
        // Only transforms that carry a cell view are resized, to the rect the grid assigned.
        trans.GetComponent<WorldEndRewardTableCellView>().Try(cell =>
        {
            cell.SetSize(rect.size);
        });
    }
}
