using System;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// StrifeViewController用イベント
/// </summary>
public interface IStrifeViewEvent
{
    /// <summary>
    /// 初期化
    /// </summary>
    void OnViewInitialize();

    /// <summary>
    /// StrifeEntryMethodSelectionViewを開く
    /// </summary>
    void OnOpenStrifeEntryMethodSelectionView();

    /// <summary>
    /// StrifeTeamSelectViewを開く
    /// </summary>
    void OnSelectEntryMethod(StrifeModel.EntryMethods entryMethod);

    /// <summary>
    /// matchの決定
    /// </summary>
    void OnSelectWarMatch(WarMatch warMatch);

    /// <summary>
    /// TeamSelectViewの並び変え
    /// </summary>
    void OnTapSortOfTeamSelectView();

    /// <summary>
    /// ストライフの参加登録
    /// </summary>
    void RegisterStrife(int scheduleID, string startTimeStr, string matchingTimeStr);

    /// <summary>
    /// ストライフのチーム作成
    /// </summary>
    void CreateStrifeTeam(int scheduleID, string teamName);

    /// <summary>
    /// ストライフチームの所属登録
    /// </summary>
    void RegisterStrifeTeam(int scheduleID, int teamID);

    /// <summary>
    /// ストライフの辞退申請
    /// </summary>
    void DissolveEntry();

    /// <summary>
    /// StrifeTeamMemberViewを開く
    /// </summary>
    void OpenTeamMemberView();

    /// <summary>
    /// StrifeEntryFinishViewを開く
    /// </summary>
    void OpenEntryFinishView();

    /// <summary>
    /// StrifeTeamSelectViewから戻る
    /// </summary>
    void OnTapTeamSelectReturn(StrifeModel.EntryMethods entryMethods);

    /// <summary>
    /// ボタンを元に戻すのは戻るボタンで対応
    /// </summary>
    void ChangeLayoutOnStrifeInEntryView();

    /// <summary>
    /// ワールドに戻るのか、ワールドマップに入るかでボタンの内容が変化するため、ボタンの状態読み込む
    /// </summary>
    string GetChangeLayoutButtonLabel();

    /// <summary>
    /// チームが登録されているか
    /// </summary>
    bool HasEntryStrifeTeam();

    /// <summary>
    /// ストライフシーンに移動
    /// </summary>
    void ChangeSceneToWarMapAfterSynchronize();

    /// <summary>
    /// 残り登録期限の取得
    /// </summary>
    System.TimeSpan GetMatchingRemainingTime();


    /// <summary>
    /// 勝率ソートボタン
    /// </summary>
    void OnAverageRateSortButton(StrifeTeamSelectView view);

    /// <summary>
    /// Member count sort, the counterpart of OnAverageRateSortButton.
    /// </summary>
    void OnMemberNumberSortButton(StrifeTeamSelectView view);
    /// <summary>
    /// Returns a string for the team name check; what marks success is left to the implementer.
    /// </summary>
    string ValidateTeamName(string value);

    /// <summary>
    /// showAll defaults to true; with false only part of the guide is expected to be shown.
    /// </summary>
    void OpenGuide(bool showAll = true);
}
