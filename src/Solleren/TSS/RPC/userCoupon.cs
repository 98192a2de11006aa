/*
 * UserCoupon stores how many of each coupon the player holds. RelatedItemNum maps a charge-item id
 * to one of those counts. HasRelatedTicket builds on that count, and RelatedBriefFormat maps the
 * same ids to a description format from TermDefinition. Short and long variants have separate
 * counts but share one format string. ToString and the Parse methods convert the counts to and
 * from JSON.
 */
using System;
using System.Collections.Generic;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
	

///<summary>
/// ユーザークーポン枚数
/// </summary>
public class UserCoupon : IJsonLoadable<UserCoupon>
{
    public UserCoupon() { }

    /// <summary>
    /// Takes the counts in the same order the properties are declared, with no range checks.
    /// </summary>
    public UserCoupon(int couponSpeedReturn, int couponSpeedDungeon, int couponSpeedBuild, int couponAddBuild, int couponAddCostTwoDays, int couponAddCostThirtyDays, int couponMoneyBoostTwoDays, int couponMoneyBoostThirtyDays, int couponManaBoostTwoDays, int couponManaBoostThirtyDays, int couponTowerStaminaRecovery)
    {
        CouponSpeedReturn = couponSpeedReturn;
        CouponSpeedDungeon = couponSpeedDungeon;
        CouponSpeedBuild = couponSpeedBuild;
        CouponAddBuild = couponAddBuild;
        CouponAddCostTwoDays = couponAddCostTwoDays;
        CouponAddCostThirtyDays = couponAddCostThirtyDays;
        CouponMoneyBoostTwoDays = couponMoneyBoostTwoDays;
        CouponMoneyBoostThirtyDays = couponMoneyBoostThirtyDays;
        CouponManaBoostTwoDays = couponManaBoostTwoDays;
        CouponManaBoostThirtyDays = couponManaBoostThirtyDays;
        CouponTowerStaminaRecovery = couponTowerStaminaRecovery;
    }

    /// <summary>
    /// 何枚所持しているか？
    /// </summary>
    /// <param name="itemID">Item I.</param>
    public int RelatedItemNum(int itemID)
    {
        // The int is cast to the enum unchecked, so an id the enum does not name falls through to
        // the default branch.
        var id = (ChargeItemMaster.ItemId)itemID;
        switch (id)
        {
            //建築追加
            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_QUEUE:
                return CouponAddBuild;

            //建築短縮
            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_EXEC_QUEUE:
                return CouponSpeedBuild;

            //保管料0
            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_COST_SHORT:
                // The SHORT item reads the TwoDays count and the LONG item reads the ThirtyDays
                // count. The money and mana boosts below follow the same pairing.
                return CouponAddCostTwoDays;

            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_COST_LONG:
                return CouponAddCostThirtyDays;

            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_MATERIAL_BONUS_MONEY_SHORT:
                return CouponMoneyBoostTwoDays;

            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_MATERIAL_BONUS_MONEY_LONG:
                return CouponMoneyBoostThirtyDays;

            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_MATERIAL_BONUS_MANA_SHORT:
                return CouponManaBoostTwoDays;

            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_MATERIAL_BONUS_MANA_LONG:
                return CouponManaBoostThirtyDays;

            //部隊帰還短縮
            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_IMMEDIATE_RETURN:
                return CouponSpeedReturn;

            //ダンジョン短縮
            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_REDUCE_TIME_OF_DUNGEON:
                return CouponSpeedDungeon;

            // 塔スタミナ回復
            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_RECOVERY_TOWER_KEY:
                return CouponTowerStaminaRecovery;

            // Unknown item ids report 0 held, which also makes HasRelatedTicket false for them.
            default:
                return 0;
        }
    }

    /// <summary>
    /// 該当するチケットの少説明
    /// </summary>
    /// <param name="itemID">Item I.</param>
    public string RelatedBriefFormat(int itemID)
    {
        // Same id cast as RelatedItemNum, so both methods recognise the same set of items.
        var id = (ChargeItemMaster.ItemId)itemID;
        switch (id)
        {
            //建築追加
            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_QUEUE:
                return TermDefinition.Instance.ChargeItemAddBuidFormat;

            //建築短縮
            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_EXEC_QUEUE:
                return TermDefinition.Instance.ChargeItemSpeedBuildFormat;

            //保管料0
            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_COST_SHORT:
            // The short and long add-cost items share one format, since only the held count
            // differs between them.
            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_COST_LONG:
                return TermDefinition.Instance.ChargeItemAddCostFormat;

            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_MATERIAL_BONUS_MONEY_SHORT:
            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_MATERIAL_BONUS_MONEY_LONG:
                return TermDefinition.Instance.ChargeItemMaterialGoldFormat;

            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_MATERIAL_BONUS_MANA_SHORT:
            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_MATERIAL_BONUS_MANA_LONG:
                return TermDefinition.Instance.ChargeItemMaterialManaFormat;

            //部隊帰還短縮
            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_IMMEDIATE_RETURN:
                return TermDefinition.Instance.ChargeItemSpeedReturnFormat;

            //ダンジョン短縮
            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_REDUCE_TIME_OF_DUNGEON:
                return TermDefinition.Instance.ChargeItemSpeedDungeonFormat;

            // 塔スタミナ回復
            case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_RECOVERY_TOWER_KEY:
                return TermDefinition.Instance.ChargeItemRecoveryTowerKey;

            // Unknown ids get an empty format string rather than null.
            default:
                return String.Empty;
        }
    }

    /// <summary>
    /// 所持しているか？
    /// </summary>
    /// <param name="itemID">Item I.</param>
    public bool HasRelatedTicket(int itemID)
    {
        // Any count of 0 or below, including unknown ids, counts as not holding the ticket.
        return this.RelatedItemNum(itemID) > 0;
    }
	///<summary>
	/// 城に戻るボタンの消費が0になる枚数
	/// </summary>
	public int CouponSpeedReturn { get; set; }
	///<summary>
	/// ダンジョンボタンの消費が０になる枚数
	/// </summary>
	public int CouponSpeedDungeon { get; set; }
	///<summary>
	/// 建物の消費が0になる枚数
	/// </summary>
	public int CouponSpeedBuild { get; set; }
	///<summary>
	/// 建物+1
	/// </summary>
	public int CouponAddBuild { get; set; }
	///<summary>
	/// 保管量+10
	/// </summary>
	public int CouponAddCostTwoDays { get; set; }
	///<summary>
	/// 保管量+10
	/// </summary>
	public int CouponAddCostThirtyDays { get; set; }
	///<summary>
	/// ゲット属性+10
	/// </summary>
	public int CouponMoneyBoostTwoDays { get; set; }
	///<summary>
	/// ゲット属性+10
	/// </summary>
	public int CouponMoneyBoostThirtyDays { get; set; }
	///<summary>
	/// ゲット属性+10
	/// </summary>
	public int CouponManaBoostTwoDays { get; set; }
	///<summary>
	/// ゲット属性+10
	/// </summary>
	public int CouponManaBoostThirtyDays { get; set; }
	///<summary>
	/// scroll_sp_stamina_item	
	/// </summary>
	public int CouponTowerStaminaRecovery { get; set; }

    /// <summary>
    /// Every field is a non-nullable int, so no null branches are needed. Keys follow declaration
    /// order in snake_case.
    /// </summary>
    public override string ToString()
    {
        List<string> l = new List<string>();
        l.Add("\"coupon_speed_return\":" + JsonExtensions.ToJson(this.CouponSpeedReturn));
        l.Add("\"coupon_speed_dungeon\":" + JsonExtensions.ToJson(this.CouponSpeedDungeon));
        l.Add("\"coupon_speed_build\":" + JsonExtensions.ToJson(this.CouponSpeedBuild));
        l.Add("\"coupon_add_build\":" + JsonExtensions.ToJson(this.CouponAddBuild));
        l.Add("\"coupon_add_cost_two_days\":" + JsonExtensions.ToJson(this.CouponAddCostTwoDays));
        l.Add("\"coupon_add_cost_thirty_days\":" + JsonExtensions.ToJson(this.CouponAddCostThirtyDays));
        l.Add("\"coupon_money_boost_two_days\":" + JsonExtensions.ToJson(this.CouponMoneyBoostTwoDays));
        l.Add("\"coupon_money_boost_thirty_days\":" + JsonExtensions.ToJson(this.CouponMoneyBoostThirtyDays));
        l.Add("\"coupon_mana_boost_two_days\":" + JsonExtensions.ToJson(this.CouponManaBoostTwoDays));
        l.Add("\"coupon_mana_boost_thirty_days\":" + JsonExtensions.ToJson(this.CouponManaBoostThirtyDays));
        l.Add("\"coupon_tower_stamina_recovery\":" + JsonExtensions.ToJson(this.CouponTowerStaminaRecovery));
        return "{" + string.Join(",", l.ToArray()) + "}";
    }
    /// <summary>
    /// Returns a new object parsed from json. This instance's counts are ignored.
    /// </summary>
    public UserCoupon LoadJson(JsonData json)
    {
        return UserCoupon.Parse(json);
    }

    public static UserCoupon Parse(string json)
    {
        return UserCoupon.Parse(JsonMapper.ToObject(json));
    }

    public static UserCoupon Parse(JsonData jsonData)
    {
        return Solleren.TSS.RPC.JsonExtensions.Create<UserCoupon>(jsonData, null);
    }

    /// <summary>
    /// Expects a JSON array of coupon objects.
    /// </summary>
    public static List<UserCoupon> ParseList(string json)
    {
        return Solleren.TSS.RPC.JsonExtensions.Create<List<UserCoupon>>(JsonMapper.ToObject(json), null);
    }
}

}
