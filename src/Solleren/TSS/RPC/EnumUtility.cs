/*
 * Hands out, for each of several enum types, that enum's members one by one in a fixed sequence,
 * through a read-only static property. Each getter is a C# iterator block, so nothing is built or
 * cached up front. Every access starts a fresh enumeration that runs the yield statements from top
 * to bottom, and a caller that stops early, for example with First, never reaches the later ones.
 * The sequences are written out by hand rather than read from the enum types, so a member left out
 * of a list is never produced.
 */
using System.Collections.Generic;
/*	ダミーサーバレスポンス用 */
namespace Solleren.TSS.RPC
{
    // Enumの値のみをそのままの順序で列挙する列挙子を実装したStaticクラスです
    public static class EnumUtility
    {
        /// <summary>
        /// Yields seven values, Common through Legend. Enumerating it twice gives the same seven
        /// values twice, because each access restarts the iterator at the first yield.
        /// </summary>
        public static IEnumerable<Rarity> RarityValues
        {
            get
            {
                // The order of these yields is what callers see as positions 0, 1, 2 and so on;
                // for instance ElementAt(2) on this sequence returns Rare.
                yield return Rarity.Common;
                yield return Rarity.Uncommon;
                yield return Rarity.Rare;
                yield return Rarity.SuperRare;
                yield return Rarity.UltraRare;
                yield return Rarity.GeruRare;
                yield return Rarity.Legend;
            }
        }
        /// <summary>
        /// Element.None comes first, so a caller that wants only the other attributes has to skip
        /// or filter it; there are seven entries in all.
        /// </summary>
        public static IEnumerable<Element> ElementValues
        {
            get
            {
                yield return Element.None;
                yield return Element.Fire;
                yield return Element.Water;
                yield return Element.Wind;
                yield return Element.Earth;
                yield return Element.Light;
                yield return Element.Dark;
            }
        }
        /// <summary>
        /// Three states, starting with None.
        /// </summary>
        public static IEnumerable<BaseCaptureState> BaseCaptureStateValues
        {
            get
            {
                yield return BaseCaptureState.None;
                yield return BaseCaptureState.NpcStaying;
                yield return BaseCaptureState.Destroying;
            }
        }
        /// <summary>
        /// Five posts with None first, followed by Leader and then SubLeader.
        /// </summary>
        public static IEnumerable<AlliancePost> AlliancePostValues
        {
            get
            {
                yield return AlliancePost.None;
                yield return AlliancePost.Leader;
                yield return AlliancePost.SubLeader;
                yield return AlliancePost.Strategist;
                yield return AlliancePost.Diplomat;
            }
        }
        /// <summary>
        /// Eight states in the listed order, with None first and Legion last.
        /// </summary>
        public static IEnumerable<DispatchState> DispatchStateValues
        {
            get
            {
                yield return DispatchState.None;
                yield return DispatchState.Myself;
                yield return DispatchState.Alliance;
                yield return DispatchState.EnemyAttack;
                yield return DispatchState.FriendAttack;
                yield return DispatchState.AntagonistAttack;
                yield return DispatchState.Friend;
                yield return DispatchState.Legion;
            }
        }
        /// <summary>
        /// Unlike several sequences here, this one has no None entry and starts at Myself, so its
        /// first element is already a relation.
        /// </summary>
        public static IEnumerable<AllianceRelation> AllianceRelationValues
        {
            get
            {
                yield return AllianceRelation.Myself;
                yield return AllianceRelation.Alliance;
                yield return AllianceRelation.FriendlyAlliance;
                yield return AllianceRelation.Npc;
                yield return AllianceRelation.OtherAlliance;
                yield return AllianceRelation.AntagonisticAlliance;
                yield return AllianceRelation.Legion;
            }
        }
        /// <summary>
        /// Nine groups, opening with WholeAllianceGroup and closing with LegionFortFallInfoGroup.
        /// </summary>
        public static IEnumerable<ChatDispGroupType> ChatDispGroupTypeValues
        {
            get
            {
                yield return ChatDispGroupType.WholeAllianceGroup;
                yield return ChatDispGroupType.NoticeGroup;
                yield return ChatDispGroupType.FriendlyAllianceGroup;
                yield return ChatDispGroupType.AllianceGroup;
                yield return ChatDispGroupType.LegionGroup;
                yield return ChatDispGroupType.WorldGroup;
                yield return ChatDispGroupType.WorldTopicGroup;
                yield return ChatDispGroupType.PrivateChatGroup;
                yield return ChatDispGroupType.LegionFortFallInfoGroup;
            }
        }
        /// <summary>
        /// Five remark kinds, NormalMessage first.
        /// </summary>
        public static IEnumerable<ChatRemarkType> ChatRemarkTypeValues
        {
            get
            {
                yield return ChatRemarkType.NormalMessage;
                yield return ChatRemarkType.SystemMessage;
                yield return ChatRemarkType.AllianceTopic;
                yield return ChatRemarkType.WorldTopic;
                yield return ChatRemarkType.GetCardMessage;
            }
        }
        /// <summary>
        /// The shortest list here: enumeration yields UpNew, then DownOld, and ends, so Count()
        /// returns 2.
        /// </summary>
        public static IEnumerable<ChatDirectionType> ChatDirectionTypeValues
        {
            get
            {
                yield return ChatDirectionType.UpNew;
                yield return ChatDirectionType.DownOld;
            }
        }
        public static IEnumerable<ChatLinkType> ChatLinkTypeValues
        {
            get
            {
                yield return ChatLinkType.None;
                yield return ChatLinkType.FriendlyAlliance;
                yield return ChatLinkType.AntagonisticAlliance;
            }
        }
        /// <summary>
        /// Position follows this listing, not the length of the time span. MoreThan24Hours is
        /// yielded sixth, after MoreThan14Days, so code that reads position as a growing span would
        /// place it wrongly.
        /// </summary>
        public static IEnumerable<LoginStatusType> LoginStatusTypeValues
        {
            get
            {
                yield return LoginStatusType.Within24Hours;
                yield return LoginStatusType.Within3Days;
                yield return LoginStatusType.Within7Days;
                yield return LoginStatusType.Within14Days;
                yield return LoginStatusType.MoreThan14Days;
                yield return LoginStatusType.MoreThan24Hours;
            }
        }
        /// <summary>
        /// None comes first, then ranks from Platinum down to Bronze, five values in total.
        /// </summary>
        public static IEnumerable<TrophyRank> TrophyRankValues
        {
            get
            {
                yield return TrophyRank.None;
                yield return TrophyRank.Platinum;
                yield return TrophyRank.Gold;
                yield return TrophyRank.Silver;
                yield return TrophyRank.Bronze;
            }
        }
        /// <summary>
        /// Four item kinds, with no None entry.
        /// </summary>
        public static IEnumerable<LimitedItemType> LimitedItemTypeValues
        {
            get
            {
                yield return LimitedItemType.Card;
                yield return LimitedItemType.Cp;
                yield return LimitedItemType.Ticket;
                yield return LimitedItemType.GoddessMedal;
            }
        }
        /// <summary>
        /// Three values, with None first.
        /// </summary>
        public static IEnumerable<ArousalRangeType> ArousalRangeTypeValues
        {
            get
            {
                yield return ArousalRangeType.None;
                yield return ArousalRangeType.Designated;
                yield return ArousalRangeType.LessThan;
            }
        }
        /// <summary>
        /// Three states; the sequence begins at Locked rather than at a None value.
        /// </summary>
        public static IEnumerable<DungeonAreaLockState> DungeonAreaLockStateValues
        {
            get
            {
                yield return DungeonAreaLockState.Locked;
                yield return DungeonAreaLockState.Unlocked;
                yield return DungeonAreaLockState.Hunted;
            }
        }
        /// <summary>
        /// Yields Received, NewReceived and NotReceived in that order.
        /// </summary>
        public static IEnumerable<LoginBonusItemState> LoginBonusItemStateValues
        {
            get
            {
                yield return LoginBonusItemState.Received;
                yield return LoginBonusItemState.NewReceived;
                yield return LoginBonusItemState.NotReceived;
            }
        }
        /// <summary>
        /// Seven categories, Chance first and Lite last.
        /// </summary>
        public static IEnumerable<LotCategory> LotCategoryValues
        {
            get
            {
                yield return LotCategory.Chance;
                yield return LotCategory.LuckyBag;
                yield return LotCategory.Special;
                yield return LotCategory.Box;
                yield return LotCategory.Gold;
                yield return LotCategory.Ticket;
                yield return LotCategory.Lite;
            }
        }
        /// <summary>
        /// Seven ticket kinds, starting with Gold and ContinueGold.
        /// </summary>
        public static IEnumerable<TicketLotType> TicketLotTypeValues
        {
            get
            {
                yield return TicketLotType.Gold;
                yield return TicketLotType.ContinueGold;
                yield return TicketLotType.Knight;
                yield return TicketLotType.Hero;
                yield return TicketLotType.Champion;
                yield return TicketLotType.Goddess;
                yield return TicketLotType.DragonCrest;
            }
        }
        /// <summary>
        /// Six price kinds; FreeFirst is yielded before Free.
        /// </summary>
        public static IEnumerable<LotPriceType> LotPriceTypeValues
        {
            get
            {
                yield return LotPriceType.FreeFirst;
                yield return LotPriceType.Free;
                yield return LotPriceType.Kp;
                yield return LotPriceType.Cp;
                yield return LotPriceType.LowCostCp;
                yield return LotPriceType.Ticket;
            }
        }
        /// <summary>
        /// Four reasons with no None entry, so every element names a concrete cause.
        /// </summary>
        public static IEnumerable<CanNotDrawReason> CanNotDrawReasonValues
        {
            get
            {
                yield return CanNotDrawReason.PriceShortage;
                yield return CanNotDrawReason.FullCardExtend;
                yield return CanNotDrawReason.FullCardMax;
                yield return CanNotDrawReason.FullPresentBox;
            }
        }
        /// <summary>
        /// Four steps, ordered Small, Medium, Large, Super.
        /// </summary>
        public static IEnumerable<ChanceGaugeIncrease> ChanceGaugeIncreaseValues
        {
            get
            {
                yield return ChanceGaugeIncrease.Small;
                yield return ChanceGaugeIncrease.Medium;
                yield return ChanceGaugeIncrease.Large;
                yield return ChanceGaugeIncrease.Super;
            }
        }
        /// <summary>
        /// Five lineup values, NoDisp first and NewCard last. As with every property here, a member
        /// missing from this list is never yielded.
        /// </summary>
        public static IEnumerable<LineupType> LineupTypeValues
        {
            get
            {
                yield return LineupType.NoDisp;
                yield return LineupType.Disp;
                yield return LineupType.Mark;
                yield return LineupType.Most;
                yield return LineupType.NewCard;
            }
        }
    }
}
