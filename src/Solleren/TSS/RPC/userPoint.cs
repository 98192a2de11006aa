/*
 * UserPoint holds a player's point balances. The stored parts are paid CP, two kinds of free CP,
 * Sp, Kp and goddess medals. Cp and FreeCp are computed on every read from the stored parts, so
 * they are not stored, not taken by the constructor and not written by ToString. Parse and
 * ParseList build instances from JSON through JsonMapper and JsonExtensions.Create.
 */
using System.Collections.Generic;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
///<summary>
/// プレイヤーの所有ポイント
/// </summary>
public class UserPoint : IJsonLoadable<UserPoint>
{
    public UserPoint() { }

    /// <summary>
    /// There is no total-CP argument, because Cp is always derived from the three parts.
    /// </summary>
    public UserPoint(int sp, int purchaseCp, int freeCpAllWorld, int freeCpThisWorld, int kp, int goddessMedal)
    {
        Sp = sp;
        PurchaseCp = purchaseCp;
        FreeCpAllWorld = freeCpAllWorld;
        FreeCpThisWorld = freeCpThisWorld;
        Kp = kp;
        GoddessMedal = goddessMedal;
    }

	///<summary>
	/// CP
	/// </summary>
	public int Cp { get { return FreeCpThisWorld + FreeCpAllWorld + PurchaseCp; } }
	///<summary>
	/// 無料CP
	/// </summary>
	public int FreeCp { get { return FreeCpThisWorld + FreeCpAllWorld; } }
	///<summary>
	/// SP
	/// </summary>
	public int Sp { get; set; }
	///<summary>
	/// 有料CP
	/// </summary>
	public int PurchaseCp { get; set; }
	///<summary>
	/// 全サーバー無料CP
	/// </summary>
	public int FreeCpAllWorld { get; set; }
	///<summary>
	/// このサーバーだけの無料CP
	/// </summary>
	public int FreeCpThisWorld { get; set; }
	///<summary>
	/// KP
	/// </summary>
	public int Kp { get; set; }
	///<summary>
	/// 女神のメダル枚数
	/// </summary>
	public int GoddessMedal { get; set; }


    /// <summary>
    /// Writes only the six stored fields. The derived Cp and FreeCp are left out.
    /// </summary>
    public override string ToString()
    {
        List<string> l = new List<string>();
        l.Add("\"sp\":" + JsonExtensions.ToJson(this.Sp));
        l.Add("\"purchase_cp\":" + JsonExtensions.ToJson(this.PurchaseCp));
        l.Add("\"free_cp_all_world\":" + JsonExtensions.ToJson(this.FreeCpAllWorld));
        l.Add("\"free_cp_this_world\":" + JsonExtensions.ToJson(this.FreeCpThisWorld));
        l.Add("\"kp\":" + JsonExtensions.ToJson(this.Kp));
        l.Add("\"goddess_medal\":" + JsonExtensions.ToJson(this.GoddessMedal));
        return "{" + string.Join(",", l.ToArray()) + "}";
    }
    /// <summary>
    /// Returns a newly parsed object and does not change this instance.
    /// </summary>
    public UserPoint LoadJson(JsonData json)
    {
        return UserPoint.Parse(json);
    }

    public static UserPoint Parse(string json)
    {
        return UserPoint.Parse(JsonMapper.ToObject(json));
    }

    public static UserPoint Parse(JsonData jsonData)
    {
        return Solleren.TSS.RPC.JsonExtensions.Create<UserPoint>(jsonData, null);
    }

    /// <summary>
    /// Expects a JSON array of point objects.
    /// </summary>
    public static List<UserPoint> ParseList(string json)
    {
        return Solleren.TSS.RPC.JsonExtensions.Create<List<UserPoint>>(JsonMapper.ToObject(json), null);
    }
}

}
