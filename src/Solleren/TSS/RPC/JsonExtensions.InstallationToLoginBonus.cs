/*
 * Converts between LitJson JsonData trees and the client's model objects, both ways, for
 * HuntDetail, ImportantInstallationsMaster, KeyQuest, the league types, Legion, the limited-item
 * and lineup types, LiteLotInfo and LoginBonus. Each single-object Create copies known snake_case
 * keys into a new instance and calls other Create overloads for nested objects and lists. Each
 * list Create maps a JSON array element by element through the single-object one. In these methods
 * the second parameter only picks the overload and is never read. ToJson and ToJsonData, where a
 * type has them, start from the object's ToString text: ToJsonData parses that text back into a
 * tree, and the list form hands each element to the generic ToJsonData helper.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// クライアント用特有の拡張機能群
    /// </summary>
    public static partial class JsonExtensions
    {
        #region HuntDetail

        /// <summary>
        /// HuntDetail の Create拡張メソッド
        /// JsonData から作成([MINT03181：Expansion])
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static HuntDetail Create(
            this JsonData jsonData, HuntDetail dummy)
        {
            // Every single-object Create here opens with this guard. A null node, or one that is
            // an array, string or number instead of an object, yields null rather than a
            // half-filled HuntDetail. The dummy argument is ignored; callers pass a typed null
            // such as (HuntDetail)null only so that this overload is chosen.
            if ((null == jsonData) || !jsonData.IsObject) return null;

            // Each key below is read only when TryGetValue finds it, so an absent key leaves the
            // property at whatever the constructor set. A missing hunt_time therefore can't be
            // told apart from a constructed default.
            var item = new HuntDetail();

            // One scratch node is reused for every lookup, and each TryGetValue overwrites it. Its
            // value must be consumed right after the lookup that filled it, before the next key is
            // tried.
            JsonData _parameter; // 引数用一時変数

            // ハント時間
            if (jsonData.TryGetValue("hunt_time", out _parameter))
                item.HuntTime = (int)_parameter;

            // スキル影響後のハント時間
            if (jsonData.TryGetValue("skill_affected_hunt_time", out _parameter))
                item.SkillAffectedHuntTime = (int)_parameter;

            // ハント時間のID
            if (jsonData.TryGetValue("hunt_time_id", out _parameter))
                item.HuntTimeId = (int)_parameter;

            // The detail key is copied as a string with no else branch. When it is absent, Detail
            // keeps its constructed value, unlike SkillExpInfo below, which is reset to null.
            if (jsonData.TryGetValue("detail", out _parameter))
                item.Detail = (string) _parameter;

            // 追加ハント率
            if (jsonData.TryGetValue("additional_hunt_rate", out _parameter))
            {
                // The rate may arrive as a double node or an integer node, and both end up as a
                // double. For example, 1.5 takes the double branch and is stored as 1.5, while 2
                // fails IsDouble, goes through the int cast and is widened to 2.0 when assigned.
                if (_parameter != null && _parameter.IsDouble)
                    item.AdditionalHuntRate = (double)_parameter;
                else
                    item.AdditionalHuntRate = (int)_parameter;
            }

            // ハント時間が選択可能かどうか
            if (jsonData.TryGetValue("is_selectable", out _parameter))
                item.IsSelectable = (bool) _parameter;

            // ハント可能時間表示用のスキル終了 JSON 文字列
            if (jsonData.TryGetValue("skill_exp_info", out _parameter))
                item.SkillExpInfo = (string) _parameter;    // MINT03216：Expansion
            else
                item.SkillExpInfo = null;   // MINT03216：Expansion

            // The item is returned even if none of the seven keys was found. An empty object {}
            // therefore produces a HuntDetail holding only constructor values plus a null
            // SkillExpInfo, never a null result.
            return item;
        }

        /// <summary>
        /// HuntDetail の Create拡張メソッド
        /// JsonData のリストから作成([MINT03181：Expansion])
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static List<HuntDetail> Create(
            this JsonData jsonData, List<HuntDetail> dummy)
        {
            // The list overload accepts only a JSON array; null or any other node kind returns
            // null. An empty array [] returns an empty list, so a caller can tell "absent or wrong
            // shape" apart from "no entries".
            if ((null == jsonData) || !jsonData.IsArray) return null;

            // The list grows as elements are appended in array order, so index i of the result
            // always matches index i of the JSON array.
            var list = new List<HuntDetail>();

            // Each element goes through the single-object Create, which returns null for a
            // non-object entry. Such entries are kept as null slots rather than skipped, so
            // [{...}, 5, {...}] yields three entries with the middle one null, and callers
            // iterating the result must expect nulls.
            for (var i = 0; jsonData.Count > i; ++i)
                list.Add(Create(jsonData[i],(HuntDetail)null));

            // The count of the returned list always equals jsonData.Count, because every index
            // contributes exactly one entry.
            return list;
        }

        #endregion
        #region ImportantInstallationsMaster

        /// <summary>
        /// ImportantInstallationsMaster の ToJson拡張メソッド
        /// ToJson()を追加して、組み込み施設122のMiniMapIconInfoListを参照出来るように
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON文字列</returns>
        public static string ToJson(
            this ImportantInstallationsMaster item)
        {
            // A null item becomes the JSON literal null instead of causing an exception. Otherwise
            // the result is whatever the item's ToString returns, so the JSON shape of
            // ImportantInstallationsMaster is defined entirely by that override.
            return (null != item) ? item.ToString() : "null";
        }

        /// <summary>
        /// ImportantInstallationsMaster の ToJsonData拡張メソッド
        /// ToJson()を追加して、組み込み施設122のMiniMapIconInfoListを参照出来るように
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(
            this ImportantInstallationsMaster item)
        {
            // Goes through text: ToString output is parsed back into a JsonData tree by
            // JsonMapper.ToObject, so ToString must emit valid JSON. Unlike ToJson there is no
            // null check here, so the item must be non-null.
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// <paramref name="list"/> の ToJsonData拡張メソッド
        /// ToJson()を追加して、組み込み施設122のMiniMapIconInfoListを参照出来るように
        /// </summary>
        /// <param name="list">リスト</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(
            this IEnumerable<ImportantInstallationsMaster> list)
        {
            // The per-element conversion is passed as a lambda to the generic ToJsonData overload,
            // which receives the single-item ToJsonData above for each
            // ImportantInstallationsMaster in the sequence.
            return list.ToJsonData<ImportantInstallationsMaster>(
                x => x.ToJsonData());
        }

        /// <summary>
        /// ImportantInstallationsMaster の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static ImportantInstallationsMaster Create(
            this JsonData jsonData, ImportantInstallationsMaster dummy)
        {
            // Of this object, only mini_map_icon_info is read; every other key is ignored. A null
            // or non-object node still yields null through the shared guard.
            if ((null == jsonData) || !jsonData.IsObject) return null;

            // A fresh instance is built on each call. The JsonData input is only read, so the same
            // tree can be passed to Create repeatedly.
            var item = new ImportantInstallationsMaster();

            JsonData buf; // 引数用一時変数

            // MINT03233：ミニマップ用アイコン情報
            if (jsonData.TryGetValue("mini_map_icon_info", out buf))
                item.MiniMapIconInfo = Create(buf, (List<MiniMapIconInfo>)null);
            else
                item.MiniMapIconInfo = null;

            // MiniMapIconInfo is assigned on both branches, so the returned item never keeps a
            // constructor value for it. When the key is missing it is null.
            return item;
        }

        /// <summary>
        /// ImportantInstallationsMaster の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static List<ImportantInstallationsMaster> Create(
            this JsonData jsonData, List<ImportantInstallationsMaster> dummy)
        {
            // Follows the same array rules as the HuntDetail list overload: null for a non-array,
            // an empty list for [], and a null slot for each element that isn't an object.
            if ((null == jsonData) || !jsonData.IsArray) return null;

            var list = new List<ImportantInstallationsMaster>();

            for (var i = 0; jsonData.Count > i; ++i)
                list.Add(Create(jsonData[i], (ImportantInstallationsMaster)null));

            // Element order matches the JSON array, so any position-based lookup done by callers
            // stays aligned with the server data.
            return list;
        }

        #endregion

        #region KeyQuest

        /// <summary>
        /// KeyQuest の ToJson拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON文字列</returns>
        public static string ToJson(
            this KeyQuest item)
        {
            // A null KeyQuest serializes as the literal null. A non-null one is serialized by its
            // ToString override, so the result is a complete JSON value as long as that override
            // emits one.
            return (null != item) ? item.ToString() : "null";
        }

        /// <summary>
        /// KeyQuest の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(this KeyQuest item)
        {
            // The item's ToString output is parsed straight back into a tree. A null KeyQuest is
            // not handled here, so callers holding a possibly null value should use ToJson
            // instead.
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// <paramref name="list"/> の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="list">リスト</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(this IEnumerable<KeyQuest> list)
        {
            // Each KeyQuest in the sequence is converted by the single-item ToJsonData above,
            // supplied as the lambda.
            return list.ToJsonData<KeyQuest>(x => x.ToJsonData());
        }

        /// <summary>
        /// KeyQuest の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static KeyQuest Create(this JsonData jsonData, KeyQuest dummy)
        {
            // A quest node that is missing or not an object yields null. Callers reading a
            // KeyQuest field must therefore allow for null as well as for a partly filled object.
            if ((null == jsonData) || !jsonData.IsObject) return null;

            // Properties without an else branch below (QuestName, QuestConditions) keep
            // constructor values when their keys are absent.
            var item = new KeyQuest();

            JsonData buf; // 引数用一時変数

            // 吹き出しに表示する台詞
            if (jsonData.TryGetValue("balloon_text", out buf))
            {
                // A present but null balloon_text node leaves BalloonText untouched rather than
                // clearing it. A non-null node is written back to JSON text and mapped to
                // List<string>, so ["Hi","Bye"] becomes a two-element list. Each call costs one
                // serialize and one parse.
                if (buf != null)
                    item.BalloonText = JsonMapper.ToObject<List<string>>(buf.ToJson());
            }
            else
                item.BalloonText = null;

            // 依頼されたお宝クエストの名前
            if (jsonData.TryGetValue("quest_name", out buf))
                item.QuestName = (string)buf;

            // 依頼されたお宝クエスト遂行の具体的な条件説明
            if (jsonData.TryGetValue("quest_conditions", out buf))
                item.QuestConditions = (string)buf;

            // お宝クエスト遂行後の報酬アイテム一覧
            if (jsonData.TryGetValue("quest_reward", out buf))
                item.QuestReward = Create(buf, (List<RewardItem>)null);
            else
                item.QuestReward = null;

            // QuestReward is reset to null when quest_reward is absent. BalloonText is reset only
            // when its key is absent, not when the key is present with a null value.
            return item;
        }

        /// <summary>
        /// KeyQuest の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static List<KeyQuest> Create(
            this JsonData jsonData, List<KeyQuest> dummy)
        {
            // A non-array node gives null and an empty array gives an empty list. Each non-object
            // element becomes a null entry, in array order.
            if ((null == jsonData) || !jsonData.IsArray) return null;

            var list = new List<KeyQuest>();

            for (var i = 0; jsonData.Count > i; ++i)
                list.Add(Create(jsonData[i], (KeyQuest)null));

            // The returned list is newly allocated on each call, so callers may add to or remove
            // from it without touching the source JSON.
            return list;
        }

        #endregion

        #region LeagueDuel

        /// <summary>
        /// LeagueDuel の ToJson拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON文字列</returns>
        public static string ToJson(
            this LeagueDuel item)
        {
            // A null LeagueDuel becomes the literal null. Otherwise the JSON text is produced by
            // the type's ToString.
            return (null != item) ? item.ToString() : "null";
        }

        /// <summary>
        /// LeagueDuel の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(this LeagueDuel item)
        {
            // ToString must yield parseable JSON for this to succeed, and the item must be
            // non-null, because ToString is called on it directly.
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// <paramref name="list"/> の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="list">リスト</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(this IEnumerable<LeagueDuel> list)
        {
            // The sequence is converted by passing the single-item ToJsonData for LeagueDuel to
            // the generic list helper.
            return list.ToJsonData<LeagueDuel>(x => x.ToJsonData());
        }

        /// <summary>
        /// LeagueDuel の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static LeagueDuel Create(this JsonData jsonData, LeagueDuel dummy)
        {
            // A league entry that is null or not an object produces null rather than a LeagueDuel
            // filled with defaults.
            if ((null == jsonData) || !jsonData.IsObject) return null;

            var item = new LeagueDuel();

            JsonData buf; // 引数用一時変数
            
            // リーグID
            if (jsonData.TryGetValue("league_id", out buf))
                item.LeagueId = (int)buf;

            // リーグ名
            if (jsonData.TryGetValue("league_title", out buf))
                item.LeagueTitle = (string)buf;

            // リーグ期間
            if (jsonData.TryGetValue("league_period", out buf))
                item.LeaguePeriod = (string)buf;
            
            // 所属チーム名
            if (jsonData.TryGetValue("team_name", out buf))
                item.TeamName = (string)buf;
            
            // 所属チームの次の決闘時刻
            if (jsonData.TryGetValue("next_duel_time", out buf))
                item.NextDuelTime = (string)buf;
            
            // 対戦勝利数
            if (jsonData.TryGetValue("record_win", out buf))
                item.RecordWin = (int)buf;
            
            // 対戦敗北数
            if (jsonData.TryGetValue("record_lose", out buf))
                item.RecordLose = (int)buf;
            
            // 残り対戦数
            if (jsonData.TryGetValue("remain_match_count", out buf))
                item.RemainMatchCount = (int)buf;
            
            // 所属チームのランク
            if (jsonData.TryGetValue("team_rank", out buf))
                item.TeamRank = (int)buf;

            // チームメンバー.
            if (jsonData.TryGetValue("team_members", out buf))
                item.TeamMembers = Create(buf, (List<TeamMember>)null);

            // リーグ完走報酬.
            if (jsonData.TryGetValue("league_reward", out buf))
                item.LeagueReward = Create(buf, (RewardItem)null);
            else
                item.LeagueReward = null;

            // Absence sets CardRarityCollaboPointBonusList to null, as it does for LeagueReward.
            // When team_members is absent, by contrast, TeamMembers keeps its constructed value.
            if (jsonData.TryGetValue("card_rarity_collabo_point_bonus_list", out buf))
                item.CardRarityCollaboPointBonusList = Create(buf, (List<CardRarityCollaboPointBonus>)null);
            else
                item.CardRarityCollaboPointBonusList = null;

            // RecordWin, RecordLose, RemainMatchCount and TeamRank are stored as given, and no
            // check ties them together. For example, 3 wins, 2 losses and 5 remaining are kept
            // as-is whatever their total.
            return item;
        }

        /// <summary>
        /// LeagueDuel の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static List<LeagueDuel> Create(
            this JsonData jsonData, List<LeagueDuel> dummy)
        {
            // Array-only input: null and non-array nodes return null. Elements that aren't objects
            // are kept as null entries.
            if ((null == jsonData) || !jsonData.IsArray) return null;

            var list = new List<LeagueDuel>();

            for (var i = 0; jsonData.Count > i; ++i)
                list.Add(Create(jsonData[i], (LeagueDuel)null));

            // The result has one entry per array element, so its Count equals the source array's
            // Count.
            return list;
        }

        #endregion

        #region LeagueDuelMatchInfo

        /// <summary>
        /// LeagueDuelMatchInfo の ToJson拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON文字列</returns>
        public static string ToJson(
            this LeagueDuelMatchInfo item)
        {
            // Null is written as the literal null. Any other LeagueDuelMatchInfo is serialized
            // through its ToString override.
            return (null != item) ? item.ToString() : "null";
        }

        /// <summary>
        /// LeagueDuelMatchInfo の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(this LeagueDuelMatchInfo item)
        {
            // There is no null guard here. ToString is called directly and its text must be valid
            // JSON for JsonMapper.ToObject to parse.
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// <paramref name="list"/> の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="list">リスト</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(
            this IEnumerable<LeagueDuelMatchInfo> list)
        {
            // Each element is converted by the single-item overload, passed as a lambda to the
            // generic ToJsonData.
            return list.ToJsonData<LeagueDuelMatchInfo>(
                x => x.ToJsonData());
        }

        /// <summary>
        /// LeagueDuelMatchInfo の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static LeagueDuelMatchInfo Create(
            this JsonData jsonData, LeagueDuelMatchInfo dummy)
        {
            // A match entry that is null or not an object yields null. Member and Opponent below
            // are each filled only when their keys are present.
            if ((null == jsonData) || !jsonData.IsObject) return null;

            var item = new LeagueDuelMatchInfo();

            JsonData buf; // 引数用一時変数
            
            // メンバー.
            if (jsonData.TryGetValue("member", out buf))
                item.Member = Create(buf, (TeamMember)null);

            // 対戦相手.
            if (jsonData.TryGetValue("opponent", out buf))
                item.Opponent = Create(buf, (TeamMember)null);
            
            // メンバーの対戦相手に対する優劣
            if (jsonData.TryGetValue("is_member_win", out buf))
                item.IsMemberWin = (bool?)buf;
            else
                item.IsMemberWin = null;

            // Member and Opponent are built by the same TeamMember overload of Create. IsMemberWin
            // goes through a bool? cast and is set to null when is_member_win is absent, so null
            // stands for "key missing" rather than a win or a loss.
            return item;
        }

        /// <summary>
        /// LeagueDuelMatchInfo の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static List<LeagueDuelMatchInfo> Create(
            this JsonData jsonData, List<LeagueDuelMatchInfo> dummy)
        {
            // Follows the shared list rules: null for a non-array, an empty list for [], and a
            // null slot for each non-object element.
            if ((null == jsonData) || !jsonData.IsArray) return null;

            var list = new List<LeagueDuelMatchInfo>();

            for (var i = 0; jsonData.Count > i; ++i)
                list.Add(Create(jsonData[i], (LeagueDuelMatchInfo)null));

            return list;
        }

        #endregion

        #region LeagueDuelReport

        /// <summary>
        /// LeagueDuelReport の ToJson拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON文字列</returns>
        public static string ToJson(
            this LeagueDuelReport item)
        {
            // A null report serializes as the literal null. Otherwise the text comes from
            // LeagueDuelReport's ToString.
            return (null != item) ? item.ToString() : "null";
        }

        /// <summary>
        /// LeagueDuelReport の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(this LeagueDuelReport item)
        {
            // ToString is called on the item directly, so a non-null report is required, and its
            // output must parse as JSON.
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// <paramref name="list"/> の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="list">リスト</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(
            this IEnumerable<LeagueDuelReport> list)
        {
            // Converts each report with the single-item ToJsonData through the generic list
            // helper.
            return list.ToJsonData<LeagueDuelReport>(x => x.ToJsonData());
        }

        /// <summary>
        /// LeagueDuelReport の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static LeagueDuelReport Create(
            this JsonData jsonData, LeagueDuelReport dummy)
        {
            // A report node that is null or not an object yields null before any key is read.
            if ((null == jsonData) || !jsonData.IsObject) return null;

            var item = new LeagueDuelReport();

            JsonData buf; // 引数用一時変数

            // リーグ名
            if (jsonData.TryGetValue("league_title", out buf))
                item.LeagueTitle = (string)buf;

            // ラウンド番号
            if (jsonData.TryGetValue("round_number", out buf))
                item.RoundNumber = (int)buf;
            
            // 自身のチーム名
            if (jsonData.TryGetValue("own_team_name", out buf))
                item.OwnTeamName = (string)buf;

            // 対戦相手のチーム名
            if (jsonData.TryGetValue("opponent_team_name", out buf))
                item.OpponentTeamName = (string)buf;

            // 勝利数
            if (jsonData.TryGetValue("win_count", out buf))
                item.WinCount = (int)buf;

            // 敗北数
            if (jsonData.TryGetValue("lose_count", out buf))
                item.LoseCount = (int)buf;

            // 対戦結果
            if (jsonData.TryGetValue("match_results", out buf))
                item.MatchResults = Create(buf, (List<MatchResult>)null);

            // リーグ結果
            if (jsonData.TryGetValue("league_results", out buf))
                item.LeagueResults = Create(buf, (List<LeagueResult>)null);
            else
                item.LeagueResults = null;

            // リーグ完走報酬.
            if (jsonData.TryGetValue("league_reward", out buf))
                item.LeagueReward = Create(buf, (RewardItem)null);
            else
                item.LeagueReward = null;

            // WinCount and LoseCount are copied as received and are not derived from MatchResults,
            // so counts and per-match entries match only if the JSON does. LeagueResults and
            // LeagueReward become null when absent; MatchResults keeps its constructed value.
            return item;
        }

        /// <summary>
        /// LeagueDuelReport の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static List<LeagueDuelReport> Create(
            this JsonData jsonData, List<LeagueDuelReport> dummy)
        {
            // A non-array input returns null, and each non-object element becomes a null entry at
            // its index.
            if ((null == jsonData) || !jsonData.IsArray) return null;

            var list = new List<LeagueDuelReport>();

            for (var i = 0; jsonData.Count > i; ++i)
                list.Add(Create(jsonData[i], (LeagueDuelReport)null));

            return list;
        }

        #endregion

        #region LeagueResult

        /// <summary>
        /// LeagueResult の ToJson拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON文字列</returns>
        public static string ToJson(
            this LeagueResult item)
        {
            // A null LeagueResult serializes as null. Otherwise the text is the type's ToString
            // output.
            return (null != item) ? item.ToString() : "null";
        }

        /// <summary>
        /// LeagueResult の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(this LeagueResult item)
        {
            // Parses the item's ToString text back into a tree. The item must not be null.
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// <paramref name="list"/> の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="list">リスト</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(
            this IEnumerable<LeagueResult> list)
        {
            // Passes the single-item ToJsonData to the generic helper for each LeagueResult.
            return list.ToJsonData<LeagueResult>(x => x.ToJsonData());
        }

        /// <summary>
        /// LeagueResult の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static LeagueResult Create(
            this JsonData jsonData, LeagueResult dummy)
        {
            // Only the opponent's team name and the win flag are read from this node; anything
            // else in it is ignored.
            if ((null == jsonData) || !jsonData.IsObject) return null;

            var item = new LeagueResult();

            JsonData buf; // 引数用一時変数

            // 対戦相手名
            if (jsonData.TryGetValue("opponent_team_name", out buf))
                item.OpponentTeamName = (string)buf;
            
            // 勝利か否か
            if (jsonData.TryGetValue("is_win", out buf))
                item.IsWin = (bool)buf;

            // When is_win is missing, IsWin keeps its constructed value, so a missing flag reads
            // the same as whatever value the constructor gave it.
            return item;
        }

        /// <summary>
        /// LeagueResult の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static List<LeagueResult> Create(
            this JsonData jsonData, List<LeagueResult> dummy)
        {
            // A non-array input gives null, [] gives an empty list, and non-object elements give
            // null entries.
            if ((null == jsonData) || !jsonData.IsArray) return null;

            var list = new List<LeagueResult>();

            for (var i = 0; jsonData.Count > i; ++i)
                list.Add(Create(jsonData[i], (LeagueResult)null));

            return list;
        }

        #endregion

        #region Legion

        /// <summary>
        /// Legion の ToJson拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON文字列</returns>
        public static string ToJson(
            this Legion item)
        {
            // A null Legion is written as the literal null. Otherwise the text comes from its
            // ToString.
            return (null != item) ? item.ToString() : "null";
        }

        /// <summary>
        /// Legion の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(this Legion item)
        {
            // ToString must emit valid JSON for JsonMapper.ToObject to accept, and the item must
            // be non-null.
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// <paramref name="list"/> の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="list">リスト</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(this IEnumerable<Legion> list)
        {
            // The generic ToJsonData helper receives this type's single-item converter as a
            // lambda.
            return list.ToJsonData<Legion>(x => x.ToJsonData());
        }

        /// <summary>
        /// Legion の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static Legion Create(this JsonData jsonData, Legion dummy)
        {
            // A Legion node that is null or not an object yields null.
            if ((null == jsonData) || !jsonData.IsObject) return null;

            var item = new Legion();

            JsonData buf; // 引数用一時変数
            
            // ID
            if (jsonData.TryGetValue("id", out buf))
                item.Id = (int) buf;

            // 名前
            if (jsonData.TryGetValue("name", out buf))
                item.Name = (string) buf;

            // 所属シンボル
            if (jsonData.TryGetValue("symbol", out buf))
                item.Symbol = (string) buf;

            // 説明
            if (jsonData.TryGetValue("description", out buf))
                item.Description = (string) buf;

            // 場所の説明
            if (jsonData.TryGetValue("location_description", out buf))
                item.LocationDescription = (string) buf;

            // 選択可能か.
            if (jsonData.TryGetValue("is_selectable", out buf))
                item.IsSelectable = (bool) buf;

            // All six keys are optional and none has a null fallback, so a Legion built from {}
            // carries only constructor values, including its IsSelectable flag.
            return item;
        }

        /// <summary>
        /// Legion の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static List<Legion> Create(this JsonData jsonData, List<Legion> dummy)
        {
            // The shared array rules apply: null for a non-array, an empty list for [], and a null
            // entry for each non-object element.
            if ((null == jsonData) || !jsonData.IsArray) return null;

            var list = new List<Legion>();

            for (var i = 0; jsonData.Count > i; ++i)
                list.Add(Create(jsonData[i], (Legion)null));

            return list;
        }

        #endregion

        #region LimitedItem

        /// <summary>
        /// LimitedItem の ToJson拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON文字列</returns>
        public static string ToJson(
            this LimitedItem item)
        {
            // Null becomes the JSON literal null. Any other LimitedItem is serialized by its
            // ToString.
            return (null != item) ? item.ToString() : "null";
        }

        /// <summary>
        /// LimitedItem の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(this LimitedItem item)
        {
            // There is no null check here, so pass only a non-null LimitedItem. Its ToString text
            // is parsed straight back into a tree.
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// <paramref name="list"/> の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="list">リスト</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(this IEnumerable<LimitedItem> list)
        {
            // Each LimitedItem goes through the single-item ToJsonData, supplied to the generic
            // list helper.
            return list.ToJsonData<LimitedItem>(x => x.ToJsonData());
        }

        /// <summary>
        /// LimitedItem の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static LimitedItem Create(this JsonData jsonData, LimitedItem dummy)
        {
            // An item node that is null or not an object yields null before any field is set.
            if ((null == jsonData) || !jsonData.IsObject) return null;

            var item = new LimitedItem();

            JsonData buf; // 引数用一時変数

            // アイテム名
            if (jsonData.TryGetValue("item_name", out buf))
                item.ItemName = (string)buf;
            
            // PresentImageId.
            if (jsonData.TryGetValue("present_image_id", out buf))
                item.PresentImageId = (int?)buf;
            else
                item.PresentImageId = null;
            
            // CharacterNumber.
            if (jsonData.TryGetValue("character_number", out buf))
                item.CharacterNumber = (int?)buf;
            else
                item.CharacterNumber = null;

            // スキルリスト
            if (jsonData.TryGetValue("skills", out buf))
                item.Skills = Create(buf, (List<Skill>)null);
            else
                item.Skills = null;

            // 数量
            if (jsonData.TryGetValue("quantity", out buf))
                item.Quantity = (int)buf;
            
            // アイテム分類
            if (jsonData.TryGetValue("item_type", out buf))
                item.ItemType = Create(buf, default(LimitedItemType));
            
            // ボーナスアイテムか
            if(jsonData.TryGetValue("is_bonus_item", out buf))
                item.IsBonusItem = (bool) buf;

            // PresentImageId and CharacterNumber are nullable and reset to null when absent, so a
            // missing value can be told apart from 0. Quantity, IsBonusItem and ItemType keep
            // constructor values. The default(LimitedItemType) argument only picks the
            // LimitedItemType overload of Create.
            return item;
        }

        /// <summary>
        /// LimitedItem の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static List<LimitedItem> Create(
            this JsonData jsonData, List<LimitedItem> dummy)
        {
            // Array-only: a non-array input gives null, and a non-object element gives a null
            // entry in the result.
            if ((null == jsonData) || !jsonData.IsArray) return null;

            var list = new List<LimitedItem>();

            for (var i = 0; jsonData.Count > i; ++i)
                list.Add(Create(jsonData[i], (LimitedItem)null));

            return list;
        }

        #endregion
        #region LimitedItemSetMaster

        /// <summary>
        /// LimitedItemSetMaster の ToJson拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON文字列</returns>
        public static string ToJson(
            this LimitedItemSetMaster item)
        {
            // A null set serializes as the literal null. Otherwise the text is the set's ToString
            // output.
            return (null != item) ? item.ToString() : "null";
        }

        /// <summary>
        /// LimitedItemSetMaster の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(this LimitedItemSetMaster item)
        {
            // The set's ToString text is reparsed into a JsonData tree, so the item must be
            // non-null and that text must be valid JSON.
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// <paramref name="list"/> の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="list">リスト</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(
            this IEnumerable<LimitedItemSetMaster> list)
        {
            // Hands each LimitedItemSetMaster to the single-item converter through the generic
            // helper.
            return list.ToJsonData<LimitedItemSetMaster>(
                x => x.ToJsonData());
        }

        /// <summary>
        /// LimitedItemSetMaster の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static LimitedItemSetMaster Create(
            this JsonData jsonData, LimitedItemSetMaster dummy)
        {
            // A set node that is null or not an object yields null.
            if ((null == jsonData) || !jsonData.IsObject) return null;

            var item = new LimitedItemSetMaster();

            JsonData buf; // 引数用一時変数

            // 限定交換アイテムセットID
            if (jsonData.TryGetValue("limited_item_set_id", out buf))
                item.LimitedItemSetId = (int)buf;

            // 名前
            if (jsonData.TryGetValue("name", out buf))
                item.Name = (string)buf;

            // 交換リスト
            if (jsonData.TryGetValue("limited_item_list", out buf))
                item.LimitedItemList = Create(buf, (List<LimitedItem>)null);

            // 必要Cp
            if (jsonData.TryGetValue("required_cp", out buf))
                item.RequiredCp = (int)buf;
            
            // Tipsマスタ
            if (jsonData.TryGetValue("tips_master", out buf))
                item.TipsMaster = Create(buf, (TipsMaster)null);
            else
                item.TipsMaster = null;

            // 交換商品期間(分)
            if (jsonData.TryGetValue("sale_term_minutes", out buf))
                item.SaleTermMinutes = (int?)buf;
            else
                item.SaleTermMinutes = null;

            // SaleTermMinutes is a nullable minute count, for example 90 for ninety minutes, and
            // is null when sale_term_minutes is absent. TipsMaster also falls back to null.
            // LimitedItemList and RequiredCp keep constructor values when missing.
            return item;
        }

        /// <summary>
        /// LimitedItemSetMaster の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static List<LimitedItemSetMaster> Create(
            this JsonData jsonData, List<LimitedItemSetMaster> dummy)
        {
            // A non-array input returns null. Non-object elements are kept as null entries, in
            // order.
            if ((null == jsonData) || !jsonData.IsArray) return null;

            var list = new List<LimitedItemSetMaster>();

            for (var i = 0; jsonData.Count > i; ++i)
                list.Add(Create(jsonData[i], (LimitedItemSetMaster)null));

            return list;
        }

        #endregion

        #region LineupCardData

        /// <summary>
        /// LineupCardData の ToJson拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON文字列</returns>
        public static string ToJson(
            this LineupCardData item)
        {
            // A null card entry is written as the literal null. Otherwise LineupCardData's
            // ToString supplies the text.
            return (null != item) ? item.ToString() : "null";
        }

        /// <summary>
        /// LineupCardData の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(this LineupCardData item)
        {
            // The item must be non-null, because ToString is called on it directly, and its output
            // must parse as JSON.
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// <paramref name="list"/> の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="list">リスト</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(
            this IEnumerable<LineupCardData> list)
        {
            // The generic ToJsonData helper converts each card with the single-item overload
            // above.
            return list.ToJsonData<LineupCardData>(x => x.ToJsonData());
        }

        /// <summary>
        /// LineupCardData の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static LineupCardData Create(
            this JsonData jsonData, LineupCardData dummy)
        {
            // A card node that is null or not an object yields null.
            if ((null == jsonData) || !jsonData.IsObject) return null;

            var item = new LineupCardData();

            JsonData buf; // 引数用一時変数
            
            // カード図番号
            if (jsonData.TryGetValue("card_number", out buf))
                item.CardNumber = (int) buf;

            // 所持スキルリスト
            if (jsonData.TryGetValue("skills", out buf))
                item.Skills = Create(buf, (List<Skill>)null);
            else
                item.Skills = null;

            // 最大限に強化された状態かどうか
            if (jsonData.TryGetValue("is_maximal_status", out buf))
                item.IsMaximalStatus = (bool) buf;

            // スキルレベル
            if (jsonData.TryGetValue("skill_level", out buf))
                item.SkillLevel = (int) buf;
            
            // BoxLotTotalNum.
            if (jsonData.TryGetValue("box_lot_total_num", out buf))
                item.BoxLotTotalNum = (int?)buf;
            else
                item.BoxLotTotalNum = null;

            // LineupType.NoDisp serves only as the typed argument that picks the LineupType
            // overload of Create. When lineup_type is absent, LineupType keeps its constructed
            // value.
            if (jsonData.TryGetValue("lineup_type", out buf))
                item.LineupType = Create(buf, LineupType.NoDisp);
             
            // Skills and BoxLotTotalNum are reset to null when absent. CardNumber, IsMaximalStatus
            // and SkillLevel keep constructor values.
            return item;
        }

        /// <summary>
        /// LineupCardData の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static List<LineupCardData> Create(
            this JsonData jsonData, List<LineupCardData> dummy)
        {
            // Follows the shared rules: null for a non-array, an empty list for [], and null slots
            // for non-object elements.
            if ((null == jsonData) || !jsonData.IsArray) return null;

            var list = new List<LineupCardData>();

            for (var i = 0; jsonData.Count > i; ++i)
                list.Add(Create(jsonData[i], (LineupCardData)null));

            return list;
        }

        #endregion

        #region LineupMaster

        /// <summary>
        /// LineupMaster の ToJson拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON文字列</returns>
        public static string ToJson(
            this LineupMaster item)
        {
            // A null master becomes the literal null. Otherwise the text comes from its ToString.
            return (null != item) ? item.ToString() : "null";
        }

        /// <summary>
        /// LineupMaster の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(this LineupMaster item)
        {
            // ToString is called on the item directly, so a non-null master whose text is valid
            // JSON is required.
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// <paramref name="list"/> の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="list">リスト</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(
            this IEnumerable<LineupMaster> list)
        {
            // Each LineupMaster is converted by the single-item overload via the generic helper.
            return list.ToJsonData<LineupMaster>(x => x.ToJsonData());
        }

        /// <summary>
        /// LineupMaster の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static LineupMaster Create(
            this JsonData jsonData, LineupMaster dummy)
        {
            // A master node that is null or not an object yields null.
            if ((null == jsonData) || !jsonData.IsObject) return null;

            var item = new LineupMaster();

            JsonData buf; // 引数用一時変数

            // 商品マスターID
            if (jsonData.TryGetValue("lot_group_id", out buf))
                item.LotGroupId = (int)buf;

            // 商品マスター名
            if (jsonData.TryGetValue("name", out buf))
                item.Name = (string)buf;

            // ラインナップ
            if (jsonData.TryGetValue("lineup", out buf))
                item.Lineup = Create(buf, (List<LineupCardData>)null);

            // Lineup is built by the LineupCardData list overload above, so a non-array lineup
            // yields null and each non-object entry a null slot. When the key is absent, Lineup
            // keeps its constructed value.
            return item;
        }

        /// <summary>
        /// LineupMaster の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static List<LineupMaster> Create(
            this JsonData jsonData, List<LineupMaster> dummy)
        {
            // A non-array input returns null. Each element is mapped in order, with non-object
            // elements becoming null.
            if ((null == jsonData) || !jsonData.IsArray) return null;

            var list = new List<LineupMaster>();

            for (var i = 0; jsonData.Count > i; ++i)
                list.Add(Create(jsonData[i], (LineupMaster)null));

            return list;
        }

        #endregion

        #region LiteLotInfo

        /// <summary>
        /// LiteLotInfo の ToJson拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON文字列</returns>
        public static string ToJson(
            this LiteLotInfo item)
        {
            // A null LiteLotInfo serializes as the literal null. Otherwise its ToString provides
            // the text.
            return (null != item) ? item.ToString() : "null";
        }

        /// <summary>
        /// LiteLotInfo の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(this LiteLotInfo item)
        {
            // Parses the item's ToString output back into a tree. The item must not be null.
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// <paramref name="list"/> の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="list">リスト</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(
            this IEnumerable<LiteLotInfo> list)
        {
            // Supplies the single-item ToJsonData to the generic helper for the whole sequence.
            return list.ToJsonData<LiteLotInfo>(x => x.ToJsonData());
        }

        /// <summary>
        /// LiteLotInfo の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static LiteLotInfo Create(
            this JsonData jsonData, LiteLotInfo dummy)
        {
            // A lot-info node that is null or not an object yields null.
            if ((null == jsonData) || !jsonData.IsObject) return null;

            var item = new LiteLotInfo();

            JsonData buf; // 引数用一時変数

            // lot_group_id
            if (jsonData.TryGetValue("lot_group_id", out buf))
                item.LotGroupId = (int)buf;

            // image_url
            if (jsonData.TryGetValue("image_url", out buf))
                item.ImageUrl = (string)buf;
            
            // lot
            if (jsonData.TryGetValue("lot", out buf))
                item.Lot = Create(buf, (List<Lot>)null);

            // None of lot_group_id, image_url or lot has a null fallback, so any that are missing
            // keep constructor values. Lot comes from the Lot list overload.
            return item;
        }

        /// <summary>
        /// LiteLotInfo の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static List<LiteLotInfo> Create(
            this JsonData jsonData, List<LiteLotInfo> dummy)
        {
            // A non-array input gives null, [] gives an empty list, and non-object elements give
            // null entries.
            if ((null == jsonData) || !jsonData.IsArray) return null;

            var list = new List<LiteLotInfo>();

            for (var i = 0; jsonData.Count > i; ++i)
                list.Add(Create(jsonData[i], (LiteLotInfo)null));

            return list;
        }

        #endregion

        #region LoginBonus

        /// <summary>
        /// LoginBonus の ToJson拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON文字列</returns>
        public static string ToJson(
            this LoginBonus item)
        {
            // A null LoginBonus is written as the literal null. Otherwise the text is the bonus's
            // ToString output.
            return (null != item) ? item.ToString() : "null";
        }

        /// <summary>
        /// LoginBonus の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="item">項目</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(this LoginBonus item)
        {
            // There is no null check here. ToString is called directly, and its text must be valid
            // JSON for the parse to succeed.
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// <paramref name="list"/> の ToJsonData拡張メソッド
        /// </summary>
        /// <param name="list">リスト</param>
        /// <returns>JSON型付属性</returns>
        public static JsonData ToJsonData(
            this IEnumerable<LoginBonus> list)
        {
            // Each LoginBonus in the sequence is converted by the single-item overload through the
            // generic helper.
            return list.ToJsonData<LoginBonus>(x => x.ToJsonData());
        }

        /// <summary>
        /// LoginBonus の Create拡張メソッド
        /// </summary>
        /// <param name="jsonData">JSON型付属性</param>
        /// <param name="dummy">ダミー</param>
        /// <returns></returns>
        public static LoginBonus Create(
            this JsonData jsonData, LoginBonus dummy)
        {
            // A bonus node that is null or not an object yields null before any key is read.
            if ((null == jsonData) || !jsonData.IsObject) return null;

            var item = new LoginBonus();

            JsonData buf; // 引数用一時変数

            // タイトル
            if (jsonData.TryGetValue("title", out buf))
                item.Title = (string)buf;

            // バナー画像ID
            if (jsonData.TryGetValue("banner_image_id", out buf))
                item.BannerImageId = (string)buf;
            else
                item.BannerImageId = null;

            // 期間
            if (jsonData.TryGetValue("term", out buf))
                item.Term = (string)buf;
            else
                item.Term = null;

            // ログイン日数
            if (jsonData.TryGetValue("logged_in_days", out buf))
                item.LoggedInDays = (int)buf;

            // 報酬アイテムと受け取りリミットのリスト
            if (jsonData.TryGetValue("items", out buf))
                item.Items = Create(buf, (List<LoginBonusItem>)null);

            // ボーナスの種類
            if (jsonData.TryGetValue("bonus_type", out buf))
                item.BonusType = (int)buf;

            // BannerImageId is read as a string, and it and Term are reset to null when absent.
            // Title, LoggedInDays, Items and BonusType keep constructor values when missing, and
            // BonusType is stored as a raw int.
            return item;
        }
        #endregion
    }
}
