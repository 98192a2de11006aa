/*
 * Holds six integer settings, all in seconds according to their docs: reduction amounts and
 * consumed units for the player's own action and for an alliance member's action, plus a limit
 * time and a warning time. The type only stores and serializes these values and does no arithmetic
 * with them. ToString writes all six in declaration order, and loading goes through Parse and the
 * Create extension on JsonData.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// DungeonHunt 時短マスタ
    /// </summary>
    public class ReduceTimeDungeonHuntMaster : IJsonLoadable<ReduceTimeDungeonHuntMaster>
    {



        /// <summary>
        /// All six values start at 0.
        /// </summary>
        public ReduceTimeDungeonHuntMaster() {
        }

        /// <param name="reduceTimeForOneself">自分が時短する場合の時短時間(秒)</param>
        /// <param name="reduceTimeForAllianceMember">他人が時短してくれた際の時短時間(秒)</param>
        /// <param name="reduceUnitForOneself">自分が時短する場合の消費時短単位(秒)</param>
        /// <param name="reduceUnitForAllianceMember">他人が時短してくれた際の消費時短単位(秒)</param>
        /// <param name="reduceLimitTime">時短限界時間(秒)</param>
        /// <param name="reduceWarningTime">時短警告時間(秒)</param>
        public ReduceTimeDungeonHuntMaster(int reduceTimeForOneself, int reduceTimeForAllianceMember, int reduceUnitForOneself, int reduceUnitForAllianceMember, int reduceLimitTime, int reduceWarningTime) {
            // Every parameter is an int, so swapping two arguments still compiles. Match the
            // arguments by name: self time, member time, self unit, member unit, limit, warning.
            this.ReduceTimeForOneself = reduceTimeForOneself;
            this.ReduceTimeForAllianceMember = reduceTimeForAllianceMember;
            this.ReduceUnitForOneself = reduceUnitForOneself;
            this.ReduceUnitForAllianceMember = reduceUnitForAllianceMember;
            this.ReduceLimitTime = reduceLimitTime;
            this.ReduceWarningTime = reduceWarningTime;
        }

        #region プロパティ

        /// <summary>
        /// 自分が時短する場合の時短時間(秒)
        /// </summary>
        public int ReduceTimeForOneself {
            // Not range-checked. Zero or negative values are stored exactly as given.
            get; set;
        }
        /// <summary>
        /// 他人が時短してくれた際の時短時間(秒)
        /// </summary>
        public int ReduceTimeForAllianceMember {
            get; set;
        }
        /// <summary>
        /// 自分が時短する場合の消費時短単位(秒)
        /// </summary>
        public int ReduceUnitForOneself {
            // The unit counterpart of ReduceTimeForOneself. It is stored separately and not
            // derived from it.
            get; set;
        }
        /// <summary>
        /// 他人が時短してくれた際の消費時短単位(秒)
        /// </summary>
        public int ReduceUnitForAllianceMember {
            get; set;
        }
        /// <summary>
        /// 時短限界時間(秒)
        /// </summary>
        public int ReduceLimitTime {
            // Kept beside ReduceWarningTime with no check of how the two relate.
            get; set;
        }
        /// <summary>
        /// 時短警告時間(秒)
        /// </summary>
        public int ReduceWarningTime {
            get; set;
        }
        #endregion プロパティ

        #region ToJson

        public override string ToString()
        {
            // Six pairs, none nullable, each passed straight to ToJson.
            var serializationPairs = new []
            {
                "\"reduce_time_for_oneself\":" + ReduceTimeForOneself.ToJson(),
                "\"reduce_time_for_alliance_member\":" + ReduceTimeForAllianceMember.ToJson(),
                "\"reduce_unit_for_oneself\":" + ReduceUnitForOneself.ToJson(),
                "\"reduce_unit_for_alliance_member\":" + ReduceUnitForAllianceMember.ToJson(),
                "\"reduce_limit_time\":" + ReduceLimitTime.ToJson(),
                "\"reduce_warning_time\":" + ReduceWarningTime.ToJson()
            };
            // Comma-joins the pairs inside braces.
            return "{" + string.Join(",", serializationPairs) + "}";
        }

        #endregion ToJson

        #region LoadJson

        /// <summary>
        /// jsonDataからReduceTimeDungeonHuntMasterのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">jsonデータ</param>
        /// <returns>作成したインスタンス</returns>
        public ReduceTimeDungeonHuntMaster LoadJson(LitJson.Solleren.JsonData json) {
            // Returns Parse(json) for IJsonLoadable<ReduceTimeDungeonHuntMaster>. The receiver is
            // not filled.
            return Parse(json);
        }

        /// <summary>
        /// jsonデータからReduceTimeDungeonHuntMasterのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static ReduceTimeDungeonHuntMaster Parse(string json) {
            // Parses text into a JsonData tree, then defers to the tree overload.
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        /// <summary>
        /// jsonオブジェクトからReduceTimeDungeonHuntMasterのインスタンスを作成するメソッド
        /// </summary>
        /// <param name="jsonData">jsonオブジェクト</param>
        /// <returns>作成したインスタンス</returns>
        public static ReduceTimeDungeonHuntMaster Parse(LitJson.Solleren.JsonData jsonData) {
            // The typed null selects this type as Create's target.
            return jsonData.Create((ReduceTimeDungeonHuntMaster) null);
        }
        
        /// <summary>
        /// jsonデータからList&lt;ReduceTimeDungeonHuntMaster&gt;のインスタンスを作成するメソッド
        /// </summary>
        /// <param name="json">json文字列</param>
        /// <returns>作成したインスタンス</returns>
        public static List<ReduceTimeDungeonHuntMaster> ParseList(string json) {
            // Parses the text and asks Create for a List<ReduceTimeDungeonHuntMaster>.
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<ReduceTimeDungeonHuntMaster>) null);
        }
        #endregion LoadJson
    }
}
