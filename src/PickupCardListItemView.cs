using UnityEngine;
using System;

using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// ピックアップカードリストのアイテムView
/// </summary>
public class PickupCardListItemView : MonoBehaviour
{
    /// <summary>
    /// アイタムのカードの情報
    /// </summary>
    [SerializeField]
    private LineupCard card;

    /// <summary>
    /// カードの右上の新アイコン
    /// </summary>
    [SerializeField]
    private GameObject newIconForLineup;

    /// <summary>
    /// アイタムのカードの情報を取得する
    /// </summary>
    public LineupCard LineupCard { get { return this.card; } }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="openCardInfo">アイテムをタッチしたときのアクション</param>
    /// <param name="isNew">新マークを付けるか</param>
    public void Initialize(Action<int, bool, int> openCardInfo, bool isNew)
    {
        // The second argument is always true for pickup list items.
        card.Initialize(openCardInfo, true);
        // The icon is set from isNew on every call, so a reused item also clears a stale mark.
        Utility.SetActive(newIconForLineup.gameObject, isNew);
    }
}
