/*
 * Lists the black-listed users in a scrollable table with count labels. Initialize loads the row
 * prefab, wires the back button and requests the list. On success the old rows are destroyed and
 * new ones, sorted by user name, are added one per frame by a coroutine. Each row gets the
 * parameterless SetBlackListMember as its refresh, so a deletion refetches the whole list. Update
 * culls rows outside the scroll panel every frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using Object = UnityEngine.Object;

public class BlackListPanelView : MonoBehaviour
{
    [SerializeField]
    private NGUIButton backButton;
    [SerializeField]
    private UITable blackListMemberTable;
    [SerializeField]
    private UIScrollView scrollArea;
    [SerializeField]
    private UISprite blackListMemberBg;
    [SerializeField]
    private UILabel memberListCountLabel;
    [SerializeField]
    private UILabel blackListMemberMaxLabel;

    private GameObject blackListMemberPrefab;

    /// <summary>
    /// Margin and offset passed to NGUIUtility.UpdateVisibility when culling rows.
    /// </summary>
    private const int listItemVisualizeMargin = 200;
    readonly Vector2 listItemVisualizeOffset = new Vector2(0f, -60f);
    List<BlackListMemberView> listItems = new List<BlackListMemberView>();

    public void Initialize()
    {
        this.blackListMemberPrefab = Resources.Load("NGUI/BlackList/BlackListMember") as GameObject;

        this.backButton.SetOnClickDelegate(_ => GameModel.Current.SceneChanger.Back());
        SetBlackListMember();
    }

    void SetBlackListMember()
    {
        // ブラックリスト取得
        GameModel.Current.Profile
            .GetBlackList()
            .OnComplete(x =>
            {
                // On error nothing changes: the previous rows and counts stay as they were.
                if (x.HasError == false)
                {
                    SetBlackListMember(x.Result.BlackList);
                    SetBlackListCountLabel(x.Result.BlackList.Count, x.Result.BlackListMax);
                }
            });
    }

    IEnumerator AddMemberObjects(List<SimpleUser> members)
    {
        for(int i = 0; i < members.Count; i++)
        {
            var member = members[i];
            var blackListMember = this.blackListMemberTable.gameObject.InstantiateGetComponent<BlackListMemberView>(this.blackListMemberPrefab.gameObject);
            // The method group binds to the parameterless overload, the only one that matches
            // Action.
            blackListMember.Initialize(SetBlackListMember);
            blackListMember.SetPlayerNameAndId(member.UserName, member.UserId);
            blackListMember.SetIndex(i);
            blackListMember.SetRefreshViewAction(() =>
            {
                this.scrollArea.panel.Try(p =>
                {
                    p.Invalidate(true);
                });
            });
            this.listItems.Add(blackListMember);
            this.blackListMemberTable.Reposition();
            // Yields after each row so a long list is built across frames; Reposition runs after
            // each add so rows are laid out as they arrive.
            yield return null;
        }
    }

    void SetBlackListMember(List<SimpleUser> members)
    {
        foreach(var item in listItems)
        {
            // Detaching first removes the row from the table at once, since Destroy only takes
            // effect at the end of the frame.
            item.transform.parent = null;
            Object.Destroy(item.gameObject);
        }
        listItems.Clear();

        // Sorts the received list in place with string.CompareTo, which is culture-sensitive.
        members.Sort((lhs, rhs) => lhs.UserName.CompareTo(rhs.UserName)); // ユーザ名でソート
        
        // The coroutine runs synchronously up to its first yield, so the first row already exists
        // when the scroll position is reset.
        StartCoroutine(AddMemberObjects(members));
        scrollArea.ResetPosition();
    }

    void SetBlackListCountLabel(int count, int countMax)
    {
        this.memberListCountLabel.text = count.ToString();
        this.blackListMemberMaxLabel.text = countMax.ToString();
    }

    void Update()
    {
        // Rows whose collider lookup returns null are left out of the culling list.
        var items = listItems.Select(item => Utility.GetComponent<BoxCollider>(item.gameObject)).Where(item => item != null).ToList();
        NGUIUtility.UpdateVisibility(scrollArea.panel, items, listItemVisualizeMargin, listItemVisualizeOffset);
    }

    public void OpenBlackListUserProfile()
    {
        GameModel.Current.SceneChanger.Change("Profile");
    }
}
