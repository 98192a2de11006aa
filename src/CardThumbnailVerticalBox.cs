/*
 * Stacks card objects under this transform in one column, offsetting each new card by itemSpacing
 * on y from the previous one.
 */
using UnityEngine;

public class CardThumbnailVerticalBox : MonoBehaviour
{
    [SerializeField]
    private float itemSpacing = -100f;

    // デフォルトのアイテムの個数
    private int childCount;

    CardThumbnailVerticalBox()
    {
        this.childCount = 0;
    }

    /// <summary>
    /// カードを追加.
    /// </summary>
    /// <param name="card">カード.</param>
    public void AddItem(GameObject card)
    {
        card.transform.parent = transform;

        var cardPosition = card.transform.localPosition;
        cardPosition.x = 0;
        cardPosition.z = 0;
        // The count of cards added so far sets the offset: with the default of -100, the third
        // card lands at y = -200.
        cardPosition.y = this.childCount * this.itemSpacing;
        card.transform.localPosition = cardPosition;

        this.childCount++;
    }
}
