/*
 * Shows one row in the limited item list: the item name with its quantity, an icon, and a Detail
 * button that appears only for items with a character number. SetData stores the item and callback
 * that the button uses. Awake wires the button and finds the background that SetData colours.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.IteratorTasks;

public class LimitedItemPanelListItem : NGUIBase
{
    [SerializeField]
    private UILabel itemName;
    [SerializeField]
    private AssetBundlePresentIconSprite itemSprite;
    [SerializeField]
    private NGUIButton detailButtton;
    protected UISprite background;

    private Action<int, List<Skill>> onCardDetail;
    private LimitedItem itemData;

    /// <summary>
    /// Odd indexes use a cream tone. backgroundColorEven is 255f/255 in each channel, which is
    /// plain white.
    /// </summary>
    private readonly Color backgroundColorOdd = new Color(0.97647f, 0.96f, 0.823529f, 1);
    private readonly Color backgroundColorEven = new Color(255f/255, 255f/255, 255f/255, 1);

    private void Awake()
    {
        background = GetComponent<UISprite>();

        var txt = TermDefinition.Instance;
        detailButtton.Text = txt.Detail;
        detailButtton.SetOnClickDelegate(OnCardDetailButton);
    }

    public void SetData(LimitedItem item, int index, Action<int, List<Skill>> onCardDetail)
    {
        itemData = item;
        this.onCardDetail = onCardDetail;

        SetListItemName(item.ItemName, item.Quantity);
        SetListItemSprite(item);
        Utility.SetActiveSelf(detailButtton.gameObject, item.CharacterNumber.HasValue);

        // Row colours alternate: index 0 is white, index 1 cream, index 2 white, and so on.
        background.color = index % 2 != 0 ? backgroundColorOdd : backgroundColorEven;
    }

    private void SetListItemName(string name, int quantity)
    {
        // For example, name "Potion" with quantity 3 gives "Potion x 3".
        itemName.text = string.Format("{0} x {1}", name, quantity);
    }

    /// <summary>
    /// Calls onCardDetail with the character number and skills only when a callback, an item and a
    /// character number are all present.
    /// </summary>
    private void OnCardDetailButton(NGUIButton obj)
    {
        if (onCardDetail != null && itemData != null)
        {
            if (itemData.CharacterNumber != null)
            {
                onCardDetail(itemData.CharacterNumber.Value, itemData.Skills);
            }
        }
    }

    /// <summary>
    /// A present image id takes priority over a character thumbnail. With neither, the sprite is
    /// left unchanged.
    /// </summary>
    private void SetListItemSprite(LimitedItem item)
    {
        if (item.PresentImageId != null)
        {
            itemSprite.LoadPresentIconImage(item.PresentImageId.Value, 80);
        }
        else if (item.CharacterNumber != null)
        {
            itemSprite.LoadCharacterThumbnail(item.CharacterNumber.Value);
        }
    }
}
