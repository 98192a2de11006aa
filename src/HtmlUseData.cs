/*
 * Holds the values that get set into HTML pages: nullable IDs and flags, a map tile position, the
 * page to open, and whether it was opened from chat. The constants are tab and mode strings for
 * unit views. The constructor resets only some members; the others keep their default values.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.UnityScript.HtmlAnalyzer;

/// <summary>
/// HTMLへの値セット用データ
/// </summary>
public class HtmlUseData
{
    /// <summary>
    /// ページの状態
    /// </summary>
    public enum PageState
    {
        /// <summary>
        /// Default set by the constructor when no page has been requested.
        /// </summary>
        None,
        DuelRanking,
        LeagueDuelRanking,
        WarPersonalRanking,
        WarAllianceRanking,
        WarReport,
        AllianceTileReport,
        WarPersonalRecord,
        WarAllianceRecord,
        FriendlyAllianceList,
        AntagonisticAllianceList,
        AlllianceTop,
    }

	public const string TabUnitAttack  = "attack";
	public const string TabUnitMove    = "move";
	public const string TabUnitReturn  = "return";
	public const string TabUnitDefense = "defense";
	public const string ModeUnitOwn      = "own";
	public const string ModeUnitAlliance = "alliance";
	public const string ModeUnitEnemy    = "enemy";
	/// <summary>
	/// These two values end in an underscore, unlike the other mode strings.
	/// </summary>
	public const string ModeUnitFriendlyAlliance    = "friendly_";
	public const string ModeUnitAntagonisticAlliance    = "hostile_";
	public const string ModeUnitLegion = "legion";

    public HtmlUseData()
    {
        this.SelectAllianceId = null;
        this.ProfileId = null;
        this.DuelId = null;
        this.ShowLeagueDuel = null;
        this.ShowPresentHistry = null;
        this.DungeonIdForReward = null;
        // Starts as an empty string, not null, unlike the nullable members above.
        this.MapTilePos = string.Empty;
        this.OpenPageState = PageState.None;
    }


    public int? SelectAllianceId { get; set; }
    
    
    public int? ProfileId { get; set; }

    
    /// <summary>
    /// 戦しきいの村IDの情報用
    /// </summary>
    public int? VillageIdByManageTerritory { get; set; }
    
    
    public int? DuelId { get; set; }


    public bool? ShowPresentHistry { get; set; }


    public bool? ShowAllianceManage { get; set; }


    public string DungeonRewardPhpPath { get; set; }


    public int? DungeonIdForReward { get; set; }


    public bool? ShowLeagueDuel { get; set; }


    public string MapTilePos { get; set; }


    public PageState OpenPageState { get; set; }


    public bool OpensFromChat { get; set; }
}
