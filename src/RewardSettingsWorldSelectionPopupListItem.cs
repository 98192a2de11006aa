/*
 * A row in the world selection popup: SetData stores the world info and shows its name, and
 * SetBackgroundColor highlights the row whose WorldId matches the selected ID.
 */
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class RewardSettingsWorldSelectionPopupListItem : NGUIBase {
    [SerializeField]
    private UILabel worldName;

    [SerializeField]
    private UISprite background;

    private ReceiveRewardWorldInfo worldInfo;
    public ReceiveRewardWorldInfo WorldInfo {
        get { return worldInfo; }
    }

    public void SetData(IRewardSettingsEvent eventController, ReceiveRewardWorldInfo worldInfo) {
        this.worldInfo = worldInfo;
        this.worldName.text = worldInfo.WorldName;
    }

    public void SetBackgroundColor(int currentSelectWorldID) {
        // Depends on SetData having run first, because worldInfo is read here; rows that do not
        // match turn white.
        background.color = (currentSelectWorldID != worldInfo.WorldId) ? Color.white : Constants.SelectedItemBGColor;
    }
}
