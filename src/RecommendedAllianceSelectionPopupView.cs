/*
 * A scrolling picker for alliance mood or experience words. Initialize stores the event controller
 * and hooks the centering callbacks. Open then sets the mode, title and accept handler, activates
 * the object and starts a coroutine that rebuilds the grid rows and centers the current selection.
 * While the list scrolls, the centered row's id drives the background highlight. When centering
 * finishes, that id is sent to the controller as a mood or experience tap, depending on the mode
 * Open stored. The accept button then asks the controller to commit the matching selection.
 */
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

using UnityEngine;

/// <summary>
/// オススメ同盟プロファイル 汎用選択ポップアップ View.
/// </summary>
public class RecommendedAllianceSelectionPopupView : NGUIBase
{
    /// <summary>
    /// プレファブデータ.
    /// </summary>
    [SerializeField]
    private GameObject itemSelectionListItemPrefab;
    
    /// <summary>
    /// アイテムを並べるテーブル表示.
    /// </summary>
    [SerializeField]
    private UIGrid grid;
    
    /// <summary>
    /// グリッドの管理の為のスクロールビュー. 
    /// </summary>
    [SerializeField]
    private UIScrollView scrollView;

    /// <summary>
    /// 決定ボタン.
    /// </summary>
    [SerializeField]
    private NGUIButton acceptButton;

    /// <summary>
    /// 選択アイテム上部の表示.
    /// </summary>
    [SerializeField]
    private UILabel titleLabel;
    
    /// <summary>
    /// 中央に挙げたオブジェクトを検出するクラス.
    /// </summary>
    [SerializeField]
    private UICenterOnChild uiCenterOnChild;
    
    /// <summary>
    /// 選択するデータのタイプ.
    /// </summary>
    private ItemType itemType;

	/// <summary>
	/// アイテムリスト.
	/// </summary>
    List<RecommendedAllianceSelectionPopupListItem> itemList = new List<RecommendedAllianceSelectionPopupListItem>();
    
    /// <summary>
    /// イベントコントローラ.
    /// </summary>
    private IRecommendedAlliancePopupItemEvent eventController = null;
    

    /// <summary>
    /// 選択データのタイプ.
    /// </summary>
    public enum ItemType {
        Mood,       // 雰囲気.
        Experience, // 経験種別.
    }

    /// <summary>
    /// Must run before Open and before any scrolling, because the centering callbacks and accept
    /// handlers call eventController.
    /// </summary>
    public void Initialize(IRecommendedAlliancePopupItemEvent eventController)
    {
        this.eventController = eventController;
        
        Terms term = TermDefinition.Instance;

        acceptButton.Text = term.Confirm;
        
        // 中心に来ているオブジェクトを検出するイベントをセットする
        uiCenterOnChild.onCenter = StartCenteringScrollList;
        // onCenter only repaints the highlight; onFinished reports the final choice. A row passing
        // the center is therefore highlighted without being sent to the controller.
        uiCenterOnChild.onFinished = FinishedCenteringScrollList;
    }
    
    /// <summary>
    /// グリッドスクロール中に中央に止まったアイテムの取得メソッド
    /// </summary>
    /// <param name="callback"> 中心に来たオブジェクト </param>
    private void StartCenteringScrollList(GameObject callback)
    {
        CustomDebug.Log("Scroll onCenter");
        // Assumes every centered child carries a list item component, which holds for rows built
        // by SetupItemList.
        RecommendedAllianceSelectionPopupListItem item = callback.GetComponent<RecommendedAllianceSelectionPopupListItem>();
        
        int itemID = item.ItemInfo.Id;
        
        // 色の表示更新を行う
        RefreshView(itemID);
    }
    
    /// <summary>
    /// グリッドスクロールが終わった後に中央にあるアイテムを重複セットを行う
    /// </summary>
    private void FinishedCenteringScrollList()
    {
        CustomDebug.Log("Scroll Finished");
        
        // Reads the object that centering settled on rather than any earlier onCenter target, so
        // only the final resting row is reported.
        GameObject callback = uiCenterOnChild.centeredObject;
        RecommendedAllianceSelectionPopupListItem item = callback.GetComponent<RecommendedAllianceSelectionPopupListItem>();

        int itemID = item.ItemInfo.Id;
        
        // Routes by the itemType saved in Open. Any other value reports nothing.
        switch(itemType)
        {
        case ItemType.Mood:
            eventController.OnTapMoodItem(itemID);
            break;
        case ItemType.Experience:
            eventController.OnTapExperienceItem(itemID);
            break;
        }
    }

    ////////////////////////
    /// アイテム作成処理  //
    //////////////////////
    private IEnumerator SetupItemList(List<AllianceWordMaster> itemInfo, int currentItemID)
    {
        // Clears rows from a previous Open so that opening again does not stack duplicates.
        ResetItemList(); // リストをリセット

        // Stays null if no entry's Id equals currentItemID.
        Transform centerTrans = null;

        foreach(var info in itemInfo)
        {
            RecommendedAllianceSelectionPopupListItem item = 
                NGUIUtility.InstantiateGetComponent<RecommendedAllianceSelectionPopupListItem>(grid.gameObject, 
                                                                                                itemSelectionListItemPrefab);

            // Remembers the row matching the current selection so the list can be scrolled to it
            // once built.
            if (info.Id == currentItemID)
            {
                centerTrans = item.transform;
            }

            item.SetData(info);

            itemList.Add(item);
            
            // Each new row is added both to itemList, for highlighting, and to the grid, for
            // layout.
            grid.AddChild(item.transform); 
        }

        // フレームの終わりに中央を取得しに行く
        yield return new WaitForEndOfFrame();

        // Runs after the end-of-frame wait so the centering works on the rows added earlier in
        // this frame.
        uiCenterOnChild.Recenter();
        uiCenterOnChild.CenterOn(centerTrans);
    }
    
    /// <summary>
    /// Empties itemList and destroys every grid child. An empty grid returns early after clearing
    /// the list.
    /// </summary>
    private void ResetItemList()
    {
        itemList.Clear();
        
        List<Transform> gameObjectList = grid.GetChildList();
        if (gameObjectList.Count == 0)
        {
            return;
        }

        foreach(Transform gameObject in gameObjectList)
        {
            grid.RemoveChild(gameObject);
            // Detaches each child at once, because Unity's Destroy only takes effect later in the
            // frame and the rows would otherwise still sit under the grid while new ones are
            // added.
            gameObject.parent = null;
            Destroy(gameObject.gameObject);
        }
    }

    /// <summary>
    /// Highlights the row whose Id equals currentItemID and resets every other row to white.
    /// </summary>
    public void RefreshView(int currentItemID)
    {
        SetBackgroundColorScrollList(currentItemID);
    }

    /////////////////////////////////////
    /// スクロールリストの背景色を変更  ///
    /////////////////////////////////////
    private void SetBackgroundColorScrollList(int currentItemID)
    {
        foreach(var item in itemList)
        {
            item.SetBackgroundColor(currentItemID);
        }
    }

    /// <summary>
    /// Open処理.
    /// </summary>
    /// <param name="itemInfo">アイテムリスト</param>
    /// <param name="currentItemID">現在選択中のアイテムID</param>
    /// <param name="type">オープンするタイプ</param>
	public void Open(List<AllianceWordMaster> itemInfo, int currentItemID, ItemType type)
	{
        // Stored first so that the centering callbacks and the accept handler act on the mode
        // being opened.
        itemType = type;

        // 言語パックの取得
        Terms term = TermDefinition.Instance;
        
        switch(itemType)
        {
            case ItemType.Mood: // 雰囲気.
                // 上部タイトルのセット.
                titleLabel.text = term.PleaseChoiseAllianceMood;
            
                // 決定ボタンにイベントを登録.
                acceptButton.SetOnClickDelegate(delegate(NGUIButton button)
                {
                    eventController.SelectMoodItem();
                });
                break;
            
            case ItemType.Experience: // 経験種別.
                // 上部タイトルのセット.
                titleLabel.text = term.PleaseChoiseAllianceExperience;
            
                // 決定ボタンにイベントを登録.
                acceptButton.SetOnClickDelegate(delegate(NGUIButton button)
                {
                    eventController.SelectExperienceItem();
                });
                break;
        }

        // HtmlさんのコライダーをオフにしてNGUIのオブジェクトをタッチできるようにする
        NGUIRoot.Instance.RefreshEZGUIColliders(true);

        // Activation has to come before StartCoroutine, because Unity cannot start a coroutine on
        // an inactive GameObject.
        Utility.SetActiveSelf(gameObject, true);
        StartCoroutine(SetupItemList(itemInfo, currentItemID));
	}

    /// <summary>
    /// Close処理.
    /// </summary>
	public void Close()
	{
        // HtmlさんのコライダーをオフにしてNGUIのオブジェクトをタッチできるようにする
        NGUIRoot.Instance.RefreshEZGUIColliders(true);

        // 自身の削除.
        Utility.SetActiveSelf(gameObject, false);
    }
}
