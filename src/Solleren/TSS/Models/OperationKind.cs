namespace Solleren.TSS.Models
{
    /// <summary>
    /// キューの操作種別 ID（IQueueItem.OperationKindId と比べる整数の定数）。
    /// 値は QueueOperationKind の同じ操作の番号。
    /// </summary>
    public static class OperationKind
    {
        /// <summary>領地の施設レベル上げの完了</summary>
        public const int TerritoryFacilityFinish = (int)QueueOperationKind.LevelUp;
        /// <summary>領地撤去の完了</summary>
        public const int TerritoryMineFinish = (int)QueueOperationKind.RemoveTerritory;
        /// <summary>同盟役職者による領地撤去の完了</summary>
        public const int TerritoryRoadFinish = (int)QueueOperationKind.RemoveTerritoryByAlliancePost;
        /// <summary>自分の村を領地表示に変更</summary>
        public const int OwnVillageToTerritory = (int)QueueOperationKind.VillageToTerritory;
        /// <summary>自分の領地を拠点に戻す</summary>
        public const int OwnTerritoryToVillage = (int)QueueOperationKind.TerritoryToVillage;
        /// <summary>軍団長による領地建築</summary>
        public const int EnemyVillageToTerritory = (int)QueueOperationKind.VillageToTerritoryByLegionMaster;
        /// <summary>陣容戦の占拠</summary>
        public const int SneakInVillageToTerritory = (int)QueueOperationKind.WarVillageToTerritory;
        /// <summary>陣容戦の領地から拠点に変更</summary>
        public const int SneakInTerritoryToVillage = (int)QueueOperationKind.WarTerritoryToVillage;
        /// <summary>兵の生産</summary>
        public const int Train = (int)QueueOperationKind.TrainTroops;
    }
}
