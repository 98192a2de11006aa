/*
 * Shows one item row of the login bonus dialog: a size-60 icon and the item name with its
 * quantity. When there are other items it adds an "other items" line, and the frame grows from 80
 * to 90.
 */
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// もらえるものの個別表示用Item
/// </summary>
public class LoginBonusPanelDialogItemView : NGUIBase
{
    [SerializeField]
    private UISprite frameSprite;
    [SerializeField]
    private AssetBundlePresentIconSprite itemSprite;
    [SerializeField]
    private UILabel itemNameLabel;
    [SerializeField]
    private UILabel otherItemNumberLabel;

    //------------------------------------------------
    // 公開メソッド
    //------------------------------------------------

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="item">アイテム</param>
    /// <param name="otherItemNumber">他のアイテムの数</param>
    public void SetParams(LoginBonusItem item, int otherItemNumber = 0)
	{
		this.loadImage (item);
        itemNameLabel.text = this.GetItemNameWithCount(item);

        // 中央寄せ
        var itemNameLabelPosition = itemNameLabel.transform.localPosition;
        // Centres the row: the label moves left by half its width plus a 40 offset, and the icon
        // sits 40 to the label's left. With width 200 the label goes to x -60 and the icon to x
        // -100.
        itemNameLabelPosition.x = -(itemNameLabel.width / 2) + 40;
        itemNameLabel.transform.localPosition = itemNameLabelPosition;
        itemNameLabelPosition.x = itemNameLabelPosition.x - 40f;
        itemSprite.transform.localPosition = itemNameLabelPosition;

        if (otherItemNumber == 0)
        {
            frameSprite.height = 80;
            // The Unity null check lets a prefab without this label pass when no other-items count
            // is shown.
            if (otherItemNumberLabel)
            {
                otherItemNumberLabel.gameObject.SetActive(false);
            }
        }
        else
        {
            otherItemNumberLabel.text = string.Format(TermDefinition.Instance.LoginBonusDialogOtherItem, otherItemNumber);
            frameSprite.height = 90;
        }
    }

    /// <summary>
    /// An image id wins over a card number; with neither set, the sprite is left as it was.
    /// </summary>
    private void loadImage(LoginBonusItem item)
    {
        if (item.ImageId != null)
        {
            itemSprite.LoadPresentIconImage(item.ImageId.Value, sizeId: 60);
            return;
        }

        if (item.CardNumber != null)
        {
            itemSprite.LoadSquareCharacterThumbnail(item.CardNumber.Value, sizeId: 60);
        }
    }

    private string GetItemNameWithCount(LoginBonusItem item)
    {
        var text = item.ItemName;

        // The quantity is appended only for non-card items with a non-zero quantity, e.g. "Coin"
        // and 3 give "Coinx3".
        if (!item.CardNumber.HasValue && item.Quantity != 0 )
        {
            text += ("x" + item.Quantity);
        }

        return text;
    }
}
