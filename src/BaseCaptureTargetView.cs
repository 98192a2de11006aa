/*
 * Shows the registered base-capture targets as a scrolling list with a three-way filter (all, not
 * dispatched, dispatched) whose choice persists in PlayerPrefs. UpdateView stores the full list
 * and shows the registration count against the master maximum. It then starts BuildListItems on
 * the filtered subset, which sorts it and creates one row per entry over several frames. Filter
 * taps save the choice and rebuild through UpdateView. While inactive, UpdateView only stores the
 * list, so callers activate first, as Open does. ApplyData's radio state is redone from OnEnable
 * when applyFinish is false.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class BaseCaptureTargetView : MonoBehaviour
{
    public enum FilterType
    {
        None,
        NoDispatch,
        AlreadyDispatch
    }

    /// <summary>
    /// PlayerPrefs key holding the last chosen filter as its integer enum value.
    /// </summary>
    private const string BaseCaptureFilterStr = "BaseCaptureFilterType";

    [SerializeField] private CommonUISlideScrollList targetList;
    [SerializeField] private GameObject emptyMessageView;
    [SerializeField] private SpriteText emptyMessage;
    [SerializeField] private SpriteText columnNameLabel;
    [SerializeField] private SpriteText columnArrivalLabel;
    [SerializeField] private SpriteText columnDispatchLabel;
    [SerializeField] private SpriteText columnDateLabel;
    [SerializeField] private SpriteText registerLabel;
    [SerializeField] private SpriteText registerValue;
    [SerializeField] private CommonUIRadioBtn filterShowAllButton;
    [SerializeField] private CommonUIRadioBtn filterNoDispatchButton;
    [SerializeField] private CommonUIRadioBtn filterAlreadyDispatchButton;
    [SerializeField] private float listItemGenerateInterval = 0.02f;
    [SerializeField] private GameObject listItemPrefab;

    private bool applyFinish;
    private FilterType currentFilterType;
    private Action<BaseCaptureDetail> openDetailAction;

    private List<BaseCaptureInfo> listData;

    public void Initialize(Action<BaseCaptureDetail> openDetailAction)
    {
        registerLabel.Text = TermDefinition.Instance.BaseCaptureListRegisterLabel;
        columnNameLabel.Text = TermDefinition.Instance.BaseCaptureListColumnNameLabel;
        columnArrivalLabel.Text = TermDefinition.Instance.BaseCaptureListColumnArrivalNumLabel;
        columnDispatchLabel.Text = TermDefinition.Instance.BaseCaptureListColumnDispatchNumLabel;
        columnDateLabel.Text = TermDefinition.Instance.BaseCaptureListColumnDateLabel;
        this.filterShowAllButton.Text = TermDefinition.Instance.BaseCaptureFilterShowAll;
        this.filterShowAllButton.SetInputDelegate(OnFilterShowAllButton);
        this.filterNoDispatchButton.Text = TermDefinition.Instance.BaseCaptureFilterNoDispatch;
        this.filterNoDispatchButton.SetInputDelegate(OnFilterNoDispatchButton);
        this.filterAlreadyDispatchButton.Text = TermDefinition.Instance.BaseCaptureFilterAlreadyDispatch;
        this.filterAlreadyDispatchButton.SetInputDelegate(OnFilterAlreadyDispatchButton);
        this.openDetailAction = openDetailAction;

        // Shows all entries until a filter has been saved at least once.
        currentFilterType = FilterType.None;
        if (PlayerPrefs.HasKey(BaseCaptureFilterStr))
        {
            currentFilterType = (FilterType)PlayerPrefs.GetInt(BaseCaptureFilterStr);
        }

        // Passing hide = true deactivates the message view and clears its text.
        EmptyMessage(string.Empty, true);
    }

    void OnEnable()
    {
        if (listData == null)
            return;

        if (!applyFinish)
        {
            StopCoroutine("ApplyEndOfFrame");
            StartCoroutine("ApplyEndOfFrame");
        }
    }

    /// <summary>
    /// BaseCaptureView attaches this method to the model's list-update event, so it runs on list
    /// changes as well as on Open and filter taps.
    /// </summary>
    public void UpdateView(List<BaseCaptureInfo> listData)
    {
        // Cancels a BuildListItems still in progress, so rows from an older list are not appended
        // after the list is cleared again.
        StopAllCoroutines();

        this.listData = listData;

        if (!Utility.IsActiveInHierarchy(gameObject))
            return;

        // The second argument is the hide flag: the no-registration message shows only when the
        // list is null or empty.
        EmptyMessage(TermDefinition.Instance.BaseCaptureNoRegistration, listData != null && 0 < listData.Count);
        // For example, 3 registered entries with a maximum of 10 shows "3/10"; a null list counts
        // as 0.
        registerValue.Text = String.Format("{0}/{1}", listData != null ? listData.Count : 0, GameModel.Current.Master.SmallMasters.Data.BaseCaptureRegistrationMax);

        if (listData != null)
        {
            StopCoroutine("BuildListItems");
            // With FilterType.None the argument is the stored list object itself, so the sort in
            // BuildListItems reorders listData too.
            StartCoroutine("BuildListItems", GetFilteredListData(currentFilterType));
        }

        ApplyData();
    }

    private IEnumerator BuildListItems(List<BaseCaptureInfo> listData)
    {
        // StartCoroutine runs this up to its first yield at once, so this call replaces the
        // message set in UpdateView, even when the whole list is empty.
        EmptyMessage(TermDefinition.Instance.BaseCaptureTargetFilterEmptyMessage, 0 < listData.Count);

        targetList.ClearList(true);
        targetList.ScrollListTo(0);

        if (0 < listData.Count)
        {
            int desc = -1;
            // Two keys go to Utility.MultiKeyCompareTo. The first is the difference of dispatched
            // flags, negative when only t2 is dispatched. The second is the seconds between
            // DateModified values times desc = -1: if t1 is 60 s newer it gives -60. The int cast
            // drops fractional seconds.
            listData.Sort((t1, t2) => {
                List<int> list = new List<int>();

                list.Add((t1.IsDispatched ? 1 : 0) - (t2.IsDispatched ? 1 : 0));
                list.Add(desc * (int)(DateTime.Parse(t1.DateModified) - DateTime.Parse(t2.DateModified)).TotalSeconds);

                return Utility.MultiKeyCompareTo(list);
            });

            // Rows are added only after the cleared list has reached the end of a frame.
            yield return new WaitForEndOfFrame();

            for (int i = 0; i < listData.Count; i++)
            {
                var item = Utility.InstantiateGetComponent<BaseCaptureTargetListItem>(gameObject, listItemPrefab);
                // Row 0 counts as even, so the stripes start with the even colour.
                bool isEven = i % 2 == 0;
                item.SetData(listData[i], openDetailAction, isEven);
                targetList.AddItem(item.gameObject);

                // One row per listItemGenerateInterval seconds; at the 0.02 default, 50 rows take
                // about one second to appear.
                yield return new WaitForSeconds(listItemGenerateInterval);
            }
        }
    }

    private void ApplyData()
    {
        if (Utility.IsActiveInHierarchy(gameObject))
        {
            // Only the button for the current filter is set to state 1; the other buttons are not
            // touched here.
            switch (currentFilterType)
            {
                case FilterType.None:
                    this.filterShowAllButton.SetState(1);
                    break;
                case FilterType.NoDispatch:
                    this.filterNoDispatchButton.SetState(1);
                    break;
                case FilterType.AlreadyDispatch:
                    this.filterAlreadyDispatchButton.SetState(1);
                    break;
            }

            applyFinish = true;
        }
        else
        {
            applyFinish = false;
        }
    }

    IEnumerator ApplyEndOfFrame()
    {
        yield return new WaitForEndOfFrame();
        ApplyData();
    }

    private void EmptyMessage(string message, bool hide)
    {
        Utility.SetActiveSelf(emptyMessageView, !hide);

        if (!hide)
        {
            emptyMessage.Text = message;
        }
        else
        {
            emptyMessage.Text = string.Empty;
        }
    }

    private void SetFilterType(FilterType type)
    {
        currentFilterType = type;
        // Save writes the preference to disk now, not only when the application quits.
        PlayerPrefs.SetInt(BaseCaptureFilterStr, (int)currentFilterType);
        PlayerPrefs.Save();
        // Rebuilds from the full stored list; UpdateView applies the new filter.
        UpdateView(listData);
    }

    private List<BaseCaptureInfo> GetFilteredListData(FilterType filterType)
    {
        List<BaseCaptureInfo> retListData = new List<BaseCaptureInfo>();

        // A null stored list gives an empty new list.
        if (listData == null)
            return retListData;

        switch (filterType)
        {
            case FilterType.None:
                // Returns the stored list itself, not a copy.
                retListData = listData;
                break;
            case FilterType.NoDispatch:
                retListData = listData.FindAll(x => x.IsDispatched == false);
                break;
            case FilterType.AlreadyDispatch:
                retListData = listData.FindAll(x => x.IsDispatched == true);
                break;
        }

        return retListData;
    }

    public void Open(List<BaseCaptureInfo> listData)
    {
        // Activation must come first, because UpdateView returns early while the object is
        // inactive.
        Utility.SetActiveSelf(gameObject, true);
        UpdateView(listData);
    }

    public void Close()
    {
        Utility.SetActiveSelf(gameObject, false);
    }

    private void OnFilterShowAllButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            SetFilterType(FilterType.None);
        }
    }

    private void OnFilterNoDispatchButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            SetFilterType(FilterType.NoDispatch);
        }
    }

    private void OnFilterAlreadyDispatchButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            SetFilterType(FilterType.AlreadyDispatch);
        }
    }
}
