/*
 * Scroll list that supplies and lays out its own slider. Awake instantiates a prefab when no
 * slider is assigned, Start places and sizes it beside the viewable area, and every content-extent
 * update resizes the knob by how much of the content is visible. Enabling the object can reset the
 * scroll to the start, and small helpers expose an item's index, the scrolling flag and slider
 * visibility.
 */
using UnityEngine;

using EZGUI;


public class CommonUIScrollList : UIScrollList
{
    #region field

    private const float sliderWidth = 8.0f;

    [SerializeField]
    private GameObject sliderPrefab = null;
    private float scrollbarWidth;
    private float scrollbarHeight;
    [SerializeField]
    private bool scrollToZero = true;

    [SerializeField]
    private float sliderOffset = 4f;
    #endregion field

    #region method

    protected override void Awake()
    {
        base.Awake();

        // A slider assigned in the inspector wins; the prefab copy gets an identity local
        // transform so its placement depends only on SetupSliderPosition.
        if (slider == null && sliderPrefab != null)
        {
            var sliderInstance = Object.Instantiate(sliderPrefab) as GameObject;
            sliderInstance.transform.parent = this.transform;
            sliderInstance.transform.localPosition = Vector3.zero;
            sliderInstance.transform.localRotation = Quaternion.identity;
            sliderInstance.transform.localScale = Vector3.one;

            slider = sliderInstance.GetComponent<UISlider>();
        }
    }

    protected override void Start()
    {
        base.Start();
        SetupSliderPosition();
    }

    protected void SetupSliderPosition()
    {
        // Vertical lists turn the bar 270 degrees about z and put it right of the area: viewable
        // 200x300 with sliderOffset 4 gives x = 104 and size 300 by 8. Horizontal lists put it
        // below at y = -(height / 2 + offset).
        if (slider != null)
        {
            Vector3 offset;
            if (orientation == ORIENTATION.VERTICAL)
            {
                scrollbarWidth = viewableArea.y;
                scrollbarHeight = sliderWidth;

                slider.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 270.0f));
                offset = new Vector3(viewableArea.x / 2.0f + sliderOffset, 0.0f, -0.1f);
            }
            else
            {
                scrollbarWidth = viewableArea.x;
                scrollbarHeight = sliderWidth;

                offset = new Vector3(0.0f, -(viewableArea.y / 2.0f + sliderOffset), -0.1f);
            }

            slider.transform.localPosition = offset;
            slider.SetSize(scrollbarWidth, scrollbarHeight);
        }
    }

    protected override void UpdateContentExtents(float change)
    {
        base.UpdateContentExtents(change);
        if (slider != null)
        {
            // Knob length is viewable size squared over content size: viewable.y 300 and content
            // 600 give t = 2 and length 150. When the content fits, both values stay 0. The slider
            // object must carry a CommonScrollBar.
            slider.knobSize.y = sliderWidth;
            Vector2 offset = new Vector2(0f, 0f);
            if (ContentExtents > viewableArea.y && orientation == ORIENTATION.VERTICAL)
            {
                float t = ContentExtents / viewableArea.y;
                offset = new Vector2(viewableArea.y / t, slider.knobSize.y);
            }
            else if (ContentExtents > viewableArea.x && orientation == ORIENTATION.HORIZONTAL)
            {
                float t = ContentExtents / viewableArea.x;
                offset = new Vector2(viewableArea.x / t, slider.knobSize.y);
            }

            slider.GetComponent<CommonScrollBar>().SetPosition(offset.x, offset.y);
        }
    }

    public override void OnEnable()
    {
        // Every enable returns the list to position 0 unless scrollToZero is turned off in the
        // inspector.
        if (scrollToZero == true)
        {
            ScrollListTo(0.0f);
        }
    }

    /// <summary>
    /// 選択したitemのindexを返す
    /// </summary>
    public int IndexOf(UIListItemContainer item)
    {
        return items.IndexOf(item);
    }

    public bool IsScrolling
    {
        get { return isScrolling; }
    }

    public void HideSlider(bool hide)
    {
        if (slider != null)
        {
            // Shows or hides the slider object together with its children.
            Utility.SetActiveRecursively(slider.gameObject, !hide);
        }
    }

    #endregion method
}
