/*
 * One row of the selection popup: it holds an AllianceWordMaster entry, shows its Word, and tints
 * its background when its Id matches the currently selected id.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// オススメ同盟プロファイル 汎用選択ポップアップ リストアイテム.
/// </summary>
public class RecommendedAllianceSelectionPopupListItem : NGUIBase
{
    /// <summary>
    /// アイテム名のラベル.
    /// </summary>
    [SerializeField]
	private UILabel itemName;

    /// <summary>
    /// Tinted by SetBackgroundColor with the selected color or white.
    /// </summary>
    [SerializeField]
	private UISprite background;
	
    /// <summary>
    /// アイテムのマスターデータ.
    /// </summary>
	private AllianceWordMaster itemInfo;
    

    /// <summary>
    /// Read by the popup to get the Id of the centered row. It is null until SetData runs.
    /// </summary>
    public AllianceWordMaster ItemInfo
    {
        get
        {
            return itemInfo;
        }
    }

    /// <summary>
    /// Must be called before ItemInfo or SetBackgroundColor is used, since both read the stored
    /// entry.
    /// </summary>
    public void SetData(AllianceWordMaster itemInfo)
    {
        this.itemInfo = itemInfo;
        itemName.text = itemInfo.Word;
    }

	
	///////////////////////////
	/// 背景色の設定を行う  //
	/////////////////////////
	/// <param name="currentSelectItemID">現在選択中のアイテムのID</param>
	public void SetBackgroundColor(int currentSelectItemID)
	{
	    // 選択中のアイテムか?
	    background.color = (currentSelectItemID == itemInfo.Id) ?
	                            Constants.SelectedItemBGColor : Color.white;
	}
}
