public interface IAreaDungeonAction
{
    /// <summary>
    /// Reduces the remaining search time.
    /// （残り探索時間を減らす）
    /// </summary>
    /// <remarks>
    /// Used when clicking on the "Reduce Time" button in AreaDungeonView.
    /// (AreaDungeonViewの「時間短縮」ボタンを押した場合に使用される)
    /// </remarks>
    void ReduceTimeToSearch();

    /// <summary>
    /// Starts searching for an Undefined Area. 
    /// （未定義エリアの探索を開始する）
    /// </summary>
    /// <remarks>
    /// Called when the Start to Search view's Confirm Button is pressed.
    /// （探索開始確認Viewの確認ボタンが押されたら呼ばれる）
    /// </remarks>
    void StartToSearch();

    /// <summary>
    /// Switches scene by the kind given in AreaDungeonController.CHANGE_SCENE_TYPE rather than by
    /// scene name.
    /// </summary>
    void ChangeScene(AreaDungeonController.CHANGE_SCENE_TYPE sceneType);

    // 階層（月面/塔どちらも）を切り替える
    // ユーザ操作によって切り替えたいときに使う
    // Change Hierarchy（Both Moon Surface and Tower）
    // Use it when you want to switch by user operation
    void ChangeFloor(int floorNum);

    /// <summary>
    /// Closes the View.  
    /// (いま開いてるViewを閉じる)
    /// </summary>
    /// <remarks>
    /// Is called when the View is closed. Used when closing a View that can be closed without confirmation in a way other than the one connected to the Back button of the Android device.
    /// (Viewが閉じられるときに呼ばれる。端末のバックボタンに紐づいている以外の方法で、確認なしに閉じれるViewを閉じる際に使われる)
    /// Also used when the hunt is cancelled and all Views are closed.  
    /// (ハント中止のときなど、すべてのView閉じる際にも使われる)
    /// </remarks>
    void CloseView();

    /// <summary>
    /// Scales the dungeon map by the given factor; range checks are left to the implementer.
    /// </summary>
    void ScaleDungeonMap(float scaleRange);

    /// <summary>
    /// Closes only the start-to-search confirmation view, unlike CloseView, which closes whatever
    /// is open.
    /// </summary>
    void CloseStartToSearchView();
    void CloseSearchResultView();

    /// <summary>
    /// Tap handler for the change-scene button; callers can first ask CanTapChangeSceneButton
    /// whether the tap is allowed.
    /// </summary>
    void OnTapChangeScene();
    
    /// <summary>
    /// Opens the given area dungeon report, such as one taken from GetAreaDungeonReports.
    /// </summary>
    void OnTapShowReport(Solleren.TSS.RPC.AreaDungeonReport report);

    /// <summary>
    /// Loads the player marker animation into the given component; onLoadFinish runs when loading
    /// ends, so the marker must not be shown before then.
    /// </summary>
    void LoadPlayerMarkerAnimation(NGUITextureAnimation component, System.Action onLoadFinish);

    void CancelHunting();
}
