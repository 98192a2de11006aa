/*
 * Holds a player's draw lineup as returned by the server: card counts, the category list, a single
 * chance-gauge entry, and one list per draw category. Every lookup skips null lists and null
 * entries instead of throwing. Searches scan the categories in a fixed order: Chance, LuckyBag,
 * Special, Box, Gold, Ticket, then Lite. HasChanceLot walks one category's groups and asks
 * IsChanceLot about each, which checks the group id against ChanceLotInfo.TargetLotGroupId, so the
 * chance-gauge entry marks groups in the other categories. IsTutorialLiteLotAllRemain also reads
 * global quest state from GameModel.Current. Parsing and ToString follow the same pattern as the
 * other RPC records.
 */
using LitJson.Solleren;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    public class LotInfo : IJsonLoadable<LotInfo>
    {
        public LotInfo() { }

        public LotInfo(int hasCardCount, int cardMaxCount, List<LotCategory> lotCategory, ChanceLotInfo chanceLotInfo, List<LuckyBagLotInfo> luckyBagLotInfo, List<SpecialLotInfo> specialLotInfo, List<BoxLotInfo> boxLotInfo, List<GoldLotInfo> goldLotInfo, List<TicketLotInfo> ticketLotInfo, List<LiteLotInfo> liteLotInfo)
        {
            HasCardCount = hasCardCount;
            CardMaxCount = cardMaxCount;
            LotCategory = lotCategory;
            ChanceLotInfo = chanceLotInfo;
            LuckyBagLotInfo = luckyBagLotInfo;
            SpecialLotInfo = specialLotInfo;
            BoxLotInfo = boxLotInfo;
            GoldLotInfo = goldLotInfo;
            TicketLotInfo = ticketLotInfo;
            LiteLotInfo = liteLotInfo;
        }

        /// <summary>
        /// カテゴリから該当するガチャ情報を返す
        /// </summary>
        public KeyValuePair<LotCategory, object>? GetLotCategoryLotinfo(int LotGroupId)
        {
            // The first match in the scan order wins. If a group id appears both in ChanceLotInfo
            // and in a LuckyBag entry, the Chance pair is returned.
            if (this.ChanceLotInfo != null)
            {
                if (this.ChanceLotInfo.LotGroupId == LotGroupId)
                {
                    // The value is typed as object, so callers must cast it according to the
                    // LotCategory key.
                    return new KeyValuePair<LotCategory, object>(RPC.LotCategory.Chance, this.ChanceLotInfo);
                }
            }

            if (this.LuckyBagLotInfo != null)
            {
                for (int i = 0; i < this.LuckyBagLotInfo.Count; i++)
                {
                    if (this.LuckyBagLotInfo[i] == null)
                        continue;

                    if (this.LuckyBagLotInfo[i].LotGroupId == LotGroupId)
                    {
                        return new KeyValuePair<LotCategory, object>(RPC.LotCategory.LuckyBag, this.LuckyBagLotInfo[i]);
                    }
                }
            }

            if (this.SpecialLotInfo != null)
            {
                for (int i = 0; i < this.SpecialLotInfo.Count; i++)
                {
                    if (this.SpecialLotInfo[i] == null)
                        continue;
                    
                    if (this.SpecialLotInfo[i].LotGroupId == LotGroupId)
                    {
                        return new KeyValuePair<LotCategory, object>(RPC.LotCategory.Special, this.SpecialLotInfo[i]);
                    }
                }
            }

            if (this.BoxLotInfo != null)
            {
                for (int i = 0; i < this.BoxLotInfo.Count; i++)
                {
                    if (this.BoxLotInfo[i] == null)
                        continue;
                    
                    if (this.BoxLotInfo[i].LotGroupId == LotGroupId)
                    {
                        return new KeyValuePair<LotCategory, object>(RPC.LotCategory.Box, this.BoxLotInfo[i]);
                    }
                }
            }

            if (this.GoldLotInfo != null)
            {
                for (int i = 0; i < this.GoldLotInfo.Count; i++)
                {
                    if (this.GoldLotInfo[i] == null)
                        continue;
                    
                    if (this.GoldLotInfo[i].LotGroupId == LotGroupId)
                    {
                        return new KeyValuePair<LotCategory, object>(RPC.LotCategory.Gold, this.GoldLotInfo[i]);
                    }
                }
            }

            if (this.TicketLotInfo != null)
            {
                for (int i = 0; i < this.TicketLotInfo.Count; i++)
                {
                    if (this.TicketLotInfo[i] == null)
                        continue;
                    
                    if (this.TicketLotInfo[i].LotGroupId == LotGroupId)
                    {
                        return new KeyValuePair<LotCategory, object>(RPC.LotCategory.Ticket, this.TicketLotInfo[i]);
                    }
                }
            }

            if (this.LiteLotInfo != null)
            {
                for (int i = 0; i < this.LiteLotInfo.Count; i++)
                {
                    if (this.LiteLotInfo[i] == null)
                        continue;
                    
                    if (this.LiteLotInfo[i].LotGroupId == LotGroupId)
                    {
                        return new KeyValuePair<LotCategory, object>(RPC.LotCategory.Lite, this.LiteLotInfo[i]);
                    }
                }
            }

            // No category holds the id, or every list is null; the nullable pair comes back as
            // null.
            return null;
        }

        /// <summary>
        /// カテゴリのガチャ数を返す
        /// </summary>
        public int GetLotInfoCount(LotCategory lotCategory)
        {
            // Chance is a single object, so it counts as 1 or 0. List categories return Count,
            // which includes null entries. Any other category value gives 0.
            switch (lotCategory)
            {
                case RPC.LotCategory.Chance:
                    if (this.ChanceLotInfo != null)
                    {
                        return 1;
                    }
                    return 0;
                case RPC.LotCategory.LuckyBag:
                    if (this.LuckyBagLotInfo != null)
                    {
                        return this.LuckyBagLotInfo.Count;
                    }
                    return 0;
                case RPC.LotCategory.Special:
                    if (this.SpecialLotInfo != null)
                    {
                        return this.SpecialLotInfo.Count;
                    }
                    return 0;
                case RPC.LotCategory.Box:
                    if (this.BoxLotInfo != null)
                    {
                        return this.BoxLotInfo.Count;
                    }
                    return 0;
                case RPC.LotCategory.Gold:
                    if (this.GoldLotInfo != null)
                    {
                        return this.GoldLotInfo.Count;
                    }
                    return 0;
                case RPC.LotCategory.Ticket:
                    if (this.TicketLotInfo != null)
                    {
                        return this.TicketLotInfo.Count;
                    }
                    return 0;
                case RPC.LotCategory.Lite:
                    if (this.LiteLotInfo != null)
                    {
                        return this.LiteLotInfo.Count;
                    }
                    return 0;
                default:
                    return 0;
            }
        }

        public bool HasChanceLot(LotCategory lotCategory)
        {
            // The Chance category itself always answers false. For the other categories the answer
            // is true when any non-null entry's group is a chance-gauge target. Example: targets
            // [5, 9] and Special group ids [3, 9] give true for Special.
            switch (lotCategory)
            {
                case RPC.LotCategory.Chance:
                    // The chance-gauge entry is not tested against its own target list.
                    return false;
                case RPC.LotCategory.LuckyBag:
                    if (this.LuckyBagLotInfo != null)
                    {
                        for (int i = 0; i < this.LuckyBagLotInfo.Count; i++)
                        {
                            if (this.LuckyBagLotInfo[i] == null)
                                continue;

                            if (this.IsChanceLot(this.LuckyBagLotInfo[i].LotGroupId))
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                case RPC.LotCategory.Special:
                    if (this.SpecialLotInfo != null)
                    {
                        for (int i = 0; i < this.SpecialLotInfo.Count; i++)
                        {
                            if (this.SpecialLotInfo[i] == null)
                                continue;
                            
                            if (this.IsChanceLot(this.SpecialLotInfo[i].LotGroupId))
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                case RPC.LotCategory.Box:
                    if (this.BoxLotInfo != null)
                    {
                        for (int i = 0; i < this.BoxLotInfo.Count; i++)
                        {
                            if (this.BoxLotInfo[i] == null)
                                continue;
                            
                            if (this.IsChanceLot(this.BoxLotInfo[i].LotGroupId))
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                case RPC.LotCategory.Gold:
                    if (this.GoldLotInfo != null)
                    {
                        for (int i = 0; i < this.GoldLotInfo.Count; i++)
                        {
                            if (this.GoldLotInfo[i] == null)
                                continue;

                            if (this.IsChanceLot(this.GoldLotInfo[i].LotGroupId))
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                case RPC.LotCategory.Ticket:
                    if (this.TicketLotInfo != null)
                    {
                        for (int i = 0; i < this.TicketLotInfo.Count; i++)
                        {
                            if (this.TicketLotInfo[i] == null)
                                continue;

                            if (this.IsChanceLot(this.TicketLotInfo[i].LotGroupId))
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                case RPC.LotCategory.Lite:
                    if (this.LiteLotInfo != null)
                    {
                        for (int i = 0; i < this.LiteLotInfo.Count; i++)
                        {
                            if (this.LiteLotInfo[i] == null)
                                continue;

                            if (this.IsChanceLot(this.LiteLotInfo[i].LotGroupId))
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns false when there is no chance-gauge entry, or when its target list is null or
        /// empty. Otherwise it is a linear search for an exact id match.
        /// </summary>
        public bool IsChanceLot(int lotGroupId)
        {
            if (this.ChanceLotInfo != null)
            {
                // チャンスゲージガチャ
                if (this.ChanceLotInfo.TargetLotGroupId != null && this.ChanceLotInfo.TargetLotGroupId.Count > 0)
                {
                    for (int i = 0; i < this.ChanceLotInfo.TargetLotGroupId.Count; i++)
                    {
                        if (this.ChanceLotInfo.TargetLotGroupId[i] == lotGroupId)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Any non-null ChanceGaugeIncrease counts as a change; its content is not examined.
        /// </summary>
        public bool IsChanceGaugeChanged()
        {
            if (this.ChanceLotInfo != null)
            {
                // チャンスゲージガチャ
                if (this.ChanceLotInfo.ChanceGaugeIncrease != null)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// ガチャが初回引いてない場合にtrue
        /// </summary>
        public bool IsLiteLotFirst(int LotGroupId)
        {
            // Only the first Lite entry is compared. A matching group at index 1 or later still
            // gives false.
            if (this.LiteLotInfo != null && this.LiteLotInfo.Count > 0 && this.LiteLotInfo[0] != null && this.LiteLotInfo[0].LotGroupId == LotGroupId)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// チュートリアル中で、全てのゴールド枠のLotがIsRemainの場合にtrue
        /// </summary>
        public bool IsTutorialLiteLotAllRemain()
        {
            // チュートリアル中でない場合はfalse
            if (!Solleren.TSS.Models.GameModel.Current.User.IsActiveKeyQuest(ViewModels.QuestID.GetNewCard))
            {
                return false;
            }

            // With no Lite entries the answer is false rather than true, even during the tutorial.
            if (this.LiteLotInfo == null || this.LiteLotInfo.Count <= 0)
            {
                return false;
            }

            // Any null entry, any entry with a null or empty Lot list, or any null lot makes the
            // whole result false.
            for (int i = 0; i < this.LiteLotInfo.Count; i++)
            {
                if (this.LiteLotInfo[i] == null)
                {
                    return false;
                }

                if (this.LiteLotInfo[i].Lot == null || this.LiteLotInfo[i].Lot.Count <= 0)
                {
                    return false;
                }

                for (int j = 0; j < this.LiteLotInfo[i].Lot.Count; j++)
                {
                    if (this.LiteLotInfo[i].Lot[j] == null)
                    {
                        return false;
                    }

                    // Only Gold-priced lots are tested, using Lot.IsRemain. A lot of another price
                    // type with nothing left does not change the result.
                    if (this.LiteLotInfo[i].Lot[j].LotPriceType == LotPriceType.Gold
                        && !this.LiteLotInfo[i].Lot[j].IsRemain)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public int HasCardCount { get; set; }
        public int CardMaxCount { get; set; }
        /// <summary>
        /// The categories the server lists for this lineup; it is separate from the per-category
        /// lists below.
        /// </summary>
        public List<LotCategory> LotCategory { get; set; }
        /// <summary>
        /// The only single-valued category. IsChanceLot and IsChanceGaugeChanged read it, and
        /// GetLotInfoCount counts it as 1 or 0.
        /// </summary>
        public ChanceLotInfo ChanceLotInfo { get; set; }
        public List<LuckyBagLotInfo> LuckyBagLotInfo { get; set; }
        public List<SpecialLotInfo> SpecialLotInfo { get; set; }
        public List<BoxLotInfo> BoxLotInfo { get; set; }
        public List<GoldLotInfo> GoldLotInfo { get; set; }
        public List<TicketLotInfo> TicketLotInfo { get; set; }
        public List<LiteLotInfo> LiteLotInfo { get; set; }

        public override string ToString()
        {
            // ChanceLotInfo and the per-category lists are written as the literal null when unset;
            // elements are passed to ToJson one by one and joined into arrays.
            String[] formattedValues =
            {
                "\"has_card_count\":" + JsonExtensions.ToJson(HasCardCount),
                "\"card_max_count\":" + JsonExtensions.ToJson(CardMaxCount),
                "\"lot_category\":[" + string.Join(",", LotCategory.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]",
                "\"chance_lot_info\":" + (ChanceLotInfo == null ? "null" : JsonExtensions.ToJson(ChanceLotInfo)),
                "\"lucky_bag_lot_info\":" + (LuckyBagLotInfo == null ? "null" : "[" + string.Join(",", LuckyBagLotInfo.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
                "\"special_lot_info\":" + (SpecialLotInfo == null ? "null" : "[" + string.Join(",", SpecialLotInfo.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
                "\"box_lot_info\":" + (BoxLotInfo == null ? "null" : "[" + string.Join(",", BoxLotInfo.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
                "\"gold_lot_info\":" + (GoldLotInfo == null ? "null" : "[" + string.Join(",", GoldLotInfo.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
                "\"ticket_lot_info\":" + (TicketLotInfo == null ? "null" : "[" + string.Join(",", TicketLotInfo.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
                "\"lite_lot_info\":" + (LiteLotInfo == null ? "null" : "[" + string.Join(",", LiteLotInfo.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]")
            };
            return "{" + string.Join(",", formattedValues) + "}";
        }

        /// <summary>
        /// Returns the parsed result without changing this instance.
        /// </summary>
        public LotInfo LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static LotInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static LotInfo Parse(JsonData jsonData)
        {
            return jsonData.Create<LotInfo>();
        }

        /// <summary>
        /// Expects a top-level JSON array.
        /// </summary>
        public static List<LotInfo> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<List<LotInfo>>();
        }

    }
}
