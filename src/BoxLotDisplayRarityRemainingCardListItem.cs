/*
 * Builds a row of remaining-card counts for a box lot, one column per rarity. SetParams sets the
 * caption label and then calls GenerateRemainingCardItemList. That method instantiates one column
 * prefab per rarity under the table object, fills it with that rarity's remaining count, and
 * places it horizontally. The created columns are kept in a list, and that list also acts as the
 * guard, so columns are built only while it is still empty.
 */
using System.Collections.Generic;
using Solleren.TSS.RPC;
using System.Linq;
using UnityEngine;
using System;

/// <summary>
/// レア度別残りカード表示部分（レアリティアイコン・枚数）
/// </summary>
public class BoxLotDisplayRarityRemainingCardListItem : MonoBehaviour
{
    /// <summary>残りカードの説明ラベル</summary>
    [SerializeField]
    private UILabel remainingCardLabel = null;

    /// <summary>BOXくじ残りカード１列プレハブ</summary>
    [SerializeField]
    private GameObject boxLotRemainingCardColumnPrefab = null;

    ///<summary>BOXくじ残りカード１列の親</summary>
    [SerializeField]
    private GameObject table = null;

    /// <summary>RemainingCardColumnのリスト</summary>
    private List<GameObject> remainingCardColumnList = new List<GameObject>();

    /// <summary>ラベルから最初のRemainingCardColumnまでの長さ</summary>
    private readonly float betweenLabelToRarityItemLength = 75.0F;

    //　レアリティアイコンの間隔
    private readonly float intervalLength = 60.0F;

    /// <summary>
    /// 初期化　Open時に初期化を呼ぶ
    /// </summary>
    /// <param name="boxLotInfo">BOXくじ情報</param>
    public void SetParams(BoxLotInfo boxLotInfo)
    {
        remainingCardLabel.text = TermDefinition.Instance.BoxLotResultRemainingText;
        GenerateRemainingCardItemList(boxLotInfo);
    }

    /// <summary>
    /// 左からRankの順にレアリティアイコンと残り枚数の一列分のプレハブ生成
    /// </summary>
    /// <param name="boxLotInfo">BOXくじ情報</param>
    private void GenerateRemainingCardItemList(BoxLotInfo boxLotInfo)
    {
        // The list order sets the left-to-right placement. Legend (index 0) lands at x = 75 and
        // Rare (index 4) at 75 + 60 * 4 = 315.
        List<Rarity> rarities = new List<Rarity>()
        {
            Rarity.Legend,
            Rarity.GeruRare,
            Rarity.UltraRare,
            Rarity.SuperRare,
            Rarity.Rare,
        };

        // リストの中身が空だったらプレハブ生成（最初のみ）
        if (remainingCardColumnList is object && remainingCardColumnList.Count <= 0)
        {
            // The list is filled here and never cleared. A second SetParams call therefore
            // rewrites the caption but keeps showing the counts from the first call. The Select
            // pairs each rarity with its position so that the index can drive the x offset.
            foreach (var rarityInfo in rarities.Select((rarity, index) => new
            {
                rarity = rarity,
                index = index,
            }))
            {
                var remainingCard = NGUIUtility.InstantiateGetComponent<BoxLotRemainingCardColumn>(table.gameObject, boxLotRemainingCardColumnPrefab);
                remainingCard.SetParam(boxLotInfo.GetBoxCardsRemainCount(rarityInfo.rarity), rarityInfo.rarity);
                // Only x varies between columns; every column gets y = 0 and z = -1.
                remainingCard.transform.localPosition = new Vector3(betweenLabelToRarityItemLength + (intervalLength * rarityInfo.index), 0, -1);

                this.remainingCardColumnList.Add(remainingCard.gameObject);
            }
        }
    }
}
