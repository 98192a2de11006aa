/*
 * Shows personal bookmark flags on the world map from a fixed pool of sign views. Initialize
 * builds the pool once, sized by the master data's maximum bookmark count. Each
 * ShowAllowDestination call hides the signs registered last time, then rebuilds the
 * position-to-sign map from the bookmark list, placing and labelling signs and showing those whose
 * tiles are already loaded. SetVisibility lets callers toggle a registered sign later by its tile
 * position.
 */
using System.Collections.Generic;
using Solleren.TSS.RPC;
using UnityEngine;

using Solleren.TSS.Models;
public class PersonalDestinationView : MonoBehaviour
{
    [SerializeField] private PersonalDestinationSignView destinationSignPrefab;

    [SerializeField] private MapWholeView mapWholeView;

    /// <summary>
    /// Pool of sign instances created in Initialize. Index i is reused for bookmark i on every
    /// update, so bookmarks past the pool size never get a sign.
    /// </summary>
    private List<PersonalDestinationSignView> destinationSignList = new List<PersonalDestinationSignView>();

    /// <summary>
    /// Signs in use, keyed by tile position. Only entries here can be toggled through SetVisibility
    /// or hidden by ClearList; when two bookmarks share a position, only the first sign is kept
    /// here.
    /// </summary>
    private Dictionary<Point, PersonalDestinationSignView> validDestinationSignDict = new Dictionary<Point, PersonalDestinationSignView>();

    private WorldMapController controller;

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="mapController"></param>
    public void Initialize(WorldMapController mapController)
    {
        controller = mapController;

        // The pool size equals the maximum bookmark count, so updates never create instances.
        int bookmarkMaxCount = GameModel.Current.Master.SmallMasters.Data.BookmarkCountMax;

        for (int i = 0; i < bookmarkMaxCount; ++i)
        {
            PersonalDestinationSignView sign = Instantiate(destinationSignPrefab);
            Utility.SetParent(sign.gameObject, this.gameObject, true);
            // Signs start hidden until a bookmark assigns them a position.
            sign.SetVisibility(false);

            destinationSignList.Add(sign);
        }
    }

    /// <summary>
    /// マップコントローラ側から呼ばれ、表示する目的地旗を更新する
    /// </summary>
    /// <param name="bookMarkList"></param>
    public void ShowAllowDestination(List<BookmarkMap> bookMarkList)
    {
        // Clearing first hides the previous call's registered signs and empties the map. With a
        // null list, UpdateBookmark then returns and no sign stays registered.
        ClearList();
        UpdateBookmark(bookMarkList);
    }

    /// <summary>
    /// 目的地旗リストをクリアする
    /// </summary>
    void ClearList()
    {
        foreach (var pair in validDestinationSignDict)
        {
            // Each hide also moves the blink frame, because it goes through _SetVisibility.
            _SetVisibility(false, pair.Key, pair.Value);
        }

        validDestinationSignDict.Clear();
    }

    /// <summary>
    /// ブックマークを取得し可視化情報を更新する
    /// </summary>
    /// <param name="visibility">可視化情報</param>
    /// <param name="position">位置情報</param>
    public void SetVisibility(bool visibility, Point position)
    {
        PersonalDestinationSignView sign;
        // Positions without a registered sign are ignored.
        if (validDestinationSignDict.TryGetValue(position, out sign))
        {
            _SetVisibility(visibility, position, sign);
        }
    }

    /// <summary>
    /// Every visibility change, whether showing or hiding, also points the map's blink frame at the
    /// position.
    /// </summary>
    private void _SetVisibility(bool visibility, Point position, PersonalDestinationSignView sign)
    {
        sign.SetVisibility(visibility);
        // 点滅枠を更新
        mapWholeView.SetBlinkFrameTo(position);
    }

    /// <summary>
    /// ブックマークの情報をもとに、座標情報とブックマーク名を更新する
    /// </summary>
    /// <param name="bookMarkList">ブックマークリスト</param>
    void UpdateBookmark(List<BookmarkMap> bookMarkList)
    {
        if (bookMarkList == null)
        {
            return;
        }

        // Iterates the pool rather than the list. Each sign is hidden first and reused only if
        // bookmark i exists, is non-null and has no alliance bookmark at the same coordinates. For
        // example, with a pool of 5 and 3 bookmarks, signs 3 and 4 stay hidden.
        for (int i = 0; i < destinationSignList.Count; i++)
        {
            destinationSignList[i].SetVisibility(false);

            if (bookMarkList.Count > i &&
                bookMarkList[i] != null &&
                !controller.MapModel.HasAllianceBookmark(bookMarkList[i].MapX, bookMarkList[i].MapY))
            {
                Point pos = new Point(bookMarkList[i].MapX, bookMarkList[i].MapY);

                // リストに追加
                if (!validDestinationSignDict.ContainsKey(pos))
                {
                    validDestinationSignDict.Add(pos, destinationSignList[i]);
                }

                // 位置情報を更新
                var mapPos = controller.Coordinate.Convert(bookMarkList[i].MapX, bookMarkList[i].MapY);
                // Map coordinates are converted to a local position, and z is fixed at -50.
                destinationSignList[i].transform.localPosition = new Vector3(mapPos.x, mapPos.y, -50f);

                // ブックマーク名を表示
                destinationSignList[i].SetLabelText(bookMarkList[i].BookmarkMapName);

                // 対象タイルがロード済みなら可視化情報を更新
                if (controller.MapModel.MapData != null)
                {
                    // Signs on unloaded tiles stay hidden but registered, so a later
                    // SetVisibility(true, pos) can show them.
                    if (controller.MapModel.MapData[bookMarkList[i].MapX, bookMarkList[i].MapY].IsLoaded)
                    {
                        _SetVisibility(true, pos, destinationSignList[i]);
                    }
                }
            }
        }
    }
}
