/*
 * Represents one queued troop movement, such as an attack, reinforcement, return or dungeon hunt,
 * with its source and target coordinates, scheduled time and dispatch state. OperationKind turns
 * the raw OperationKindId into a QueueOperationKind. IsCancelable, CanReturnNow and
 * DispatchStateText all branch on that kind together with DispatchState. DispatchStateText builds
 * a label from TermDefinition terms and, for some states, from the matching alliance in the
 * current GameModel's user lists. TextForClipboard combines that label with the coordinates and
 * ReserveDateText, and parsing and ToString follow the same JSON pattern as the other RPC types.
 */
using Solleren.TSS.Models;
using LitJson.Solleren;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    public class QueueBattle : IQueueItem, IJsonLoadable<QueueBattle>
    {
        public QueueBattle()
        {
        }

        public QueueBattle(
        int queueId
        , string createDate
        , string reserveDate
        , int operationKindId
        , int villageId
        , int fromX
        , int fromY
        , int targetX
        , int targetY
        , int unitId
        , int? legionId
        , int? reloadTime
        , int? dispatchAllianceId
        , DispatchState dispatchState
        , string dispatchAnimationAssetBundleName
        )
        {
            QueueId = queueId;
            CreateDate = createDate;
            ReserveDate = reserveDate;
            OperationKindId = operationKindId;
            VillageId = villageId;
            FromX = fromX;
            FromY = fromY;
            TargetX = targetX;
            TargetY = targetY;
            UnitId = unitId;
            LegionId = legionId;
            ReloadTime = reloadTime;
            DispatchAllianceId = dispatchAllianceId;
            DispatchState = dispatchState;
            DispatchAnimationAssetBundleName = dispatchAnimationAssetBundleName;
        }

        public QueueOperationKind OperationKind
        {
            // A plain cast of the integer. An id with no named value still casts, and it then
            // falls through to the false or default branches below.
            get { return (QueueOperationKind)OperationKindId; }
        }

        /// <summary>
        /// Returns true in only two cases: a Dungeon entry whose DispatchState is None, or an
        /// Attack, ReInforcement, WarAttack or WarReInforcement entry whose DispatchState is
        /// Myself. Every other pairing returns false, including a Dungeon entry in state Myself and
        /// any Alliance or enemy state.
        /// </summary>
        public bool IsCancelable()
        {
            switch (DispatchState)
            {
                case DispatchState.None:
                    switch (this.OperationKind)
                    {
                        case QueueOperationKind.Dungeon:
                            return true;
                    }
                    break;
                case DispatchState.Myself:
                    switch (this.OperationKind)
                    {
                        case QueueOperationKind.Attack:
                        case QueueOperationKind.ReInforcement:
                        case QueueOperationKind.WarAttack:
                        case QueueOperationKind.WarReInforcement:
                            return true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Returns true only for UnitReturn or WarUnitReturn entries whose DispatchState is Myself.
        /// Every other case gives false, including return entries in any other state.
        /// </summary>
        public bool CanReturnNow()
        {
            switch (DispatchState)
            {
                case DispatchState.Myself:
                    switch (this.OperationKind)
                    {
                        case QueueOperationKind.UnitReturn:
                        case QueueOperationKind.WarUnitReturn:
                            return true;
                    }
                    break;
            }
            return false;
        }

        public string TextForClipboard
        {
            get
            {
                // The label and the source coordinates run together with no separator, and the
                // arrival term and reserve date follow on a second line. Example: label L, from
                // (10,20) to (30,40) gives "L10,20->30,40", then a newline, the arrival term, a
                // space and the formatted date.
                return string.Format(
                    "{0}{1},{2}->{3},{4}\n" + TermDefinition.Instance.ArrivalDispatchTime + " {5}",
                    DispatchStateText,
                    FromX,
                    FromY,
                    TargetX,
                    TargetY,
                    ReserveDateText
                );
            }
        }

        public string ReserveDateText
        {
            // Formats the raw ReserveDate string for display through Utility.DateTimeParse.
            get { return Utility.DateTimeParse(ReserveDate); }
        }

        public string DispatchStateText
        {
            get
            {
                // text stays empty unless a case below sets it. alliance is set only for the
                // Friend, FriendAttack and AntagonistAttack states of the attack kinds.
                var text = string.Empty;
                Alliance alliance = null;

                // Attack kinds vary the label by DispatchState; the reinforcement, return and
                // dungeon kinds use a fixed term regardless of state.
                switch (this.OperationKind)
                {
                    case QueueOperationKind.Attack:
                    case QueueOperationKind.WarAttack:
                        switch (DispatchState)
                        {
                            case DispatchState.Myself:
                                text = TermDefinition.Instance.Attack;
                                break;
                            case DispatchState.Alliance:
                                // Appends the team-member term while the current war is a strife,
                                // and the alliance-member term otherwise.
                                text = TermDefinition.Instance.Attack + (GameModel.Current.War.IsStrife
                                    ? TermDefinition.Instance.TeamMember
                                    : TermDefinition.Instance.AllianceMember);
                                break;
                            case DispatchState.Friend:
                                text = TermDefinition.Instance.Attack;
                                // The predicate also requires DispatchAllianceId to have a value,
                                // so a missing id matches no alliance, even one whose AllianceId
                                // equals the default 0.
                                alliance = GameModel.Current.User.FriendlyAlliance.Find((a) => { return a.AllianceId == DispatchAllianceId.GetValueOrDefault() && DispatchAllianceId.HasValue; });
                                break;
                            case DispatchState.EnemyAttack:
                                text = TermDefinition.Instance.EnemyRaid;
                                break;
                            case DispatchState.FriendAttack:
                                text = TermDefinition.Instance.EnemyRaid;
                                alliance = GameModel.Current.User.FriendlyAlliance.Find((a) => { return a.AllianceId == DispatchAllianceId.GetValueOrDefault() && DispatchAllianceId.HasValue; });
                                break;
                            case DispatchState.AntagonistAttack:
                                text = TermDefinition.Instance.EnemyRaid;
                                // Enemy alliances are looked up in AntagonisticAlliance instead of
                                // FriendlyAlliance.
                                alliance = GameModel.Current.User.AntagonisticAlliance.Find((a) => { return a.AllianceId == DispatchAllianceId.GetValueOrDefault() && DispatchAllianceId.HasValue; });
                                break;
                            case DispatchState.Legion:
                                text = TermDefinition.Instance.Attack + TermDefinition.Instance.LegionMember;
                                break;
                        }
                        break;
                    case QueueOperationKind.ReInforcement:
                    case QueueOperationKind.WarReInforcement:
                        text = TermDefinition.Instance.Reinforce;
                        break;
                    case QueueOperationKind.UnitReturn:
                    case QueueOperationKind.WarUnitReturn:
                        text = TermDefinition.Instance.Return;
                        break;
                    case QueueOperationKind.Dungeon:
                        text = TermDefinition.Instance.Hunt;
                        break;
                    // Kinds not listed above, and ids that map to no named kind, leave the text
                    // empty.
                    default:
                        text = string.Empty;
                        break;
                }

                // Catches both the default branch and an attack kind whose DispatchState has no
                // case, such as None.
                if (string.IsNullOrEmpty(text))
                {
                    //妖魔討伐時のダイアログ「行動中：」がブランクのため、兵士の「行動」がわかるように編集。
                    text = "Unknown Dispatch State";
                }
                else if (alliance != null)
                {
                    // Appends the alliance name in parentheses, using ClampAllianceName for the
                    // shown text, e.g. the raid term followed by (Name).
                    text = string.Format(text + "({0})", alliance.ClampAllianceName());
                }

                return text;
            }
        }

        
        ///キューID
        public int QueueId { get; set; }
        
        
        ///生成日時
        public string CreateDate { get; set; }
        
        
        ///処理予定日時
        public string ReserveDate { get; set; }
        
        
        ///オペレーション種別
        public int OperationKindId { get; set; }
        
        
        ///拠点ID
        public int VillageId { get; set; }
        
        
        ///出撃元拠点X座標
        public int FromX { get; set; }
        
        
        ///出撃元拠点Y座標
        public int FromY { get; set; }
        
        
        ///対象拠点X座標
        public int TargetX { get; set; }
        
        
        ///対象拠点Y座標
        public int TargetY { get; set; }
        
        
        ///部隊ID
        public int UnitId { get; set; }
        
        
        ///軍団ID
        public int? LegionId { get; set; }
        
        
        ///クールダウン時間（ユニットが戦闘から村に戻ってくる時間に103%を掛けた値）
        public int? ReloadTime { get; set; }
        
        
        ///派兵時のアリアンスID
        public int? DispatchAllianceId { get; set; }
        
        
        ///兵士派兵時の状態
        public DispatchState DispatchState { get; set; }
        
        
        ///派兵アニメーション用のAssetBundle名。派遣時の制令で、派遣アニメーションが差し替えられている場合にセットされる。
        public string DispatchAnimationAssetBundleName { get; set; }
        
        public override string ToString()
        {
            // Uses the same key order as the constructor. Nullable values and the bundle name are
            // written as null when missing.
            string[] members = new string[]
            {
                "\"queue_id\":" + JsonExtensions.ToJson(QueueId),
                "\"create_date\":" + JsonExtensions.ToJson(CreateDate),
                "\"reserve_date\":" + JsonExtensions.ToJson(ReserveDate),
                "\"operation_kind_id\":" + JsonExtensions.ToJson(OperationKindId),
                "\"village_id\":" + JsonExtensions.ToJson(VillageId),
                "\"from_x\":" + JsonExtensions.ToJson(FromX),
                "\"from_y\":" + JsonExtensions.ToJson(FromY),
                "\"target_x\":" + JsonExtensions.ToJson(TargetX),
                "\"target_y\":" + JsonExtensions.ToJson(TargetY),
                "\"unit_id\":" + JsonExtensions.ToJson(UnitId),
                "\"legion_id\":" + (LegionId != null ? JsonExtensions.ToJson(LegionId) : "null"),
                "\"reload_time\":" + (ReloadTime != null ? JsonExtensions.ToJson(ReloadTime) : "null"),
                "\"dispatch_alliance_id\":" + (DispatchAllianceId != null ? JsonExtensions.ToJson(DispatchAllianceId) : "null"),
                "\"dispatch_state\":" + JsonExtensions.ToJson(DispatchState),
                "\"dispatch_animation_asset_bundle_name\":" + (DispatchAnimationAssetBundleName != null ? JsonExtensions.ToJson(DispatchAnimationAssetBundleName) : "null"),
            };
            return "{" + string.Join(",", members) + "}";
        }

        /// <summary>
        /// Returns a fresh object from the static Parse; this instance is left unchanged.
        /// </summary>
        public QueueBattle LoadJson(JsonData json)
        {
            return QueueBattle.Parse(json);
        }

        public static QueueBattle Parse(string json)
        {
            return QueueBattle.Parse(JsonMapper.ToObject(json));
        }

        public static QueueBattle Parse(JsonData jsonData)
        {
            // The typed null selects QueueBattle as the result type.
            return JsonExtensions.Create(jsonData, (QueueBattle)null);
        }

        public static List<QueueBattle> ParseList(string json)
        {
            // Parses text holding a list of entries into List<QueueBattle>.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<QueueBattle>)null);
        }
    }
}
