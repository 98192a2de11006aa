/*
 * Sets one category tile: its icon sprite comes from the category, and the ribbon shows only when
 * the lot model flags that category.
 */
using Solleren.TSS;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Sound;
using EZGUI;
using UniRx;
using UnityEngine;

public class LotCategoryListItemView : NGUIBase
{
    [SerializeField]
    private UISprite icon;

    [SerializeField]
    private UISprite ribbon;

    public void SetData(LotCategory lotCategory)
    {
        icon.spriteName = Constants.GetLotCategorySpriteNameForNGUI(lotCategory);

        Utility.SetActiveSelf(ribbon.gameObject, GameModel.Current.Lot.IsLotCategoryRibbon(lotCategory));
    }
}
