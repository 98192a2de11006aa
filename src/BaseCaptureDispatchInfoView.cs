/*
 * Shows one capture target's NPC details and a scrolling list of dispatch entries, each counting
 * down its remaining time. SetParams stores the detail and jump callback, then Build starts three
 * coroutines if the object is active in the hierarchy; otherwise the build waits for OnEnable. One
 * coroutine adds list items one at a time and chains each item's UpdateRemainingTime into a shared
 * delegate, which a second coroutine invokes every updateListInterval seconds. When an item
 * reports arrival, it is unhooked from that delegate and removed from the list.
 */
using EZGUI;
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.Extensions;
using Solleren.TSS;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class BaseCaptureDispatchInfoView : MonoBehaviour {
    [SerializeField] private CardImageIconView cardImageIcon = null;
    [SerializeField] private SpriteText npcNameLabel = null;
    [SerializeField] private SpriteText npcName = null;
    [SerializeField] private SimpleSprite npcElementSprite = null;
    [SerializeField] private SpriteText weakLabel = null;
    [SerializeField] private SimpleSprite weakElementSprite = null;
    [SerializeField] private SpriteText rankLabel = null;
    [SerializeField] private SpriteText rankValue = null;

    [SerializeField] private CommonUISlideScrollList list = null;
    [SerializeField]
    private GameObject listItemPrefab = null;

    [SerializeField]
    private float updateListInterval = 1.0f;
    [SerializeField]
    private float listItemGenerateInterval = 0.02f;
    private List<BaseCaptureDispatchListItem> itemList = new List<BaseCaptureDispatchListItem>();
    /// <summary>
    /// True only after the coroutines were started while the object was active.
    /// </summary>
    private bool buildFinish;

    private BaseCaptureDetail info;
    private Action<Position> jumpAction;
    /// <summary>
    /// Multicast of every live item's UpdateRemainingTime; null until the first item subscribes.
    /// </summary>
    private Action listItemUpdate;

    public void Initialize() {
        npcNameLabel.Text = TermDefinition.Instance.BaseCaptureNPCNameLabel;
        weakLabel.Text = TermDefinition.Instance.WeakElementLabel;
        rankLabel.Text = TermDefinition.Instance.NPCFortRank;
    }

    public void SetParams(BaseCaptureDetail info, Action<Position> jumpAction) {
        this.info = info;
        this.jumpAction = jumpAction;
        npcElementSprite.Hide(true);
        weakElementSprite.Hide(true);
        rankValue.Text = info.NpcFortRank.ToString();
        Build();
    }

    private void Build() {
        if (Utility.IsActiveInHierarchy(gameObject)) {
            // Stopping first keeps a repeated SetParams from running two builders or two updaters
            // over the same list.
            StopAllCoroutines();
            StartCoroutine("BuildDispatchList");
            StartCoroutine("UpdateListItem");
            StartCoroutine("BuildNpcInfo");
            buildFinish = true;
        } else {
            buildFinish = false;
        }
    }

    private void OnEnable() {
        // A null info means SetParams has not been called yet, so there is nothing to build.
        if (info != null && !buildFinish) {
            Build();
        }
    }

    private void OnDisable() {
        // Deactivation stops the coroutines, so the next OnEnable runs the build again.
        buildFinish = false;
    }

    public IEnumerator BuildNpcInfo() {
        yield return new WaitForEndOfFrame();

        var master = GameModel.Current.Master;

        var npc = master.GetNPCCardMaster(info.NpcCardNumber.Value);
        // With no matching NPC the element sprites stay hidden from SetParams and the name keeps
        // its previous text.
        if (npc != null) {
            cardImageIcon.SetImage(npc.CharacterId);

            npcName.Text = npc.CharacterName;
            npcElementSprite.Hide(false);
            npcElementSprite.SetUVs(Constants.ElementIconUVs[npc.Element.Index()]);

            weakElementSprite.Hide(false);
            weakElementSprite.SetUVs(Constants.ElementIconUVs[master.GetWeakElement(npc.Element).Index()]);
        }
    }

    public IEnumerator BuildDispatchList() {
        // Resetting the delegate and both lists drops items from an earlier build, so the updater
        // never calls removed items.
        listItemUpdate = null;
        itemList.Clear();
        list.ClearList(true);
        foreach (var dispatchInfo in info.DispatchInfo) {
            var item = Utility.InstantiateGetComponent<BaseCaptureDispatchListItem>(gameObject, listItemPrefab);
            // The item is found again by list index, so the index passed in must match its current
            // position in the list.
            Action<int> onArrival = index => {
                var obj = list.GetItem(index);
                var comp = Utility.GetComponent<BaseCaptureDispatchListItem>(obj.gameObject);
                listItemUpdate -= comp.UpdateRemainingTime;
                list.RemoveItem(index, true);
            };
            item.SetData(dispatchInfo, onArrival, jumpAction);
            listItemUpdate += item.UpdateRemainingTime;
            itemList.Add(item);
            list.AddItem(item.gameObject);
            // With the default 0.02 s, adding 50 items takes about one second instead of one
            // frame.
            yield return new WaitForSeconds(listItemGenerateInterval);
        }
    }

    private IEnumerator UpdateListItem() {
        while (true) {
            // The delegate is null before any item is added.
            if (listItemUpdate != null) {
                listItemUpdate();
            }
            yield return new WaitForSeconds(updateListInterval);
        }
    }

    public void Open() {
        // Toggling activity fires OnEnable or OnDisable, which restarts or clears the build.
        Utility.SetActiveSelf(gameObject, true);
    }
    public void Close() {
        Utility.SetActiveSelf(gameObject, false);
    }
}
