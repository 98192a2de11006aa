using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// ワールド情報
    /// One game world of the world list: where it is served, its flags for the user and its
    /// split/union state.
    /// </summary>
    public class GameWorld : IJsonLoadable<GameWorld>
    {
        public GameWorld()
        {
        }

        public GameWorld(int worldId, string worldName, string worldComment, string baseUrl, string assetUrl, string gameVersion, string worldPeriod, bool currentFlg, bool beforeRegistFlg, bool registFlg, bool recommendedWorldFlg, bool isMaxRegistCount, bool takingOverFlg, List<int?> splitUnionWorldIds, bool? hasTakenOverToOtherSplitWorld, bool usesLegion, MasterVersion masterVersion, string worldEndDate, bool isWorldEndDateVisible, string reasonForDeletion, string maintenanceComment, bool? isYabageTransferWorld, string yabageTransferErrorMessage, bool canInvite, int timePerFame, bool? isPreOpenLimitedMode, bool isAdvancedWorld, bool canRegistAdvancedWorldFlg)
        {
            this.WorldId = worldId;
            this.WorldName = worldName;
            this.WorldComment = worldComment;
            this.BaseUrl = baseUrl;
            this.AssetUrl = assetUrl;
            this.GameVersion = gameVersion;
            this.WorldPeriod = worldPeriod;
            this.CurrentFlg = currentFlg;
            this.BeforeRegistFlg = beforeRegistFlg;
            this.RegistFlg = registFlg;
            this.RecommendedWorldFlg = recommendedWorldFlg;
            this.IsMaxRegistCount = isMaxRegistCount;
            this.TakingOverFlg = takingOverFlg;
            this.SplitUnionWorldIds = splitUnionWorldIds;
            this.HasTakenOverToOtherSplitWorld = hasTakenOverToOtherSplitWorld;
            this.UsesLegion = usesLegion;
            this.MasterVersion = masterVersion;
            this.WorldEndDate = worldEndDate;
            this.IsWorldEndDateVisible = isWorldEndDateVisible;
            this.ReasonForDeletion = reasonForDeletion;
            this.MaintenanceComment = maintenanceComment;
            this.IsYabageTransferWorld = isYabageTransferWorld;
            this.YabageTransferErrorMessage = yabageTransferErrorMessage;
            this.CanInvite = canInvite;
            this.TimePerFame = timePerFame;
            this.IsPreOpenLimitedMode = isPreOpenLimitedMode;
            this.IsAdvancedWorld = isAdvancedWorld;
            this.CanRegistAdvancedWorldFlg = canRegistAdvancedWorldFlg;
        }

        #region Json属性

        /// <summary>world_id</summary>
        public int WorldId { get; set; }
        /// <summary>world_name</summary>
        public string WorldName { get; set; }
        /// <summary>world_comment</summary>
        public string WorldComment { get; set; }
        /// <summary>base_url</summary>
        public string BaseUrl { get; set; }
        /// <summary>asset_url</summary>
        public string AssetUrl { get; set; }
        /// <summary>game_version</summary>
        public string GameVersion { get; set; }
        /// <summary>world_period</summary>
        public string WorldPeriod { get; set; }
        /// <summary>current_flg</summary>
        public bool CurrentFlg { get; set; }
        /// <summary>before_regist_flg</summary>
        public bool BeforeRegistFlg { get; set; }
        /// <summary>regist_flg</summary>
        public bool RegistFlg { get; set; }
        /// <summary>recommended_world_flg</summary>
        public bool RecommendedWorldFlg { get; set; }
        /// <summary>is_max_regist_count</summary>
        public bool IsMaxRegistCount { get; set; }
        /// <summary>taking_over_flg</summary>
        public bool TakingOverFlg { get; set; }
        /// <summary>split_union_world_ids (null when the key is absent)</summary>
        public List<int?> SplitUnionWorldIds { get; set; }
        /// <summary>has_taken_over_to_other_split_world (null when the key is absent)</summary>
        public bool? HasTakenOverToOtherSplitWorld { get; set; }
        /// <summary>uses_legion</summary>
        public bool UsesLegion { get; set; }
        /// <summary>master_version</summary>
        public MasterVersion MasterVersion { get; set; }
        /// <summary>world_end_date</summary>
        public string WorldEndDate { get; set; }
        /// <summary>is_world_end_date_visible</summary>
        public bool IsWorldEndDateVisible { get; set; }
        /// <summary>reason_for_deletion (null when the key is absent)</summary>
        public string ReasonForDeletion { get; set; }
        /// <summary>maintenance_comment (null when the key is absent)</summary>
        public string MaintenanceComment { get; set; }
        /// <summary>is_yabage_transfer_world (null when the key is absent)</summary>
        public bool? IsYabageTransferWorld { get; set; }
        /// <summary>yabage_transfer_error_message (null when the key is absent)</summary>
        public string YabageTransferErrorMessage { get; set; }
        /// <summary>can_invite</summary>
        public bool CanInvite { get; set; }
        /// <summary>time_per_fame</summary>
        public int TimePerFame { get; set; }
        /// <summary>is_pre_open_limited_mode (null when the key is absent)</summary>
        public bool? IsPreOpenLimitedMode { get; set; }
        /// <summary>is_advanced_world</summary>
        public bool IsAdvancedWorld { get; set; }
        /// <summary>can_regist_advanced_world_flg</summary>
        public bool CanRegistAdvancedWorldFlg { get; set; }

        #endregion

        /// <summary>
        /// A world that was split from, or united with, other worlds lists them in SplitUnionWorldIds.
        /// </summary>
        public bool IsSplitUnionWorld
        {
            get { return SplitUnionWorldIds != null && SplitUnionWorldIds.Count > 0; }
        }

        /// <summary>
        /// The ids of the split/union worlds without the null entries; null when the server sent none.
        /// </summary>
        public List<int> GetSplitUnionWorldIds()
        {
            if (SplitUnionWorldIds == null)
                return null;
            return SplitUnionWorldIds.Where(id => id.HasValue).Select(id => id.Value).ToList();
        }

        /// <summary>
        /// True when the user has already taken over to another world of the split; a missing flag
        /// counts as false.
        /// </summary>
        public bool HasTakenOverToAnotherSplitWorld()
        {
            return HasTakenOverToOtherSplitWorld ?? false;
        }

        /// <summary>
        /// Whether the map colours marks by legion (the map's symbol colour button toggles it).
        /// Client side; until it is toggled it follows UsesLegion.
        /// </summary>
        public bool IsLegionSymbolColor
        {
            get { return isLegionSymbolColor ?? UsesLegion; }
            set { isLegionSymbolColor = value; }
        }
        private bool? isLegionSymbolColor;

        /// <summary>
        /// 名声1ポイントあたりの秒数 of this world (time_per_fame); 0 means fame does not grow.
        /// </summary>
        public double CalculateTimePerFame()
        {
            return TimePerFame;
        }

        /// <summary>
        /// Writes the instance as a JSON object with the same snake_case keys that the loader in
        /// JsonExtensions reads, so ToJson and ToJsonData round-trip through it.
        /// </summary>
        public override string ToString()
        {
            var dictionary = new[] {
                "\"world_id\":" + JsonExtensions.ToJson(WorldId),
                "\"world_name\":" + JsonExtensions.ToJson(WorldName),
                "\"world_comment\":" + JsonExtensions.ToJson(WorldComment),
                "\"base_url\":" + JsonExtensions.ToJson(BaseUrl),
                "\"asset_url\":" + JsonExtensions.ToJson(AssetUrl),
                "\"game_version\":" + JsonExtensions.ToJson(GameVersion),
                "\"world_period\":" + JsonExtensions.ToJson(WorldPeriod),
                "\"current_flg\":" + JsonExtensions.ToJson(CurrentFlg),
                "\"before_regist_flg\":" + JsonExtensions.ToJson(BeforeRegistFlg),
                "\"regist_flg\":" + JsonExtensions.ToJson(RegistFlg),
                "\"recommended_world_flg\":" + JsonExtensions.ToJson(RecommendedWorldFlg),
                "\"is_max_regist_count\":" + JsonExtensions.ToJson(IsMaxRegistCount),
                "\"taking_over_flg\":" + JsonExtensions.ToJson(TakingOverFlg),
                "\"split_union_world_ids\":" + (SplitUnionWorldIds == null ? "null" : "[" + string.Join(",", SplitUnionWorldIds.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"has_taken_over_to_other_split_world\":" + JsonExtensions.ToJson(HasTakenOverToOtherSplitWorld),
                "\"uses_legion\":" + JsonExtensions.ToJson(UsesLegion),
                "\"master_version\":" + JsonExtensions.ToJson(MasterVersion),
                "\"world_end_date\":" + JsonExtensions.ToJson(WorldEndDate),
                "\"is_world_end_date_visible\":" + JsonExtensions.ToJson(IsWorldEndDateVisible),
                "\"reason_for_deletion\":" + JsonExtensions.ToJson(ReasonForDeletion),
                "\"maintenance_comment\":" + JsonExtensions.ToJson(MaintenanceComment),
                "\"is_yabage_transfer_world\":" + JsonExtensions.ToJson(IsYabageTransferWorld),
                "\"yabage_transfer_error_message\":" + JsonExtensions.ToJson(YabageTransferErrorMessage),
                "\"can_invite\":" + JsonExtensions.ToJson(CanInvite),
                "\"time_per_fame\":" + JsonExtensions.ToJson(TimePerFame),
                "\"is_pre_open_limited_mode\":" + JsonExtensions.ToJson(IsPreOpenLimitedMode),
                "\"is_advanced_world\":" + JsonExtensions.ToJson(IsAdvancedWorld),
                "\"can_regist_advanced_world_flg\":" + JsonExtensions.ToJson(CanRegistAdvancedWorldFlg),
            };
            return "{" + string.Join(",", dictionary) + "}";
        }

        public GameWorld LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GameWorld Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static GameWorld Parse(JsonData jsonData)
        {
            return jsonData.Create((GameWorld)null);
        }

        public static List<GameWorld> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<GameWorld>)null);
        }
    }
}
