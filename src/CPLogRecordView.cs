/*
 * A single row of the CP log table with five text cells and a striped background. Initialize is
 * called once when the row is created, and UpdateView refills the cells whenever the row is
 * reused.
 */
using UnityEngine;

public class CPLogRecordView : NGUIBase 
{
    [SerializeField] UISprite background;
    [SerializeField] UILabel logName;
    [SerializeField] UILabel logWorldName;
    [SerializeField] UILabel logKind;
    [SerializeField] UILabel logCost;
    [SerializeField] UILabel logDate;
    [SerializeField] UIDragScrollView uiDragScrollView;

    [SerializeField] Color backgroundColorOdd = Utility.GetColor (246, 246, 246);
	[SerializeField] Color backgroundColorEven = Utility.GetColor (216, 216, 216);

    public void Initialize(int viewIndex, UIScrollView uiScrollView)
    {
        // The pool index is appended to the object name, e.g. "_3", so pooled rows can be told
        // apart in the hierarchy.
        this.name = string.Format("{0}_{1}", this.name, viewIndex);

        this.background.color = this.GetBackgroundColoor(viewIndex);
		// The drag component is linked to the panel's scroll view so dragging on a row scrolls the
		// whole list.
		uiDragScrollView.scrollView = uiScrollView;
    }

    public void UpdateView(string name, string worldName, string kind, string cost, string date)
    {
        this.logName.text = name;
        this.logWorldName.text = worldName;
        this.logKind.text = kind;
        this.logCost.text = cost;
        this.logDate.text = date;
    }

    Color GetBackgroundColoor(int index)
	{
		// Even indices get backgroundColorOdd (246 gray by default) and odd indices get
		// backgroundColorEven, giving alternating stripes starting from row 0.
		if (index % 2 == 0) 
		{
			return this.backgroundColorOdd;
		}
		else 
		{
			return this.backgroundColorEven;
		}
	}

    public void SetNameAlignment(NGUIText.Alignment alignment)
    {
        logName.alignment = alignment;
    }
}
