/*
 * Holds the more, previous and next buttons at the foot of a guide list and manages their paging
 * state. Setting MultiPage shows or hides the previous and next buttons, and SetPageStatus enables
 * them by page position only while MultiPage is true, so MultiPage must be set first.
 */
using UnityEngine;
using EZGUI;

public class WarGuideFooterButtonListItemView : MonoBehaviour
{
    #region Inspector
    [SerializeField]
    private CommonUIButton moreButton;
    [SerializeField]
    private CommonUIButton previousButton;
    [SerializeField]
    private CommonUIButton nextButton;
    #endregion

    public CommonUIButton MoreButton { get { return moreButton; } }
    public CommonUIButton PreviousButton { get { return previousButton; } }
    public CommonUIButton NextButton { get { return nextButton; } }

    private bool multiPage;
    public bool MultiPage
    {
        get { return multiPage; }
        set
        {
            multiPage = value;
            if (multiPage)
            {
                Utility.SetActiveRecursively(previousButton.gameObject, true);
                Utility.SetActiveRecursively(nextButton.gameObject, true);
            }
            else
            {
                Utility.SetActiveRecursively(previousButton.gameObject, false);
                Utility.SetActiveRecursively(nextButton.gameObject, false);
            }
        }
    }

    /// <summary>
    /// pageIndex is 1-based. The single-page case is checked first, so with pageNum 1 both buttons
    /// are disabled even on page 1. With pageNum 3, page 1 enables only next, page 3 only previous,
    /// and page 2 both.
    /// </summary>
    public void SetPageStatus(int pageIndex, int pageNum)
    {
        // In single-page mode the enabled flags are left untouched.
        if (!MultiPage) return;

        if (pageNum == 1)
        {
            PreviousButton.controlIsEnabled = false;
            NextButton.controlIsEnabled = false;
        }
        else if (pageIndex == 1)
        {
            PreviousButton.controlIsEnabled = false;
            NextButton.controlIsEnabled = true;
        }
        else if (pageIndex == pageNum)
        {
            PreviousButton.controlIsEnabled = true;
            NextButton.controlIsEnabled = false;
        }
        else
        {
            PreviousButton.controlIsEnabled = true;
            NextButton.controlIsEnabled = true;
        }
    }
}
