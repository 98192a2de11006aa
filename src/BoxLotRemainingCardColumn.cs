/*
 * Fills one column prefab. It writes the remaining count as text and hands the rarity to the
 * RarityIconSpriteSwitcher on the same game object.
 */
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// Boxくじ残りカードの１列プレハブ
/// </summary>
public class BoxLotRemainingCardColumn : MonoBehaviour
{
    [SerializeField]
    private UILabel remainingCardNumText = null;

    // 残り枚数とRankを入れる
    public void SetParam(int remainingCardNum, Rarity rarity)
    {
        this.remainingCardNumText.text = remainingCardNum.ToString();
        GetComponent<RarityIconSpriteSwitcher>().Rarity = rarity;
    }
}
