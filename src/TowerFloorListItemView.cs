/*
 * Displays one floor row in the floor list: it keeps the floor data, switches the cleared, reward
 * and selection sprites, and picks a background sprite by state.
 */
using Solleren.TSS.Models;
using Solleren.TSS.Models.Card;
using Solleren.TSS.RPC;
using UnityEngine;

public class TowerFloorListItemView : NGUIBase
{
    [SerializeField] private UIButton button;
    [SerializeField] private UISprite clearSprite;
    [SerializeField] private UISprite rewardSprite;
    [SerializeField] private UILabel nameLabel;
    [SerializeField] private UISprite selectedSprite;
    [SerializeField] private UISprite backgroundSprite;

    private bool selected = false;

    public TowerFloorMaster Data { get; private set; }

    public UIButton Button { get { return button; } }

    public bool Selected
    {
        get { return selected; }

        set
        {
            selected = value;
            // The setter keeps the selection sprite in step with the flag.
            selectedSprite.gameObject.SetActive(selected);
        }
    }

    public void RefreshView(TowerFloorMaster data, bool isClear, bool isCanCharrenge)
    {
        this.Data = data;
        nameLabel.text = data.FloorName;
        clearSprite.gameObject.SetActive(isClear);
        rewardSprite.gameObject.SetActive(!isClear);
        // The first sprite name is used only for a floor that is neither cleared nor
        // challengeable; every other case gets the second.
        backgroundSprite.spriteName = !isClear && !isCanCharrenge ? "RichButtonMedium_g" : "RichButtonMedium_pn";
    }
}
