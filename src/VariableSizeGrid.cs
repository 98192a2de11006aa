/*
 * Lays child widgets out in rows of maxPerLine cells. Each column is as wide as its widest child
 * and each row as tall as its tallest, both at least minCellSize, with margin between cells.
 * Reposition sorts the children, then ResetPosition measures their widget bounds and puts each
 * child at the top-left of its cell. Repositioned fires afterwards, and CellRepositioned fires per
 * child with its cell rectangle.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Solleren.Extensions;

public class VariableSizeGrid : UIWidgetContainer
{
    public enum Arrangement
    {
        Horizontal,
    }

    public enum Sorting
    {
        None,
        Alphabetic,
        Horizontal,
        Vertical,
    }

    public event Action<Transform, Rect> CellRepositioned;

    public event Action Repositioned;
    
    public Arrangement arrangement;
    
    public Sorting sorting;
    
    /// <summary>
    /// Cells per row; the horizontal layout uses it both to group rows and to size the column width
    /// array.
    /// </summary>
    public int maxPerLine;
    
    public Vector2 minCellSize = Vector2.zero;
    public Vector2 margin = Vector2.zero;

    public IEnumerable<Transform> GetChildren()
    {
        // Children keep hierarchy order unless a sorting applies; Vertical sorts ascending by y,
        // so lower children come first.
        var children = transform.GetChildren();
        switch (sorting)
        {
            case Sorting.Alphabetic:
                return children.OrderBy(c => c.name);

            case Sorting.Horizontal:
                return children.OrderBy(c => c.localPosition.x);

            case Sorting.Vertical:
                return children.OrderBy(c => c.localPosition.y);

            default:
                return children;
        }
    }

    public void AddChild(Transform child)
    {
        if (child == null)
            return;

        NGUIUtility.RegisterChild(gameObject, child.gameObject);
    }

    private Vector2 ResetPosition(IEnumerable<Transform> children)
    {
        var chs = children.ToArray();
        var ss = chs.Select(ch => NGUIMath.CalculateRelativeWidgetBounds(ch, true).size).Select(v => (Vector2)v);
        // Groups the sizes into rows of maxPerLine for the per-column and per-row maxima below.
        var sss = ss.BufferWithPadding(maxPerLine, Vector2.zero).ToArray();

        switch (arrangement)
        {
            case Arrangement.Horizontal:
                {
                    // Each column's width is its running maximum over all rows, at least
                    // minCellSize.x; rows of widths (40, 60) and (50, 30) give columns 50 and 60.
                    var widths = sss
                        .Select(ss2 => ss2.Select(s => s.x))
                        .Aggregate(
                            Enumerable.Repeat(0f, maxPerLine),
                            (accums, ws) => accums.Zip(ws, (accum, w) => Math.Max(accum, w)))
                        .Select(w => Math.Max(minCellSize.x, w))
                        .ToArray();

                    var partillizedChildren = chs.Buffer(maxPerLine)
                        .Select(chs_ => chs_.Zip(widths, (child, width) => new { child, width }).ToArray())
                        .ToArray();

                    // Each row's height is its tallest child, at least minCellSize.y.
                    var heights = sss
                        .Select(ss2 => ss2.Max(s => s.y))
                        .Select(hs => Math.Max(hs, minCellSize.y))
                        .ToArray();

                    var offset = Vector2.zero;

                    foreach (var f in partillizedChildren.Zip(heights, (ps, height) => new { ps, height }))
                    {
                        // x restarts at 0 each row while y moves down into negatives, so the first
                        // cell's top-left sits at the origin.
                        offset.x = 0;

                        foreach (var e in f.ps)
                        {
                            var t = e.child.transform;

                            t.localPosition = new Vector3(offset.x, offset.y, t.localPosition.z);

                            // The reported Rect starts at the new position and spans the cell's
                            // size, not the child's own size.
                            CellRepositioned.TryInvoke(t, new Rect(t.localPosition, new Vector2(e.width, f.height)));

                            offset.x += e.width + margin.x;
                        }

                        offset.y -= f.height + margin.y;
                    }

                    // Ends one margin below the last row; two rows of height 30 with margin 10
                    // return y = -80.
                    return offset;
                }

            default:
                // Any other arrangement leaves the children where they are.
                return Vector2.zero;
        }
    }

    [ContextMenu("Execute")]
    public Vector2 Reposition()
    {
        var ret = ResetPosition(GetChildren());

        Repositioned.TryInvoke();

        return ret;
    }
}
