/*
 * Declares the shapes of RPC data: card masters, entities, map tiles, queue items, villages and
 * JSON loading, plus a hook for raising responses. IVillage extends IEntityItem, so every village
 * also carries EntityId. Its members with bodies give defaults that an implementer may replace.
 * Many map-tile and village values are Nullable, so an absent value stays apart from zero.
 */
namespace Solleren.TSS.RPC
{
    using LitJson.Solleren;
    using System;
    using System.Runtime.CompilerServices;

    public interface ICardCharacterMaster
    {
        int CharacterId { get; }

        Solleren.TSS.RPC.Element Element { get; }

        Solleren.TSS.RPC.Rarity Rarity { get; }

        double Cost { get; }
    }

    public interface IEntityItem
    {
        int EntityId { get; }
    }

    public interface IJsonLoadable<T>
    {
        /// <summary>
        /// Because LoadJson returns T, a caller can assign or chain the loaded result in one
        /// expression.
        /// </summary>
        T LoadJson(JsonData json);
    }

    public interface IMapTile
    {
        int MapTileX { get; set; }

        int MapTileY { get; set; }

        Nullable<int> DynamicMapTileSpriteType { get; set; }

        /// <summary>
        /// AllianceRelation names nothing at 0, so this holds null or a value from 1 to 7, unless
        /// an unnamed integer is cast in.
        /// </summary>
        Nullable<AllianceRelation> RelationType { get; set; }

        int PanelPatternId { get; set; }

        /// <summary>
        /// Getter only, unlike the settable tile coordinates and pattern id above.
        /// </summary>
        RPC.ISimpleVillage SimpleVillage { get; }

        string ProtectEndDate { get; }

        Nullable<int> SimpleLegionId { get; }

        Nullable<bool> IsOpen { get; }

        Nullable<bool> IsClearPoint { get; }

        Nullable<int> TotalClearPoint { get; }

        Nullable<int> ClearPoint { get; }

        Nullable<int> ClearPointMinutes { get; }
    }

    public interface IQueueItem
    {
        int QueueId { get; }

        string CreateDate { get; }

        string ReserveDate { get; }

        int OperationKindId { get; }

        Nullable<int> ReloadTime { get; }
    }

    public interface IResponseRaiser
    {
        void RaiseResponded(JsonData jsonData);
    }

    public interface ISimpleVillage
    {
        int VillageId { get; set; }

        int VillageType { get; set; }

        string VillageName { get; set; }

        Solleren.TSS.RPC.SimpleUser User { get; set; }

        int VillageX { get; set; }

        int VillageY { get; set; }

        Solleren.TSS.RPC.Alliance Alliance { get; set; }

        Nullable<int> NpcPower { get; set; }

        Nullable<int> EnemyCardNumber { get; set; }

        /// <summary>
        /// The only getter-only member of ISimpleVillage; every other member has a setter.
        /// </summary>
        Nullable<double> NpcHpPercent { get; }

        Nullable<int> Population { get; set; }
    }

    /// <summary>
    /// Repeats names found on ISimpleVillage without inheriting from it, so one class can satisfy
    /// both interfaces with a single set of public properties.
    /// </summary>
    public interface IVillage : IEntityItem
    {
        int VillageId { get; set; }

        string VillageName { get; set; }

        int VillageX { get; set; }

        int VillageY { get; set; }

        int VillageType { get; set; }

        double CardCostLimit { get; set; }

        string ProtectDate { get; set; }

        int VillageTroopMax { get; set; }

        bool ValidateCost(double cost, int troopCount);

        /// <summary>
        /// 村カードID. 村カードを置く拠点 (Village) だけが持つ; ほかは null.
        /// </summary>
        int? VillageCardId { get { return null; } }

        /// <summary>
        /// 施設. 施設のある拠点 (Village) だけが持つ; ほかは空.
        /// </summary>
        System.Collections.Generic.List<Facility> Facility { get { return new System.Collections.Generic.List<Facility>(); } }

        /// <summary>
        /// 施設の取得. 施設のある拠点 (Village) だけが返す; ほかは null.
        /// </summary>
        Facility GetFacility(int? panelId) { return null; }
    }
}
