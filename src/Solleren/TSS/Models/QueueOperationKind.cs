/*
 * Queue operation codes grouped by hundreds: 2xx for building and territory changes, 3xx for troop
 * movement and dungeons, 505 for troop training, and 15xx for war-mode actions.
 */
namespace Solleren.TSS.Models
{
    /// <summary>
    /// キュー種別
    /// </summary>
    public enum QueueOperationKind
    {
        Build = 201,                            //  建築開始
        LevelUp = 202,                          //  施設レベル上げ
        Remove = 203,                           //  施設撤去
        RemoveTerritory = 204,                  //  領地撤去
        VillageToTerritory = 205,               //  村領地表示に変更
        TerritoryToVillage = 206,               //  領地から拠点に戻す
        Rebuild = 207,                          //  再建築
        RemoveTerritoryByAlliancePost = 208,    //  同盟役職者が領地撤去(2014/11/12追加)
        VillageToTerritoryByLegionMaster = 209, //  0.9 無条件で領地建築を出来る。
        PartsBuild = 210,                       //  パーツ建築
        AddBuild = 211,                         //  追加建築
        ReInforcement = 301,                    //  増援
        Attack = 302,                           //  侵攻
        UnitReturn = 304,                       //  遠征部隊（旅団）の帰還
        /// <summary>
        /// TrainTroops is 505 yet sits before Dungeon (307), so member order does not follow
        /// numeric order.
        /// </summary>
        TrainTroops = 505,                      //  生産
        Dungeon = 307,                          //  ダンジョン侵攻
        /// <summary>
        /// OrangeHeadMission aliases Dungeon, so both names hold 307 and compare equal; a switch
        /// cannot list both as separate cases.
        /// </summary>
        OrangeHeadMission = Dungeon,            //  ダンジョン侵攻（DungeonQueue での呼び名）
        /// <summary>
        /// War-mode kinds run consecutively from 1501 to 1505.
        /// </summary>
        WarVillageToTerritory = 1501,           //  陣容戦占拠
        WarTerritoryToVillage = 1502,           //  陣容戦領地から拠点に変更
        WarReInforcement = 1503,                //  陣容戦時の増援
        WarAttack = 1504,                       //  陣容戦時の行軍
        WarUnitReturn = 1505,                   //  陣容戦時の帰還
    }
}
