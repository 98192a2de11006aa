/*
 * Shows a paged, snapping scroll list with one entry per facility master flagged for the build
 * menu, greyed out when the current village cannot build it. Startup must run first: it stores the
 * city controller, wires the next, back and close buttons and the snap handler, and sets the
 * snappable index range. SetConstructionData waits for facility master data, then reuses, creates
 * or removes list entries to match. Every frame, Update pulls the snapped item back into the range
 * and turns the paging buttons on or off. NextPage and BackPage jump by pageNum inside that range.
 */
using System;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;
using Solleren.TSS.Views;
using Solleren.TSS.ViewModels;

public class ConstructionMenuView : MonoBehaviour
{

    [SerializeField] private UIScrollList scrollList;
    [SerializeField] private Transform ConstructionListItem;
    [SerializeField] private UIButton nextBtn;
    [SerializeField] private UIButton backBtn;
    [SerializeField] private UIButton closeButton;
    [SerializeField] private SpriteText header;
    [SerializeField] private GameObject preOpenModalObj;
    [SerializeField] private SpriteText preOpenMessage;

    /// <summary>
    /// Number of entries one NextPage or BackPage tap moves the snapped item by.
    /// </summary>
    private const int pageNum = 5;
    /// <summary>
    /// Size given to each facility sprite once its material has been applied.
    /// </summary>
    private float facilitySpriteWidth = 64f;
    private float facilitySpriteHeight = 64f;
    /// <summary>
    /// Local offset of the facility sprite object inside each list row.
    /// </summary>
    private Vector3 facilityMenuMasterPosition = new Vector3( 0,0,-0.2f );

    private CityController cityController;
    /// <summary>
    /// endPageBackNum is the lowest and endPageNextNum the highest index the list may rest on. For
    /// example, with startIndex 2 and 10 items, snapping is held to indices 2 through 7.
    /// </summary>
    private int endPageBackNum;
    private int endPageNextNum;
    private int startIndex;

    public void Startup(CityController cityController)
    {
        this.cityController = cityController;

        nextBtn.SetInputDelegate(NextPage);
        backBtn.SetInputDelegate(BackPage);
        closeButton.SetInputDelegate(OnCloseButton);

        startIndex = 2;
        endPageBackNum = startIndex;
        // Uses the item count at this moment; SetConstructionDataInternal recomputes it as entries
        // are added.
        endPageNextNum = scrollList.Count - startIndex - 1;

        header.Text = TermDefinition.Instance.Header_ConstructionMenu;
        preOpenMessage.Text = TermDefinition.Instance.PreOpenUnableBuildMessage;

        scrollList.AddItemSnappedDelegate(OnListSnap);
    }

    private void Update()
    {
        // While chat is open, the panels are dismissed on every frame.
        if (GameModel.Current.IsChatOpen)
        {
            cityController.DismissPanels();
        }

        if (scrollList.SnappedItem == null)
            return;
        int selectNo = scrollList.SnappedItem.Index;

        // An out-of-range snap is pulled back to the nearest allowed index with a scroll time of
        // 1.0.
        if (selectNo > endPageNextNum)
        {
            scrollList.ScrollToItem(endPageNextNum, 1.0f);
        }
        if (selectNo < endPageBackNum)
        {
            scrollList.ScrollToItem(endPageBackNum, 1.0f);
        }

        // Each button flag is written only when its state has to change. Next is enabled while
        // there is room above the snapped index, and Back while there is room below it.
        if (!nextBtn.controlIsEnabled && selectNo < endPageNextNum)
        {
            nextBtn.controlIsEnabled = true;
        }
        if (nextBtn.controlIsEnabled && selectNo >= endPageNextNum)
        {
            nextBtn.controlIsEnabled = false;
        }

        if (!backBtn.controlIsEnabled && selectNo > endPageBackNum)
        {
            backBtn.controlIsEnabled = true;
        }
        if (backBtn.controlIsEnabled && selectNo <= endPageBackNum)
        {
            backBtn.controlIsEnabled = false;
        }
    }

    public void SetConstructionData()
    {
        // The list is built only after the facility master data has finished loading.
        GameModel.Current.Master.AwaitFacilities()
            .OnComplete(t => SetConstructionDataInternal());
    }

    private void SetConstructionDataInternal()
    {
        // Remembers the snapped index so the selection can be restored after rebuilding, or uses 0
        // when the list is empty or nothing is snapped.
        int inum;
        if (scrollList.Count <= 0 || scrollList.SnappedItem == null)
            inum = 0;
        else
            inum = scrollList.SnappedItem.Index;

        List<FacilityMaster> masterList = GameModel.Current.Master.Facilities.Data;
        int index = 0;
        // Only masters with InBuildMenu get a row, so index counts rows. Row n is reused when it
        // already exists, and only its colour is updated.
        foreach (FacilityMaster master in masterList)
        {
            if (master.InBuildMenu)
            {
                int facilityId = master.FacilityId;
                bool canBuild = master.CanBuild(GameModel.Current.WorldMap.Village.CurrentVillageId);
                QueueItemListObject item;
                if (scrollList.Count <= index)
                {
                    item = CreateListItem(facilityId);
                    scrollList.AddItem(item.ListItem);
                }
                else
                {
                    IUIListObject hoge = scrollList.GetItem(index);
                    // The cast works because the QueueItemListObject constructor stores itself in
                    // the container's data.
                    item = (QueueItemListObject) hoge.Data;
                }
                item.SetColor(canBuild);
                scrollList.ScrollToItem(startIndex, 1.0f);
                nextBtn.controlIsEnabled = true;
                backBtn.controlIsEnabled = false;
                // Follows the growing count; after 8 rows it becomes 8 - 2 - 1 = 5.
                endPageNextNum = scrollList.Count - startIndex - 1;
                index++;
            }
        }

        // Loops until the list holds no more items than build-menu rows, and each pass removes the
        // last item.
        while (scrollList.Count > index)
        {
            IUIListObject obj = scrollList.GetItem(index);
            var data = (QueueItemListObject) obj.Data;
            data.Dispose();
            scrollList.RemoveItem(scrollList.Count - 1, true);
        }

        // Restores the remembered selection with a scroll time of 0.
        scrollList.ScrollToItem(inum, 0);
    }

    private QueueItemListObject CreateListItem(int facilityId)
    {
        // Builds one row: it clones the row prefab, routes taps to the controller's facility
        // detail handler, and adds a FacilityMenuMaster prefab from Resources as a child.
        Transform uiObj = Instantiate(ConstructionListItem);
        var container = uiObj.GetComponent<UIListItemContainer>();
        container.SetInputDelegate(cityController.OnFacilityDetailButton);
        var fmm = UnityEngine.Object.Instantiate(Resources.Load("Facility/Prefabs/FacilityMenuMaster", typeof(GameObject))) as GameObject;
        // Parenting comes before setting the local position, so the offset is relative to the row.
        fmm.transform.parent = uiObj.transform;
        fmm.transform.localPosition = facilityMenuMasterPosition;
        fmm.layer = LayerMask.NameToLayer("GUI");

        // The material key joins the prefix and the id; facility id 12 gives "Facility_12".
        var key = string.Format("{0}_{1}", "Facility", facilityId);
        GameSystemManager.Instance.MaterialManager.LoadMaterial("advicebundle", key, 
            "TSS/Common/SpriteColored", material => {
                // The sprite is set up inside the callback, so it is shown, given full UVs and
                // sized only after the material has been delivered.
                var facilitySprite = fmm.GetComponent<SimpleSprite>();
                facilitySprite.SetMaterial(material);
                facilitySprite.Hide(false);
                facilitySprite.SetUVs(new Rect(0.0f, 0.0f, 1.0f, 1.0f));
                facilitySprite.SetSize(facilitySpriteWidth, facilitySpriteHeight);
        });

        var item = new QueueItemListObject(uiObj, fmm, facilityId);
        return item;
    }

    /// <summary>
    /// Wraps one list row together with its facility sprite and button. The row's data points back
    /// to the wrapper, so list items can be cast to it.
    /// </summary>
    public class QueueItemListObject : IDisposable
    {
        private GameObject _facilityObject;
        private SimpleSprite _facilitySprite;
        private UIButton _button;

        private Color enabledSprite = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        /// <summary>
        /// Full colour for buildable facilities and half brightness for the rest, both fully
        /// opaque.
        /// </summary>
        private Color disabledSprite = new Color(0.5f, 0.5f, 0.5f, 1.0f);

        public QueueItemListObject(Transform listObj, GameObject facilityObject, int facilityId)
        {
            _button = listObj.GetComponentInChildren<UIButton>();
            _facilityObject = facilityObject;
            _facilitySprite = facilityObject.GetComponent<SimpleSprite>();
            FacilityId = facilityId;
            var listItem = listObj.GetComponent<UIListItemContainer>();
            ListItem = listItem;
            listItem.data = this;
        }

        public IUIListObject ListItem { get; private set; }

        public int FacilityId { get; private set; }

        /// <summary>
        /// Applies the same tint to the facility sprite and to the row's button.
        /// </summary>
        public void SetColor(bool canBuild)
        {
            Color setColor = (canBuild) ? enabledSprite : disabledSprite;
            _facilitySprite.SetColor(setColor);
            _button.SetColor(setColor);
        }

        public void Dispose()
        {
            // Only the facility sprite object is destroyed, not the row. Clearing the field makes
            // any later call do nothing.
            if (_facilityObject != null)
            {
                Destroy(_facilityObject); // 手動で破棄しないとアニメーションが残ってしまうので。
                _facilityObject = null;
            }
        }
    }

    private void NextPage(ref POINTER_INFO ptr)
    {
        if (scrollList.SnappedItem == null)
            return;

        int selectNo = scrollList.SnappedItem.Index;
        // Acts only on a tap. The target is the snapped index plus pageNum, capped at
        // endPageNextNum; snapped index 4 with a cap of 7 gives 9, which becomes 7.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (selectNo >= endPageNextNum)
            {
                nextBtn.controlIsEnabled = false;
            }

            int nextNum = selectNo + pageNum;
            nextNum = nextNum <= endPageNextNum ? nextNum : endPageNextNum;

            scrollList.ScrollToItem(nextNum, 1.0f);
        }
    }

    private void BackPage(ref POINTER_INFO ptr)
    {
        if (scrollList.SnappedItem == null)
            return;

        int selectNo = scrollList.SnappedItem.Index;
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (selectNo <= endPageBackNum)
            {
                backBtn.controlIsEnabled = false;
            }

            int backNum = selectNo - pageNum;
            // Mirrors NextPage with a floor: snapped index 5 gives 0, which is raised to
            // endPageBackNum, 2.
            backNum = backNum >= endPageBackNum ? backNum : endPageBackNum;

            scrollList.ScrollToItem(backNum, 1.0f);
        }
    }

    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            cityController.DismissPanels();
        }
    }

    private void OnEnable()
    {
        //今期間中は建造物の建設が禁止です
        preOpenModalObj.SetActive(GameModel.Current.World.IsPreOpenLimitedMode == true);

        Utility.SetActiveRecursively(nextBtn.gameObject, true);
        Utility.SetActiveRecursively(backBtn.gameObject, true);
    }

    private void OnDisable()
    {
        // The Unity object checks skip buttons that have already been destroyed.
        if (nextBtn)
        {
            Utility.SetActiveRecursively(nextBtn.gameObject, false);
        }
        if (backBtn)
        {
            Utility.SetActiveRecursively(backBtn.gameObject, false);
        }
    }

    private void OnListSnap(IUIObject obj)
    {
        var panel = GetComponent<UIBistateInteractivePanel>();
        // Once the list settles on index 2 while the panel is idle in state 0, the
        // selection-indicator tutorial is checked. Any other snap in state 0 hides the tutorial.
        // This handler reads SnappedItem without a null check.
        if (scrollList.SnappedItem.Index == 2 && !panel.IsTransitioning && panel.State == 0)
        {
            cityController.CheckTutorialQuest(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.SelectionIndicator));
        }
        else if (panel.State == 0)
        {
            cityController.HideTutorial();
        }
    }
}
