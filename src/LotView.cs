/*
 * Top-level lot screen view. Initialize passes the controller to the header, category and lot list
 * views, and gives the category view the lot list's Refresh as a callback. It also instantiates
 * the lineup and result views from prefabs under their parents. Later calls delegate to those
 * children, so Initialize must run before OpenLineup, OpenLotResultList or CloseLotResultList;
 * until then the instantiated views are null. WipePanel hides the panel by moving it rather than
 * deactivating it.
 */
using Solleren.TSS.RPC;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// くじViewのクラス
/// </summary>
public class LotView : NGUIBase
{
    /// <summary>くじヘッダー</summary>
    [SerializeField]
    private LotHeaderView lotHeaderView = null;
    /// <summary>区分</summary>
    [SerializeField]
    private LotCategoryListView lotCategoryListView = null;
    /// <summary>くじ</summary>
    [SerializeField]
    private LotListView lotListView = null;
    /// <summary>ラインナップユーティリティ</summary>
    [SerializeField]
    private GameObject lineupParent = null;
    /// <summary>ラインナッププレハブ</summary>
    [SerializeField]
    private GameObject lineupPrefab = null;
    /// <summary>くじレザルト</summary>
    [SerializeField]
    private GameObject lotResultListParent = null;
    /// <summary>くじレザルトプレハブ</summary>
    [SerializeField]
    private GameObject lotResultListPrefab = null;

    /// <summary>ラインナップ</summary>
    private LineupView lineupView = null;
    /// <summary>くじレザルト</summary>
    private LotResultListView lotResultListView = null;
    /// <summary>Wipe時の位置</summary>
    [SerializeField]
    private Vector3 wipePosition = new Vector3(10000, 10000, 0);
    // 元の位置
    private Vector3 originalPosition = Vector3.zero;

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="controller">くじScene用コントローラ</param>
    public void Initialize(LotController controller)
    {
        // くじヘッダー
        this.lotHeaderView.Initialize(controller);
        // 区分
        this.lotCategoryListView.Initialize(controller, this.lotListView.Refresh);
        // くじ
        this.lotListView.Initialize(controller);
        // ラインナップユーティリティ
        this.lineupView = NGUIUtility.InstantiateGetComponent<LineupView>(this.lineupParent, this.lineupPrefab);
        // The lineup view receives the parent it was instantiated under.
        this.lineupView.InitializeUI(this.lineupParent);
        // くじレザルト
        this.lotResultListView = NGUIUtility.InstantiateGetComponent<LotResultListView>(this.lotResultListParent, this.lotResultListPrefab);
        // The result view shares the same controller as the header and lists.
        this.lotResultListView.Initialize(controller);
        // 元の位置を保存
        originalPosition = transform.localPosition;
    }

    /// <summary>
    /// 更新
    /// </summary>
    public void Refresh()
    {
        // くじヘッダー
        this.lotHeaderView.Refresh();
        // 区分
        this.lotCategoryListView.Refresh();
    }

    /// <summary>
    /// パネルのWipe
    /// </summary>
    /// <param name="active"></param>
    public void WipePanel(bool active)
    {
        // Showing restores the position saved in Initialize. Hiding keeps the saved z and takes
        // only x and y from wipePosition, for example (10000, 10000, original z). Before
        // Initialize, the saved position is still zero.
        transform.localPosition = active ? originalPosition : new Vector3(wipePosition.x, wipePosition.y, originalPosition.z); 
    }

    /// <summary>
    /// ラインナップを開く
    /// </summary>
    /// <param name="lotGroupId">くじのID</param>
    public void OpenLineup(int lotGroupId)
    {
        this.lineupView.Open(lotGroupId);
    }

    /// <summary>
    /// くじレザルトを開く
    /// </summary>
    /// <param name="cards">引いたくじのリスト</param>
    /// <param name="lotId">くじのID</param>
    /// <param name="lotGroupId">くじのID</param>
    /// <param name="tweetMessage">ツイートメッセージ</param>
    public void OpenLotResultList(List<DrawnLotCard> cards, int lotId, int lotGroupId, string tweetMessage, bool isContinueLot)
    {
        // The continue flag is passed straight through to the result view along with the cards and
        // IDs.
        this.lotResultListView.Open(cards, lotId, lotGroupId, tweetMessage, isContinueLot);
    }

    /// <summary>くじレザルトを閉じる</summary>
    public void CloseLotResultList()
    {
        this.lotResultListView.Close();
    }
}
