/*
 * Holds JSON payload records for bases, battle turns, lotteries, CP logs, card masters and duel
 * reports, each a set of settable properties with an empty constructor and one that assigns every
 * property. Each class writes itself as a JSON object in its ToString override by joining
 * hand-written snake_case key/value pairs rendered through JsonExtensions.ToJson. Each class reads
 * itself back through static Parse overloads that turn text into LitJson.Solleren.JsonData with
 * JsonMapper.ToObject and hand it to JsonExtensions.Create. LoadJson, required by IJsonLoadable,
 * only forwards to Parse, and ParseList takes the same route for many records at once. Records
 * nest: turns hold actions, actions hold effects, and duel reports hold battles. The System.Linq
 * import serves the query expressions that turn list properties into JSON arrays.
 */
using System.Linq;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// 基地補足情報
    /// </summary>
    public class BaseCaptureInfo : IJsonLoadable<BaseCaptureInfo>
    {
        /// <summary>
        /// Leaves each property at its type's default value. ToString still writes every key for
        /// such a record, so an unfilled record produces a full object of defaults rather than an
        /// empty one.
        /// </summary>
        public BaseCaptureInfo()
        {
        }
        /// <summary>
        /// Copies each argument into its property with no checks, so null strings, a null Pos or
        /// negative counts are stored exactly as passed.
        /// </summary>
        public BaseCaptureInfo(int baseCaptureId, BaseCaptureState state, string name, Position pos, int dispatchNum, int arrivalNum, string dateModified, bool isDispatched)
        {
            BaseCaptureId = baseCaptureId;
            State = state;
            Name = name;
            Pos = pos;
            DispatchNum = dispatchNum;
            ArrivalNum = arrivalNum;
            DateModified = dateModified;
            IsDispatched = isDispatched;
        }

        /// <summary>
        /// 基地補足ID
        /// </summary>
        public int BaseCaptureId { get; set; }
        /// <summary>
        /// 捕捉ステータス
        /// </summary>
        public BaseCaptureState State { get; set; }
        /// <summary>
        /// 地点名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 緯度/経度
        /// </summary>
        public Position Pos { get; set; }
        /// <summary>
        /// 派遣数
        /// </summary>
        public int DispatchNum { get; set; }
        /// <summary>
        /// 配置数
        /// </summary>
        public int ArrivalNum { get; set; }
        /// <summary>
        /// Held as plain text, so this class never parses or validates a date; ToString hands the
        /// string to JsonExtensions.ToJson unchanged.
        /// </summary>
        public string DateModified { get; set; }
        /// <summary>
        /// 派遣中
        /// </summary>
        public bool IsDispatched { get; set; }

        /// <summary>
        /// Builds a JSON object, not a readable label. The keys are spelled out by hand, so
        /// renaming a property leaves its key unchanged, and a new property reaches the output only
        /// if a line is added to the array below.
        /// </summary>
        public override string ToString()
        {
            // The comma after the last entry is allowed by C# array initializers and adds no
            // element, so the join below puts commas only between the eight pairs. State and Pos
            // go to ToJson as they are, so their shape in the output is decided there.
            string[] data = {
"\"base_capture_id\":" + JsonExtensions.ToJson(BaseCaptureId),
"\"state\":" + JsonExtensions.ToJson(State),
"\"name\":" + JsonExtensions.ToJson(Name),
"\"pos\":" + JsonExtensions.ToJson(Pos),
"\"dispatch_num\":" + JsonExtensions.ToJson(DispatchNum),
"\"arrival_num\":" + JsonExtensions.ToJson(ArrivalNum),
"\"date_modified\":" + JsonExtensions.ToJson(DateModified),
"\"is_dispatched\":" + JsonExtensions.ToJson(IsDispatched),
};
            // With entries a, b and c the result is {a,b,c}. Key order follows the array, so
            // reordering the lines above reorders the output.
            return "{" + string.Join(",", data) + "}";
        }

        /// <summary>
        /// Neither reads nor changes this instance; it returns whatever Parse builds from json, so
        /// the caller must use the return value rather than the object it called on.
        /// </summary>
        public BaseCaptureInfo LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        /// <summary>
        /// Converts the text into a JsonData tree first, then takes the same path as the JsonData
        /// overload, so both entry points build records identically.
        /// </summary>
        public static BaseCaptureInfo Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        public static BaseCaptureInfo Parse(LitJson.Solleren.JsonData jsonData)
        {
            // default(BaseCaptureInfo) is null for a class, so this argument carries no data; only
            // its static type differs from the calls in the other classes.
            return JsonExtensions.Create(jsonData, default(BaseCaptureInfo));
        }
        
        public static System.Collections.Generic.List<BaseCaptureInfo> ParseList(string json)
        {
            // Parses the whole text once and asks Create for a List<BaseCaptureInfo> directly,
            // without passing through the single-record Parse overloads.
            return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), default(System.Collections.Generic.List<BaseCaptureInfo>));
        }
    }

    /// <summary>
    /// アクション情報
    /// </summary>
    public class BattleActionInfo : IJsonLoadable<BattleActionInfo>
    {
        public BattleActionInfo()
        {
        }
        /// <summary>
        /// Stores the caller's list reference, not a copy, so later changes the caller makes to
        /// that list show up in this record and in its ToString output.
        /// </summary>
        public BattleActionInfo(int actionCardId, string actionName, bool isAssist, System.Collections.Generic.List<BattleEffectInfo> targetInfo)
        {
            ActionCardId = actionCardId;
            ActionName = actionName;
            IsAssist = isAssist;
            TargetInfo = targetInfo;
        }

        public int ActionCardId { get; set; }
        public string ActionName { get; set; }
        public bool IsAssist { get; set; }
        /// <summary>
        /// May be null; ToString then writes a JSON null for it instead of an array.
        /// </summary>
        public System.Collections.Generic.List<BattleEffectInfo> TargetInfo { get; set; }

        /// <summary>
        /// Scalar fields go straight through JsonExtensions.ToJson, while TargetInfo is expanded
        /// here one element at a time into a JSON array.
        /// </summary>
        public override string ToString()
        {
            // For a TargetInfo of two effects e1 and e2 the entry is
            // "target_info":[ToJson(e1),ToJson(e2)]. An empty list gives [] and a null list gives
            // null, so an empty list and a missing list stay distinct in the output.
            string[] data = {
"\"action_card_id\":" + JsonExtensions.ToJson(ActionCardId),
"\"action_name\":" + JsonExtensions.ToJson(ActionName),
"\"is_assist\":" + JsonExtensions.ToJson(IsAssist),
"\"target_info\":" + (TargetInfo == null ? "null" : ("["+string.Join(",",(from i in TargetInfo select JsonExtensions.ToJson(i)).ToArray())+"]")),
};
            return "{" + string.Join(",", data) + "}";
        }

        public BattleActionInfo LoadJson(LitJson.Solleren.JsonData json)
        {
            // Forwards to the static Parse; this instance's ActionName, TargetInfo and other
            // values take no part in the result.
            return Parse(json);
        }

        public static BattleActionInfo Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        public static BattleActionInfo Parse(LitJson.Solleren.JsonData jsonData)
        {
            // The typed null passed as the second argument is the only thing that varies between
            // these Parse bodies across the classes.
            return JsonExtensions.Create(jsonData, default(BattleActionInfo));
        }
        
        public static System.Collections.Generic.List<BattleActionInfo> ParseList(string json)
        {
            // Produces a list of actions from a single text; each element's TargetInfo comes from
            // whatever Create builds for it.
            return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), default(System.Collections.Generic.List<BattleActionInfo>));
        }
    }

    /// <summary>
    /// エフェクト情報
    /// </summary>
    public class BattleEffectInfo : IJsonLoadable<BattleEffectInfo>
    {
        public BattleEffectInfo()
        {
        }
        /// <summary>
        /// hitStatus and isKill are nullable, so an effect can be built with either one unset,
        /// which ToString then writes as a JSON null.
        /// </summary>
        public BattleEffectInfo(int acceptCardId, string effect, int effectType, int? hitStatus, bool? isKill)
        {
            AcceptCardId = acceptCardId;
            Effect = effect;
            EffectType = effectType;
            HitStatus = hitStatus;
            IsKill = isKill;
        }

        public int AcceptCardId { get; set; }
        public string Effect { get; set; }
        public int EffectType { get; set; }
        public int? HitStatus { get; set; }
        public bool? IsKill { get; set; }

        public override string ToString()
        {
            // The HasValue tests write the literal null themselves and call ToJson only when a
            // value exists. With HitStatus = 2 and IsKill unset, the pairs are "hit_status":
            // followed by ToJson's rendering of 2, and "is_kill":null. Effect has no such guard,
            // so a null Effect is left to ToJson.
            string[] data = {
"\"accept_card_id\":" + JsonExtensions.ToJson(AcceptCardId),
"\"effect\":" + JsonExtensions.ToJson(Effect),
"\"effect_type\":" + JsonExtensions.ToJson(EffectType),
"\"hit_status\":" + (!HitStatus.HasValue ? "null" : JsonExtensions.ToJson(HitStatus)),
"\"is_kill\":" + (!IsKill.HasValue ? "null" : JsonExtensions.ToJson(IsKill)),
};
            return "{" + string.Join(",", data) + "}";
        }

        public BattleEffectInfo LoadJson(LitJson.Solleren.JsonData json)
        {
            // Returns a fresh result from Parse rather than filling in this instance's five
            // properties.
            return Parse(json);
        }

        public static BattleEffectInfo Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        public static BattleEffectInfo Parse(LitJson.Solleren.JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, default(BattleEffectInfo));
        }
        
        public static System.Collections.Generic.List<BattleEffectInfo> ParseList(string json)
        {
            return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), default(System.Collections.Generic.List<BattleEffectInfo>));
        }
    }

    /// <summary>
    /// 戦闘報告書カード
    /// </summary>
    public class BattleReportCardInfo : IJsonLoadable<BattleReportCardInfo>
    {
        public BattleReportCardInfo()
        {
        }
        /// <summary>
        /// Three arguments are nullable (isMaxCombatPower, morale, troopCount), and each keeps its
        /// null through to ToString.
        /// </summary>
        public BattleReportCardInfo(int cardId, int cardNumber, string battleStartHp, string battleStartMaxHp, string combatPower, bool? isMaxCombatPower, int? morale, int? troopCount, bool isSupportCard)
        {
            CardId = cardId;
            CardNumber = cardNumber;
            BattleStartHp = battleStartHp;
            BattleStartMaxHp = battleStartMaxHp;
            CombatPower = combatPower;
            IsMaxCombatPower = isMaxCombatPower;
            Morale = morale;
            TroopCount = troopCount;
            IsSupportCard = isSupportCard;
        }

        /// <summary>
        /// 出陣カードID
        /// </summary>
        public int CardId { get; set; }
        public int CardNumber { get; set; }
        /// <summary>
        /// 戦闘開始時HP
        /// </summary>
        public string BattleStartHp { get; set; }
        /// <summary>
        /// 戦闘開始時MAXHP
        /// </summary>
        public string BattleStartMaxHp { get; set; }
        /// <summary>
        /// 戦闘力
        /// </summary>
        public string CombatPower { get; set; }
        /// <summary>
        /// 最大戦闘力か
        /// </summary>
        public bool? IsMaxCombatPower { get; set; }
        /// <summary>
        /// 士気
        /// </summary>
        public int? Morale { get; set; }
        /// <summary>
        /// 兵数
        /// </summary>
        public int? TroopCount { get; set; }
        /// <summary>
        /// サポートキャラ
        /// </summary>
        public bool IsSupportCard { get; set; }

        /// <summary>
        /// Among the string fields only CombatPower is guarded here: a null CombatPower becomes the
        /// literal null, while BattleStartHp and BattleStartMaxHp are always handed to ToJson.
        /// </summary>
        public override string ToString()
        {
            // Nine pairs are joined. A card with Morale = 80 and no troop count yields "morale":
            // followed by ToJson's rendering of 80, and "troop_count":null. IsMaxCombatPower falls
            // back to null the same way.
            string[] data = {
"\"card_id\":" + JsonExtensions.ToJson(CardId),
"\"card_number\":" + JsonExtensions.ToJson(CardNumber),
"\"battle_start_hp\":" + JsonExtensions.ToJson(BattleStartHp),
"\"battle_start_max_hp\":" + JsonExtensions.ToJson(BattleStartMaxHp),
"\"combat_power\":" + (CombatPower == null ? "null" : JsonExtensions.ToJson(CombatPower)),
"\"is_max_combat_power\":" + (!IsMaxCombatPower.HasValue ? "null" : JsonExtensions.ToJson(IsMaxCombatPower)),
"\"morale\":" + (!Morale.HasValue ? "null" : JsonExtensions.ToJson(Morale)),
"\"troop_count\":" + (!TroopCount.HasValue ? "null" : JsonExtensions.ToJson(TroopCount)),
"\"is_support_card\":" + JsonExtensions.ToJson(IsSupportCard),
};
            return "{" + string.Join(",", data) + "}";
        }

        public BattleReportCardInfo LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static BattleReportCardInfo Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        public static BattleReportCardInfo Parse(LitJson.Solleren.JsonData jsonData)
        {
            // Builds one report card from an already parsed JsonData node, the form used when the
            // card sits inside a larger document.
            return JsonExtensions.Create(jsonData, default(BattleReportCardInfo));
        }
        
        public static System.Collections.Generic.List<BattleReportCardInfo> ParseList(string json)
        {
            return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), default(System.Collections.Generic.List<BattleReportCardInfo>));
        }
    }

    /// <summary>
    /// ターン進行
    /// </summary>
    public class BattleTurnInfo : IJsonLoadable<BattleTurnInfo>
    {
        public BattleTurnInfo()
        {
        }
        /// <summary>
        /// Keeps the given list reference, so the turn and its creator share one list of actions.
        /// </summary>
        public BattleTurnInfo(System.Collections.Generic.List<BattleActionInfo> actionInfo)
        {
            ActionInfo = actionInfo;
        }

        public System.Collections.Generic.List<BattleActionInfo> ActionInfo { get; set; }

        public override string ToString()
        {
            // A null ActionInfo is written as null. Otherwise each BattleActionInfo is rendered by
            // ToJson and the results are wrapped in brackets, so three actions give [a1,a2,a3]
            // with two commas.
            string[] data = {
"\"action_info\":" + (ActionInfo == null ? "null" : ("["+string.Join(",",(from i in ActionInfo select JsonExtensions.ToJson(i)).ToArray())+"]")),
};
            return "{" + string.Join(",", data) + "}";
        }

        public BattleTurnInfo LoadJson(LitJson.Solleren.JsonData json)
        {
            // Like the other LoadJson bodies, hands the JsonData straight to Parse and returns its
            // result.
            return Parse(json);
        }

        public static BattleTurnInfo Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        public static BattleTurnInfo Parse(LitJson.Solleren.JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, default(BattleTurnInfo));
        }
        
        public static System.Collections.Generic.List<BattleTurnInfo> ParseList(string json)
        {
            // Reads a list of turns in one call, each holding its own action list.
            return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), default(System.Collections.Generic.List<BattleTurnInfo>));
        }
    }

    /// <summary>
    /// くじに当たったカード
    /// </summary>
    public class BoxLotCard : IJsonLoadable<BoxLotCard>
    {
        public BoxLotCard()
        {
        }
        /// <summary>
        /// Both values are plain ints with no range check, so a negative RemainNum is stored as
        /// given.
        /// </summary>
        public BoxLotCard(int cardNumber, int remainNum)
        {
            CardNumber = cardNumber;
            RemainNum = remainNum;
        }

        /// <summary>
        /// カード図鑑番号
        /// </summary>
        public int CardNumber { get; set; }
        /// <summary>
        /// くじの残り本数
        /// </summary>
        public int RemainNum { get; set; }

        public override string ToString()
        {
            // Two entries give exactly one comma: {"card_number":…,"remain_num":…}, with each
            // value rendered by ToJson.
            string[] data = {
"\"card_number\":" + JsonExtensions.ToJson(CardNumber),
"\"remain_num\":" + JsonExtensions.ToJson(RemainNum),
};
            return "{" + string.Join(",", data) + "}";
        }

        public BoxLotCard LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static BoxLotCard Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        public static BoxLotCard Parse(LitJson.Solleren.JsonData jsonData)
        {
            // The typed null second argument fixes the target type as BoxLotCard.
            return JsonExtensions.Create(jsonData, default(BoxLotCard));
        }
        
        public static System.Collections.Generic.List<BoxLotCard> ParseList(string json)
        {
            return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), default(System.Collections.Generic.List<BoxLotCard>));
        }
    }

    /// <summary>
    /// CPログ
    /// </summary>
    public class CPLog : IJsonLoadable<CPLog>
    {
        public CPLog()
        {
        }
        /// <summary>
        /// Paid and free CP are separate arguments and separate properties; no total is computed or
        /// stored.
        /// </summary>
        public CPLog(int cpLogId, string name, string world, int cpPaid, int cpFree, string time)
        {
            CpLogId = cpLogId;
            Name = name;
            World = world;
            CpPaid = cpPaid;
            CpFree = cpFree;
            Time = time;
        }

        /// <summary>
        /// CPログ ID
        /// </summary>
        public int CpLogId { get; set; }
        /// <summary>
        /// ユーザ名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 使用したワールド
        /// </summary>
        public string World { get; set; }
        /// <summary>
        /// 使用した有償CP
        /// </summary>
        public int CpPaid { get; set; }
        /// <summary>
        /// 使用した無償CP
        /// </summary>
        public int CpFree { get; set; }
        /// <summary>
        /// 実施日時
        /// </summary>
        public string Time { get; set; }

        public override string ToString()
        {
            // CpPaid and CpFree are written as two keys; with CpPaid 100 and CpFree 20 both
            // numbers appear separately, and any sum is left to the caller. Time stays a string
            // and is passed to ToJson unchanged.
            string[] data = {
"\"cp_log_id\":" + JsonExtensions.ToJson(CpLogId),
"\"name\":" + JsonExtensions.ToJson(Name),
"\"world\":" + JsonExtensions.ToJson(World),
"\"cp_paid\":" + JsonExtensions.ToJson(CpPaid),
"\"cp_free\":" + JsonExtensions.ToJson(CpFree),
"\"time\":" + JsonExtensions.ToJson(Time),
};
            return "{" + string.Join(",", data) + "}";
        }

        public CPLog LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static CPLog Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        public static CPLog Parse(LitJson.Solleren.JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, default(CPLog));
        }
        
        public static System.Collections.Generic.List<CPLog> ParseList(string json)
        {
            // Builds the whole list of log entries from one JSON text.
            return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), default(System.Collections.Generic.List<CPLog>));
        }
    }

    /// <summary>
    /// CP課金額上限情報
    /// </summary>
    public class CPPurchaseLimit : IJsonLoadable<CPPurchaseLimit>
    {
        public CPPurchaseLimit()
        {
        }
        /// <summary>
        /// Age is an int while amount is a string; neither is checked or converted.
        /// </summary>
        public CPPurchaseLimit(int age, string amount)
        {
            Age = age;
            Amount = amount;
        }

        public int Age { get; set; }
        /// <summary>
        /// Held as text, not a number, so a numeric comparison needs parsing first.
        /// </summary>
        public string Amount { get; set; }

        public override string ToString()
        {
            string[] data = {
"\"age\":" + JsonExtensions.ToJson(Age),
"\"amount\":" + JsonExtensions.ToJson(Amount),
};
            // Produces an object with exactly two keys, age and amount, in that order.
            return "{" + string.Join(",", data) + "}";
        }

        public CPPurchaseLimit LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static CPPurchaseLimit Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        public static CPPurchaseLimit Parse(LitJson.Solleren.JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, default(CPPurchaseLimit));
        }
        
        public static System.Collections.Generic.List<CPPurchaseLimit> ParseList(string json)
        {
            return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), default(System.Collections.Generic.List<CPPurchaseLimit>));
        }
    }

    /// <summary>
    /// Carries a single update-date string and serializes to a one-key object.
    /// </summary>
    public class CampaignInfo : IJsonLoadable<CampaignInfo>
    {
        public CampaignInfo()
        {
        }
        public CampaignInfo(string updateDate)
        {
            UpdateDate = updateDate;
        }

        /// <summary>
        /// キャンペーン更新日
        /// </summary>
        public string UpdateDate { get; set; }

        public override string ToString()
        {
            string[] data = {
"\"update_date\":" + JsonExtensions.ToJson(UpdateDate),
};
            // With one entry the join adds no comma, giving {"update_date":…} with ToJson's
            // rendering of the date text.
            return "{" + string.Join(",", data) + "}";
        }

        public CampaignInfo LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static CampaignInfo Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        public static CampaignInfo Parse(LitJson.Solleren.JsonData jsonData)
        {
            // default(CampaignInfo) is null, so Create receives no prototype values, only the
            // target type.
            return JsonExtensions.Create(jsonData, default(CampaignInfo));
        }
        
        public static System.Collections.Generic.List<CampaignInfo> ParseList(string json)
        {
            return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), default(System.Collections.Generic.List<CampaignInfo>));
        }
    }

    /// <summary>
    /// カードスキルマスタ
    /// </summary>
    public partial class CardAbilityMaster : IJsonLoadable<CardAbilityMaster>
    {
        public CardAbilityMaster()
        {
        }
        /// <summary>
        /// statusKey and statusValue are nullable and independent; either may be set without the
        /// other.
        /// </summary>
        public CardAbilityMaster(int abilityId, string abilityName, int abilityRank, string abilityComment, int? statusKey, double? statusValue)
        {
            AbilityId = abilityId;
            AbilityName = abilityName;
            AbilityRank = abilityRank;
            AbilityComment = abilityComment;
            StatusKey = statusKey;
            StatusValue = statusValue;
        }

        public int AbilityId { get; set; }
        public string AbilityName { get; set; }
        public int AbilityRank { get; set; }
        public string AbilityComment { get; set; }
        public int? StatusKey { get; set; }
        public double? StatusValue { get; set; }

        public override string ToString()
        {
            // StatusKey and StatusValue each become the literal null when unset. With StatusValue
            // = 0.5 and StatusKey unset, the output holds "status_key":null and "status_value":
            // followed by ToJson's rendering of 0.5.
            string[] data = {
"\"ability_id\":" + JsonExtensions.ToJson(AbilityId),
"\"ability_name\":" + JsonExtensions.ToJson(AbilityName),
"\"ability_rank\":" + JsonExtensions.ToJson(AbilityRank),
"\"ability_comment\":" + JsonExtensions.ToJson(AbilityComment),
"\"status_key\":" + (!StatusKey.HasValue ? "null" : JsonExtensions.ToJson(StatusKey)),
"\"status_value\":" + (!StatusValue.HasValue ? "null" : JsonExtensions.ToJson(StatusValue)),
};
            return "{" + string.Join(",", data) + "}";
        }

        public CardAbilityMaster LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static CardAbilityMaster Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        public static CardAbilityMaster Parse(LitJson.Solleren.JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, default(CardAbilityMaster));
        }
        
        public static System.Collections.Generic.List<CardAbilityMaster> ParseList(string json)
        {
            // Turns a JSON text into a list of ability masters in one call.
            return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), default(System.Collections.Generic.List<CardAbilityMaster>));
        }
    }

    /// <summary>
    /// カードアシストスキルフィルタータイプマスタ
    /// </summary>
    public class CardAssistAbilityFilterTypeMaster : IJsonLoadable<CardAssistAbilityFilterTypeMaster>
    {
        public CardAssistAbilityFilterTypeMaster()
        {
        }
        /// <summary>
        /// Two plain values with no checks; the id is not tied to the name in any way here.
        /// </summary>
        public CardAssistAbilityFilterTypeMaster(int assistAbilityFilterTypeId, string assistAbilityFilterTypeName)
        {
            AssistAbilityFilterTypeId = assistAbilityFilterTypeId;
            AssistAbilityFilterTypeName = assistAbilityFilterTypeName;
        }

        /// <summary>
        /// アシストスキルフィルタータイプID
        /// </summary>
        public int AssistAbilityFilterTypeId { get; set; }
        public string AssistAbilityFilterTypeName { get; set; }

        public override string ToString()
        {
            // Both keys are always written, the name included even when it is null, in which case
            // its rendering is left to ToJson.
            string[] data = {
"\"assist_ability_filter_type_id\":" + JsonExtensions.ToJson(AssistAbilityFilterTypeId),
"\"assist_ability_filter_type_name\":" + JsonExtensions.ToJson(AssistAbilityFilterTypeName),
};
            return "{" + string.Join(",", data) + "}";
        }

        public CardAssistAbilityFilterTypeMaster LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static CardAssistAbilityFilterTypeMaster Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        public static CardAssistAbilityFilterTypeMaster Parse(LitJson.Solleren.JsonData jsonData)
        {
            // Delegates the whole build to Create, as the other Parse(JsonData) bodies do.
            return JsonExtensions.Create(jsonData, default(CardAssistAbilityFilterTypeMaster));
        }
        
        public static System.Collections.Generic.List<CardAssistAbilityFilterTypeMaster> ParseList(string json)
        {
            return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), default(System.Collections.Generic.List<CardAssistAbilityFilterTypeMaster>));
        }
    }

    /// <summary>
    /// カードの種類ごとコラボボーナス
    /// </summary>
    public class CardRarityCollaboPointBonus : IJsonLoadable<CardRarityCollaboPointBonus>
    {
        public CardRarityCollaboPointBonus()
        {
        }
        /// <summary>
        /// Keeps the given Rarity and an integer bonus with no range check.
        /// </summary>
        public CardRarityCollaboPointBonus(Rarity rarity, int bonusPercent)
        {
            Rarity = rarity;
            BonusPercent = bonusPercent;
        }

        public Rarity Rarity { get; set; }
        /// <summary>
        /// An int, so fractional bonus values cannot be held here.
        /// </summary>
        public int BonusPercent { get; set; }

        public override string ToString()
        {
            // Rarity is passed to ToJson as it is, so how a rarity appears in the output is
            // decided there.
            string[] data = {
"\"rarity\":" + JsonExtensions.ToJson(Rarity),
"\"bonus_percent\":" + JsonExtensions.ToJson(BonusPercent),
};
            return "{" + string.Join(",", data) + "}";
        }

        public CardRarityCollaboPointBonus LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static CardRarityCollaboPointBonus Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        public static CardRarityCollaboPointBonus Parse(LitJson.Solleren.JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, default(CardRarityCollaboPointBonus));
        }
        
        public static System.Collections.Generic.List<CardRarityCollaboPointBonus> ParseList(string json)
        {
            return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), default(System.Collections.Generic.List<CardRarityCollaboPointBonus>));
        }
    }

    /// <summary>
    /// カード種別マスター
    /// </summary>
    public class CardRarityMaster : IJsonLoadable<CardRarityMaster>
    {
        public CardRarityMaster()
        {
        }
        /// <summary>
        /// Both cost lists are kept by reference, not copied, so the caller and this master share
        /// them.
        /// </summary>
        public CardRarityMaster(Rarity rarity, double unionBonus, int price, System.Collections.Generic.List<int> requiredManaByCost, System.Collections.Generic.List<int> requiredTimeByCost)
        {
            Rarity = rarity;
            UnionBonus = unionBonus;
            Price = price;
            RequiredManaByCost = requiredManaByCost;
            RequiredTimeByCost = requiredTimeByCost;
        }

        public Rarity Rarity { get; set; }
        /// <summary>
        /// 同名ボーナス(0.1=10%)
        /// </summary>
        public double UnionBonus { get; set; }
        /// <summary>
        /// 売却時の金額
        /// </summary>
        public int Price { get; set; }
        /// <summary>
        /// コストに対するレア進化の必要マナ
        /// </summary>
        public System.Collections.Generic.List<int> RequiredManaByCost { get; set; }
        /// <summary>
        /// コストに対するレア進化の必要時間
        /// </summary>
        public System.Collections.Generic.List<int> RequiredTimeByCost { get; set; }

        public override string ToString()
        {
            // Both cost lists are expanded without a null check, so they must be set before
            // ToString is called; a null list makes the LINQ query throw, while an empty list
            // yields []. RequiredManaByCost of 10, 20 and 30 gives "required_mana_by_cost":[…]
            // with three ToJson values joined by two commas.
            string[] data = {
"\"rarity\":" + JsonExtensions.ToJson(Rarity),
"\"union_bonus\":" + JsonExtensions.ToJson(UnionBonus),
"\"price\":" + JsonExtensions.ToJson(Price),
"\"required_mana_by_cost\":["+string.Join(",",(from i in RequiredManaByCost select JsonExtensions.ToJson(i)).ToArray())+"]",
"\"required_time_by_cost\":["+string.Join(",",(from i in RequiredTimeByCost select JsonExtensions.ToJson(i)).ToArray())+"]",
};
            return "{" + string.Join(",", data) + "}";
        }

        public CardRarityMaster LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static CardRarityMaster Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        public static CardRarityMaster Parse(LitJson.Solleren.JsonData jsonData)
        {
            // Builds one rarity master from a JsonData node, including its two int lists.
            return JsonExtensions.Create(jsonData, default(CardRarityMaster));
        }
        
        public static System.Collections.Generic.List<CardRarityMaster> ParseList(string json)
        {
            return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), default(System.Collections.Generic.List<CardRarityMaster>));
        }
    }

    /// <summary>
    /// デュエルの戦闘情報
    /// </summary>
    public class ChainDuelBattle : IJsonLoadable<ChainDuelBattle>
    {
        public ChainDuelBattle()
        {
        }
        /// <summary>
        /// Own and Opponent are stored as the references passed and may be null; nothing is
        /// checked.
        /// </summary>
        public ChainDuelBattle(bool isVictory, ChainDuelReportDeck own, ChainDuelReportDeck opponent)
        {
            IsVictory = isVictory;
            Own = own;
            Opponent = opponent;
        }

        /// <summary>
        /// 勝利したか
        /// </summary>
        public bool IsVictory { get; set; }
        /// <summary>
        /// 自分デッキ情報
        /// </summary>
        public ChainDuelReportDeck Own { get; set; }
        /// <summary>
        /// 相手デッキ情報
        /// </summary>
        public ChainDuelReportDeck Opponent { get; set; }

        public override string ToString()
        {
            // IsVictory is written as stored and is not derived from either deck. Own and Opponent
            // are handed to ToJson whole, so their shape in the output is decided there.
            string[] data = {
"\"is_victory\":" + JsonExtensions.ToJson(IsVictory),
"\"own\":" + JsonExtensions.ToJson(Own),
"\"opponent\":" + JsonExtensions.ToJson(Opponent),
};
            return "{" + string.Join(",", data) + "}";
        }

        public ChainDuelBattle LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static ChainDuelBattle Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        public static ChainDuelBattle Parse(LitJson.Solleren.JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, default(ChainDuelBattle));
        }
        
        public static System.Collections.Generic.List<ChainDuelBattle> ParseList(string json)
        {
            return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), default(System.Collections.Generic.List<ChainDuelBattle>));
        }
    }

    /// <summary>
    /// デュエルの対戦相手
    /// </summary>
    public class ChainDuelOpponent : IJsonLoadable<ChainDuelOpponent>
    {
        public ChainDuelOpponent()
        {
        }
        /// <summary>
        /// decks is kept by reference; ToString later needs it non-null.
        /// </summary>
        public ChainDuelOpponent(string name, System.Collections.Generic.List<OpponentDuelDeck> decks)
        {
            Name = name;
            Decks = decks;
        }

        public string Name { get; set; }
        public System.Collections.Generic.List<OpponentDuelDeck> Decks { get; set; }

        public override string ToString()
        {
            // Decks is expanded with no null check, so it must be set before ToString runs, since
            // a null list makes the query throw. Two decks give "decks":[d1,d2].
            string[] data = {
"\"name\":" + JsonExtensions.ToJson(Name),
"\"decks\":["+string.Join(",",(from i in Decks select JsonExtensions.ToJson(i)).ToArray())+"]",
};
            return "{" + string.Join(",", data) + "}";
        }

        public ChainDuelOpponent LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static ChainDuelOpponent Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        public static ChainDuelOpponent Parse(LitJson.Solleren.JsonData jsonData)
        {
            // Builds an opponent and its deck list from a JsonData node through Create.
            return JsonExtensions.Create(jsonData, default(ChainDuelOpponent));
        }
        
        public static System.Collections.Generic.List<ChainDuelOpponent> ParseList(string json)
        {
            return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), default(System.Collections.Generic.List<ChainDuelOpponent>));
        }
    }

    /// <summary>
    /// デュエルのレポート
    /// </summary>
    public class ChainDuelReport : IJsonLoadable<ChainDuelReport>
    {
        public ChainDuelReport()
        {
        }
        /// <summary>
        /// Ten arguments map one-to-one to the ten properties; battles is kept by reference.
        /// </summary>
        public ChainDuelReport(int duelId, string date, bool isVictory, string title, ChainDuelUser own, ChainDuelUser opponent, string presentMessage,
int ratingFrom, int ratingTo, System.Collections.Generic.List<ChainDuelBattle> battles)
        {
            DuelId = duelId;
            Date = date;
            IsVictory = isVictory;
            Title = title;
            Own = own;
            Opponent = opponent;
            PresentMessage = presentMessage;
            RatingFrom = ratingFrom;
            RatingTo = ratingTo;
            Battles = battles;
        }

        public int DuelId { get; set; }
        public string Date { get; set; }
        /// <summary>
        /// Stored as given; this class never derives it from the IsVictory flags of the battles in
        /// Battles.
        /// </summary>
        public bool IsVictory { get; set; }
        public string Title { get; set; }
        public ChainDuelUser Own { get; set; }
        public ChainDuelUser Opponent { get; set; }
        public string PresentMessage { get; set; }
        /// <summary>
        /// RatingFrom and RatingTo are stored independently, and the class keeps no difference
        /// between them.
        /// </summary>
        public int RatingFrom { get; set; }
        public int RatingTo { get; set; }
        public System.Collections.Generic.List<ChainDuelBattle> Battles { get; set; }

        public override string ToString()
        {
            // PresentMessage is the only guarded field: a null message becomes the literal null.
            // Battles has no guard, so it must be non-null (an empty list gives []) or the query
            // throws; each battle is rendered by ToJson in list order.
            string[] data = {
"\"duel_id\":" + JsonExtensions.ToJson(DuelId),
"\"date\":" + JsonExtensions.ToJson(Date),
"\"is_victory\":" + JsonExtensions.ToJson(IsVictory),
"\"title\":" + JsonExtensions.ToJson(Title),
"\"own\":" + JsonExtensions.ToJson(Own),
"\"opponent\":" + JsonExtensions.ToJson(Opponent),
"\"present_message\":" + (PresentMessage == null ? "null" : JsonExtensions.ToJson(PresentMessage)),
"\"rating_from\":" + JsonExtensions.ToJson(RatingFrom),
"\"rating_to\":" + JsonExtensions.ToJson(RatingTo),
"\"battles\":["+string.Join(",",(from i in Battles select JsonExtensions.ToJson(i)).ToArray())+"]",
};
            // Ten pairs joined by nine commas, with keys in the order listed above.
            return "{" + string.Join(",", data) + "}";
        }

        public ChainDuelReport LoadJson(LitJson.Solleren.JsonData json)
        {
            // Ignores this instance and returns the report Parse builds, battles included.
            return Parse(json);
        }

        public static ChainDuelReport Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }
        
        public static ChainDuelReport Parse(LitJson.Solleren.JsonData jsonData)
        {
            // Creates the report, its two user entries and its battle list from one JsonData tree
            // through Create.
            return JsonExtensions.Create(jsonData, default(ChainDuelReport));
        }
        
        public static System.Collections.Generic.List<ChainDuelReport> ParseList(string json)
        {
            // Reads many reports from one text; each element goes through Create as a
            // ChainDuelReport.
            return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), default(System.Collections.Generic.List<ChainDuelReport>));
        }
    }
}
