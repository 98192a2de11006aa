// Stand-in for EZGUI's ControlBase, UIListItemContainer and UIScrollList: a list keeps its items in order under itself (no scrolling drawn).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EZGUI
{
    public class ControlBase : MonoBehaviour, IUIObject, IHostControl
    {
        public object data;
        public string methodToInvoke = "";
        public POINTER_INFO.INPUT_EVENT whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
        protected bool m_controlIsEnabled = true;
        protected ControlEvents events = new ControlEvents();
        SpriteText m_spriteText;
        string m_text = "";

        public MonoBehaviour scriptWithMethodToInvoke { get; set; }

        public virtual bool controlIsEnabled
        {
            get { return m_controlIsEnabled; }
            set { m_controlIsEnabled = value; }
        }

        public object Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>The label: the SpriteText among the children, made when the code first asks for it.</summary>
        public SpriteText spriteText
        {
            get
            {
                if (m_spriteText == null)
                {
                    m_spriteText = GetComponentInChildren<SpriteText>();
                    if (m_spriteText == null)
                    {
                        var go = new GameObject("Text");
                        go.transform.parent = transform;
                        m_spriteText = go.AddComponent<SpriteText>();
                    }
                    // the label the code set before shows on it
                    if (m_text != "")
                        m_spriteText.Text = m_text;
                }
                return m_spriteText;
            }
            set { m_spriteText = value; }
        }

        public SpriteText TextObj
        {
            get { return spriteText; }
        }

        public virtual string Text
        {
            get { return m_spriteText != null ? m_spriteText.Text : m_text; }
            set
            {
                m_text = value ?? "";
                if (m_spriteText != null)
                    m_spriteText.Text = m_text;
            }
        }

        public virtual void SetInputDelegate(EZInputDelegate del)
        {
            events.input = del;
        }

        public virtual void AddInputDelegate(EZInputDelegate del)
        {
            events.input += del;
        }

        public virtual void RemoveInputDelegate(EZInputDelegate del)
        {
            events.input -= del;
        }

        public virtual void SetValueChangedDelegate(EZValueChangedDelegate del)
        {
            events.changed = del;
        }

        public virtual void AddValueChangedDelegate(EZValueChangedDelegate del)
        {
            events.changed += del;
        }

        public virtual void OnInput(ref POINTER_INFO ptr)
        {
            if (!controlIsEnabled)
                return;
            events.Input(ref ptr, scriptWithMethodToInvoke, methodToInvoke, whenToInvoke);
        }

        protected bool HostUsable()
        {
            return this != null && gameObject.activeInHierarchy && controlIsEnabled;
        }

        public virtual string HostText
        {
            get { return m_spriteText != null ? m_spriteText.Text : m_text; }
        }

        public virtual void HostTap()
        {
            ControlEvents.Tap(this, HostUsable);
        }

        public virtual void HostType(string text)
        {
        }
    }

    public class UIListItemContainer : ControlBase, IUIListObject
    {
        int index;
        readonly List<GameObject> children = new List<GameObject>();

        public UIScrollList List { get; set; }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        /// <summary>Upper-left corner of the item, from the largest sprite among its children.</summary>
        public Vector2 TopLeftEdge
        {
            get { var s = Size(); return new Vector2(-s.x / 2f, s.y / 2f); }
        }

        public Vector2 BottomRightEdge
        {
            get { var s = Size(); return new Vector2(s.x / 2f, -s.y / 2f); }
        }

        Vector2 Size()
        {
            var size = Vector2.zero;
            foreach (var s in GetComponentsInChildren<SpriteRoot>())
                size = new Vector2(Math.Max(size.x, s.width), Math.Max(size.y, s.height));
            return size;
        }

        public void AddChild(GameObject go)
        {
            if (!children.Contains(go))
                children.Add(go);
        }

        public void RemoveChild(GameObject go)
        {
            children.Remove(go);
        }

        /// <summary>A tap on an item goes to its own delegates and then to its list's.</summary>
        public override void OnInput(ref POINTER_INFO ptr)
        {
            base.OnInput(ref ptr);
            if (List != null && controlIsEnabled)
                List.OnItemInput(ref ptr);
        }
    }

    public class UIScrollList : MonoBehaviour, IUIObject
    {
        public enum ORIENTATION { HORIZONTAL, VERTICAL }
        public enum DIRECTION { TtoB_LtoR, BtoT_RtoL }
        public delegate void ItemSnappedDelegate(IUIListObject item);

        public Vector2 viewableArea = new Vector2(100f, 100f);
        public ORIENTATION orientation = ORIENTATION.VERTICAL;
        public DIRECTION direction = DIRECTION.TtoB_LtoR;
        public float itemSpacing;
        public bool spacingAtEnds = true;
        public float extraEndSpacing;
        public bool snap;
        public bool touchScroll = true;
        public bool clipWhenMoving;
        public GameObject[] sceneItems = new GameObject[0];
        public object data;

        protected List<IUIListObject> items = new List<IUIListObject>();
        protected float amtOfPlay;
        protected float lastTime;
        protected bool isScrolling;
        protected Vector2 viewableAreaActual;
        protected float itemSpacingActual;
        protected float extraEndSpacingActual;
        protected float contentExtents;
        protected float scrollPos;
        float scrolled;
        protected bool m_controlIsEnabled = true;
        IUIListObject snappedItem;
        ItemSnappedDelegate snapped;
        EZInputDelegate input;
        Transform m_mover;

        public UISlider slider { get; set; }

        /// <summary>The object the items move with when scrolled.</summary>
        protected Transform mover
        {
            get
            {
                if (m_mover == null)
                {
                    var go = new GameObject("Mover");
                    go.transform.parent = transform;
                    m_mover = go.transform;
                }
                return m_mover;
            }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public float ContentExtents
        {
            get { return contentExtents; }
        }

        public float ScrollPosition
        {
            get { return scrollPos; }
            set { ScrollListTo(value); }
        }

        public IUIListObject SnappedItem
        {
            get { return snappedItem; }
        }

        public object Data
        {
            get { return data; }
            set { data = value; }
        }

        public bool controlIsEnabled
        {
            get { return m_controlIsEnabled; }
            set { m_controlIsEnabled = value; }
        }

        protected virtual void Awake()
        {
            SetupCameraAndSizes();
        }

        protected virtual void Start()
        {
            foreach (var go in sceneItems)
                if (go != null)
                    AddItem(go);
            RepositionItems();
        }

        public virtual void OnEnable()
        {
        }

        public virtual void LateUpdate()
        {
        }

        public void SetupCameraAndSizes()
        {
            viewableAreaActual = viewableArea;
            itemSpacingActual = itemSpacing;
            extraEndSpacingActual = extraEndSpacing;
        }

        /// <summary>
        /// The camera argument is ignored in this stub and the pixel width and height are used as
        /// world units; EZGUI converts pixel dimensions to world units through that camera.
        /// </summary>
        public void SetViewableAreaPixelDimensions(Camera cam, int width, int height)
        {
            viewableArea = new Vector2(width, height);
            SetupCameraAndSizes();
        }

        /// <summary>
        /// Empty in this stub, so no item is ever clipped; EZGUI's UIScrollList works out here the
        /// rectangle its items are clipped to.
        /// </summary>
        public void CalcClippingRect()
        {
        }

        public IUIListObject GetItem(int index)
        {
            if (index < 0 || index >= items.Count)
                return null;
            return items[index];
        }

        public void AddItem(GameObject itemGO)
        {
            InsertItem(ListObjectOf(itemGO), items.Count);
        }

        public void AddItem(IUIListObject item)
        {
            InsertItem(item, items.Count);
        }

        public void InsertItem(IUIListObject item, int position)
        {
            if (item == null)
                return;
            items.Remove(item);
            position = Math.Max(0, Math.Min(position, items.Count));
            items.Insert(position, item);
            item.transform.parent = transform;
            // as EZGUI's activateWhenAdding: an item taken out earlier (and so put out of the scene) shows again
            item.gameObject.SetActive(true);
            var container = item as UIListItemContainer;
            if (container != null)
                container.List = this;
            RepositionItems();
        }

        /// <summary>The list object of a GameObject: its IUIListObject component, a container added when it has none.</summary>
        static IUIListObject ListObjectOf(GameObject go)
        {
            if (go == null)
                return null;
            foreach (var c in go.GetComponents<Component>())
                if (c is IUIListObject)
                    return (IUIListObject)c;
            return go.AddComponent<UIListItemContainer>();
        }

        public void RemoveItem(int index, bool destroy)
        {
            if (index < 0 || index >= items.Count)
                return;
            var item = items[index];
            items.RemoveAt(index);
            var container = item as UIListItemContainer;
            if (container != null && container.List == this)
                container.List = null;
            if (snappedItem == item)
                snappedItem = null;
            if (destroy)
                Destroy(item.gameObject);
            else
            {
                // a removed item kept for later leaves the list and the screen
                item.transform.parent = null;
                item.gameObject.SetActive(false);
            }
            RepositionItems();
        }

        public void RemoveItem(int index)
        {
            RemoveItem(index, false);
        }

        public void RemoveItem(IUIListObject item, bool destroy)
        {
            RemoveItem(items.IndexOf(item), destroy);
        }

        public void ClearList(bool destroy)
        {
            while (items.Count > 0)
                RemoveItem(items.Count - 1, destroy);
            scrollPos = 0f;
            scrolled = 0f;
        }

        /// <summary>Numbers the items in order, works out the length of the content and puts the items in their places.</summary>
        public void RepositionItems()
        {
            float extents = 0f;
            for (int i = 0; i < items.Count; i++)
            {
                items[i].Index = i;
                extents += Extent(i) + (i > 0 ? itemSpacingActual : 0f);
            }
            if (spacingAtEnds)
                extents += itemSpacingActual * 2f;
            extents += extraEndSpacingActual * 2f;
            float change = extents - contentExtents;
            UpdateContentExtents(change);
            contentExtents = extents;
            ScrollBy(0f);
        }

        protected virtual void UpdateContentExtents(float change)
        {
            contentExtents += change;
            float view = orientation == ORIENTATION.VERTICAL ? viewableAreaActual.y : viewableAreaActual.x;
            amtOfPlay = Math.Max(0f, contentExtents - view);
        }

        /// <summary>An item's length along the list (a blank item, with no sprite to size it, fills the view).</summary>
        float Extent(int index)
        {
            var size = items[index].BottomRightEdge - items[index].TopLeftEdge;
            float extent = Math.Abs(orientation == ORIENTATION.VERTICAL ? size.y : size.x);
            return extent > 0f ? extent : orientation == ORIENTATION.VERTICAL ? viewableAreaActual.y : viewableAreaActual.x;
        }

        /// <summary>How far along the list each item lies from the first one.</summary>
        float[] Along()
        {
            var along = new float[items.Count];
            for (int i = 1; i < items.Count; i++)
                along[i] = along[i - 1] + Extent(i - 1) + itemSpacingActual;
            return along;
        }

        /// <summary>How far the list scrolls: to its last item when it snaps, else to the end of the content.</summary>
        float MaxScroll(float[] along)
        {
            return snap ? (along.Length > 0 ? along[along.Length - 1] : 0f) : amtOfPlay;
        }

        /// <summary>Scrolls the list by the distance (clamped to its ends) and puts the items in their places: one after
        /// another from the list's point, in its direction, moved back by the scroll.</summary>
        void ScrollBy(float distance)
        {
            var along = Along();
            float max = MaxScroll(along);
            scrolled = Mathf.Clamp(scrolled + distance, 0f, max);
            scrollPos = max > 0f ? scrolled / max : 0f;
            if (slider != null)
                slider.Value = scrollPos;
            float sign = direction == DIRECTION.TtoB_LtoR ? 1f : -1f;
            for (int i = 0; i < items.Count; i++)
            {
                float d = (along[i] - scrolled) * sign;
                var t = items[i].transform;
                t.localPosition = orientation == ORIENTATION.VERTICAL ? new Vector3(0f, -d, t.localPosition.z) : new Vector3(d, 0f, t.localPosition.z);
            }
        }

        /// <summary>The item nearest the list's point.</summary>
        int Nearest()
        {
            var along = Along();
            int nearest = 0;
            for (int i = 1; i < items.Count; i++)
                if (Math.Abs(along[i] - scrolled) < Math.Abs(along[nearest] - scrolled))
                    nearest = i;
            return nearest;
        }

        public void ScrollListTo(float pos)
        {
            ScrollBy(Mathf.Clamp01(pos) * MaxScroll(Along()) - scrolled);
            if (snap && items.Count > 0)
                Snap(items[Nearest()]);
        }

        /// <summary>
        /// scrollTime is ignored in this stub: the list jumps to the item at once, where EZGUI
        /// scrolls there over that many seconds.
        /// </summary>
        public void ScrollToItem(IUIListObject item, float scrollTime)
        {
            int i = items.IndexOf(item);
            if (i < 0)
                return;
            ScrollBy(Along()[i] - scrolled);
            Snap(item);
        }

        public void ScrollToItem(int index, float scrollTime)
        {
            ScrollToItem(GetItem(index), scrollTime);
        }

        /// <summary>A finger dragging one of the list's controls: the items follow it along the list (when touchScroll
        /// is on); on lifting it a snapping list snaps to the item nearest its point.</summary>
        public void OnFingerInput(ref POINTER_INFO ptr)
        {
            if (!m_controlIsEnabled || !touchScroll || items.Count == 0)
                return;
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG)
                ScrollBy((orientation == ORIENTATION.VERTICAL ? ptr.inputDelta.y : -ptr.inputDelta.x) * (direction == DIRECTION.TtoB_LtoR ? 1f : -1f));
            else if (snap && (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF))
                ScrollToItem(Nearest(), 0f);
        }

        void Snap(IUIListObject item)
        {
            snappedItem = item;
            if (snapped != null)
                snapped(item);
        }

        public void AddItemSnappedDelegate(ItemSnappedDelegate del)
        {
            snapped += del;
        }

        public void RemoveItemSnappedDelegate(ItemSnappedDelegate del)
        {
            snapped -= del;
        }

        public void SetInputDelegate(EZInputDelegate del)
        {
            input = del;
        }

        public void AddInputDelegate(EZInputDelegate del)
        {
            input += del;
        }

        public void RemoveInputDelegate(EZInputDelegate del)
        {
            input -= del;
        }

        public void OnInput(ref POINTER_INFO ptr)
        {
            if (m_controlIsEnabled && input != null)
                input(ref ptr);
        }

        /// <summary>An item's pointer event, passed on to the list's own delegates.</summary>
        public void OnItemInput(ref POINTER_INFO ptr)
        {
            OnInput(ref ptr);
        }
    }
}
