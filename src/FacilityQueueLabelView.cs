/*
 * Shows a text label on a sliced-sprite background whose width follows the text.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS;

public class FacilityQueueLabelView : MonoBehaviour
{
    private const float TextSideMargin = 6;
    private const float BackgroundHeight = 12;

    [SerializeField]
    private SpriteText label;

    [SerializeField]
    private UISlicedSprite background;

    public void SetText(string text)
    {
        label.Text = text;
        // The text must be set first so that TotalWidth measures it; for example, an 80-wide text
        // gives an 86 by 12 background.
        background.SetSize(label.TotalWidth + TextSideMargin, BackgroundHeight);
    }

}
