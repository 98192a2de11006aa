/*
 * UnitTroopStatus carries a status snapshot for one unit: its travel time, total destroyed,
 * dispatch and reinforcement flags, a message and an optional combat evaluation. GetUnitMoveTime
 * turns the stored seconds into a TimeSpan. ToString and the Parse methods move the fields to and
 * from JSON in the same way as the other RPC classes here.
 */
using System;
using System.Collections.Generic;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
	

///<summary>
/// 部隊状態の参照
/// </summary>
public class UnitTroopStatus : IJsonLoadable<UnitTroopStatus>
{
    public UnitTroopStatus() { }

    /// <summary>
    /// Copies the arguments as given. The message may be null and CombatEvaluation may be absent.
    /// </summary>
    public UnitTroopStatus(int unitId, int unitMoveTime, int totalDestroy, int canDispatchFlg, int canReinforceFlg, string troopAllianceMemberMessage, int? combatEvaluation)
    {
        UnitId = unitId;
        UnitMoveTime = unitMoveTime;
        TotalDestroy = totalDestroy;
        CanDispatchFlg = canDispatchFlg;
        CanReinforceFlg = canReinforceFlg;
        TroopAllianceMemberMessage = troopAllianceMemberMessage;
        CombatEvaluation = combatEvaluation;
    }

    /// <summary>
    /// Values run from -2 to 2. CombatEvaluation is a plain nullable int, so this enum is not
    /// applied to it here.
    /// </summary>
    public enum Evaluation
    {
        TooWeak = -2, // 歯が立たない
        Weak = -1,    // 格下
        EvenMatch = 0,// 互角以上
        Tough = 1,    // キツイ
        VeryTough = 2,// 厳しい
    }

    //　自部隊がどれくらい時間で目的地に到着できるか
    public TimeSpan GetUnitMoveTime()
    {
        // UnitMoveTime is read as seconds, so 90 becomes a TimeSpan of 1 minute 30 seconds.
        return TimeSpan.FromSeconds(UnitMoveTime);
    }
	///<summary>
	/// ユニットＩＤ
	/// </summary>
	public int UnitId { get; set; }
	///<summary>
	/// 自部隊がどれくらい時間で目的地に到着できるか
	/// </summary>
	public int UnitMoveTime { get; set; }
	///<summary>
	/// 破壊総量
	/// </summary>
	public int TotalDestroy { get; set; }
	///<summary>
	/// 派兵できるか(0:正常　0以外：派兵できない理由)
	/// </summary>
	public int CanDispatchFlg { get; set; }
	///<summary>
	/// 援軍派兵できるか(0:正常　0以外：派兵できない理由)
	/// </summary>
	public int CanReinforceFlg { get; set; }
	///<summary>
	/// 部隊の同盟員のセリフ
	/// </summary>
	public string TroopAllianceMemberMessage { get; set; }
	///<summary>
	/// 部隊戦力評価値
	/// </summary>
	public int? CombatEvaluation { get; set; }

    /// <summary>
    /// Only the message and the evaluation can be null, and those are written as a literal null.
    /// Every other field always goes through JsonExtensions.ToJson.
    /// </summary>
    public override string ToString()
    {
        List<string> l = new List<string>();
        l.Add("\"unit_id\":" + JsonExtensions.ToJson(this.UnitId));
        l.Add("\"unit_move_time\":" + JsonExtensions.ToJson(this.UnitMoveTime));
        l.Add("\"total_destroy\":" + JsonExtensions.ToJson(this.TotalDestroy));
        l.Add("\"can_dispatch_flg\":" + JsonExtensions.ToJson(this.CanDispatchFlg));
        l.Add("\"can_reinforce_flg\":" + JsonExtensions.ToJson(this.CanReinforceFlg));
        l.Add("\"troop_alliance_member_message\":" + (this.TroopAllianceMemberMessage == null ? "null" : JsonExtensions.ToJson(this.TroopAllianceMemberMessage)));
        l.Add("\"combat_evaluation\":" + (this.CombatEvaluation == null ? "null" : JsonExtensions.ToJson(this.CombatEvaluation)));
        return "{" + string.Join(",", l.ToArray()) + "}";
    }
    /// <summary>
    /// Returns a new object parsed from json and leaves this instance untouched.
    /// </summary>
    public UnitTroopStatus LoadJson(JsonData json)
    {
        return UnitTroopStatus.Parse(json);
    }

    public static UnitTroopStatus Parse(string json)
    {
        return UnitTroopStatus.Parse(JsonMapper.ToObject(json));
    }

    public static UnitTroopStatus Parse(JsonData jsonData)
    {
        return Solleren.TSS.RPC.JsonExtensions.Create<UnitTroopStatus>(jsonData, null);
    }

    /// <summary>
    /// Expects a JSON array of status objects.
    /// </summary>
    public static List<UnitTroopStatus> ParseList(string json)
    {
        return Solleren.TSS.RPC.JsonExtensions.Create<List<UnitTroopStatus>>(JsonMapper.ToObject(json), null);
    }
}

}
