using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System;
using System.Collections.Generic;

/// <summary>
/// 陣容戦情報の受け皿
/// </summary>
public interface IWarModel
{
    /// <summary>
    /// カード情報
    /// </summary>
    WarCardModel Card { get; }

    /// <summary>
    /// 自分の順位情報
    /// </summary>
    RankingEntry MyRank { get; }

    /// <summary>
    /// 陣容戦地図を表示可能か
    /// </summary>
    bool OpenableWarMap { get; }

    /// <summary>
    /// 同期が必要な状態か
    /// </summary>
    bool IsSynchronizeState { get; }

    /// <summary>
    /// 本拠地が陥落しているか
    /// </summary>
    bool CastleHasFallen { get; }
    
    /// <summary>
    /// 本拠地再侵攻可能までの残り時間
    /// </summary>
    TimeSpan RemainingCastleFallTime { get; }

    /// <summary>
    /// 本拠地再侵攻可能までの残り時間を設定する
    /// </summary>
    /// <param name="fallEndDate"></param>
    void SetCastleFallEndDate(string fallEndDate);

    /// <summary>
    /// 陣容戦バージョン
    /// 陣容戦の時間変更があり、新バージョンで実装する時に使います
    /// </summary>
    int RuleVersion { get; }

    /// <summary>
    /// 陣容戦のカード情報（WarCardModelの方）を空にする
    /// </summary>
    void InvalidateCards();

    /// <summary>
    /// 陣容戦用デッキのカード情報を構築する
    /// </summary>
    /// <param name="callback">完了時の処理</param>
    void GetCardsToBuildDeck(Action<WarCardModel> callback);

    /// <summary>
    /// 陣容戦に登録するためのWarCardModels作成
    /// </summary>
    void EntryWarCards(List<int> cardIds);

    /// <summary>
    /// csv用のカードのリストを構築する
    /// mockでは非同期処理なので利用時は、callbackからの受け取りが必要
    /// デッキが更新されることがあったのでその判定できるように、非同期で受け取るようにする
    /// </summary>
    /// <param name="callback">完了時の処理</param>
    void GetWarCardIds(Action<List<int>> callback);

    /// <summary>
    /// Clears the stored war card ID list, so the next GetWarCardIds call builds it again.
    /// </summary>
    void ClearWarCardIdList();
}
