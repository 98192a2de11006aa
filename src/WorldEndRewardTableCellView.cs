/*
 * Sizes one reward table cell: the background fits the label plus a fixed margin, and the label is
 * moved down by half the background height.
 */
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.Extensions;
using TransformExtensions = Solleren.Extensions.TransformExtensions;

public class WorldEndRewardTableCellView : MonoBehaviour
{
    [SerializeField] private UILabel label;
    [SerializeField] private UISprite background;
    
    public static readonly Vector2 LabelMargin = new Vector2( 20f, 24f );
    
    public void Initialize(string text)
    {
        var margin = LabelMargin; 
        
        label.text = "[000000]" + text;

        var labelSize = new Vector2(label.width, label.height);
        // For example, a 100x40 label gives a 120x64 background, and SetSize then sets the label's
        // y to -32.
        var size = labelSize + margin;
        SetSize(size);
    }

    /// <summary>
    /// The table view also calls this with the rect the grid computed for the cell, which overrides
    /// the size based on the label.
    /// </summary>
    public void SetSize(Vector2 size) 
    {
        background.width = Mathf.RoundToInt(size.x);
        background.height = Mathf.RoundToInt(size.y);
        
        label.cachedTransform.SetLocalPosY(-background.height / 2f);
    }
}
