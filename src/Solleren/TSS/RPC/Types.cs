/*
 * Enums for RPC data: alliance roles and relations, chat, lotteries, queues, rarity, elements and
 * more. Where no value is written, members count up from 0. Several enums add aliases that reuse
 * an earlier member's value, and since implicit numbering continues from the alias, later members
 * keep their values. Enums that start at 1 leave 0, the default of an unset field, without a name.
 */
namespace Solleren.TSS.RPC
{
    using System.CodeDom.Compiler;

    public enum AlliancePost
    {
        None,
        Leader,
        SubLeader,
        Strategist,
        Diplomat
    }

    public enum AllianceRelation
    {
        /// <summary>
        /// Starts at 1, so default(AllianceRelation) is 0 and matches no member.
        /// </summary>
        Myself = 1,
        Alliance = 2,
        FriendlyAlliance = 3,
        Npc = 4,
        OtherAlliance = 5,
        AntagonisticAlliance = 6,
        Legion = 7
    }

    public enum ArousalRangeType
    {
        None,
        Designated,
        LessThan
    }

    public enum BaseCaptureState
    {
        None,
        NpcStaying,
        Destroying
    }

    public enum CanNotDrawReason
    {
        PriceShortage,
        FullCardExtend,
        FullCardMax,
        FullPresentBox
    }

    public enum ChanceGaugeIncrease
    {
        Small,
        Medium,
        Large,
        Super
    }

    public enum ChatDirectionType
    {
        UpNew,
        /// <summary>上方向（UpNew の別名）</summary>
        Upward = UpNew,
        DownOld
    }

    public enum ChatDispGroupType
    {
        WholeAllianceGroup,
        NoticeGroup,
        FriendlyAllianceGroup,
        AllianceGroup,
        /// <summary>同盟内のグループチャット（AllianceGroup の別名）</summary>
        GroupChat = AllianceGroup,
        LegionGroup,
        WorldGroup,
        WorldTopicGroup,
        PrivateChatGroup,
        LegionFortFallInfoGroup
    }

    public enum ChatLinkType
    {
        None,
        /// <summary>リンクなし（None の別名）</summary>
        Unknown = None,
        FriendlyAlliance,
        AntagonisticAlliance
    }

    public enum ChatRemarkType
    {
        NormalMessage,
        /// <summary>通常の発言（NormalMessage の別名）</summary>
        Normal = NormalMessage,
        SystemMessage,
        AllianceTopic,
        WorldTopic,
        GetCardMessage
    }

    public enum DispatchState
    {
        None,
        /// <summary>派遣状態なし（None の別名）</summary>
        Unknown = None,
        Myself,
        Alliance,
        EnemyAttack,
        FriendAttack,
        AntagonistAttack,
        Friend,
        Legion
    }

    public enum DungeonAreaLockState
    {
        Locked,
        Unlocked,
        Hunted
    }

    public enum LimitedItemType
    {
        Card = 1,
        Cp = 2,
        Ticket = 3,
        GoddessMedal = 4
    }

    public enum LineupType
    {
        NoDisp,
        Disp,
        Mark,
        Most,
        NewCard
    }

    public enum LoginBonusItemState
    {
        Received = 1,
        NewReceived = 2,
        NotReceived = 3
    }

    /// <summary>
    /// Declared out of time order: MoreThan24Hours comes last, so its value 5 is larger than
    /// MoreThan14Days at 4, and comparing these values by size does not follow elapsed time.
    /// </summary>
    public enum LoginStatusType
    {
        Within24Hours,
        Within3Days,
        Within7Days,
        Within14Days,
        MoreThan14Days,
        MoreThan24Hours
    }

    public enum LotCategory
    {
        Chance,
        LuckyBag,
        Special,
        Box,
        Gold,
        Ticket,
        Lite
    }

    public enum LotPriceType
    {
        FreeFirst,
        Free,
        Kp,
        /// <summary>ゴールド（Kp の別名）</summary>
        Gold = Kp,
        Cp,
        LowCostCp,
        Ticket
    }

    public enum QueueType
    {
        Facility,
        Territory,
        Troop,
        Battle,
        Dungeon
    }

    public enum Rarity
    {
        /// <summary>
        /// Unknown is -1 and Common is 1, so 0 is unnamed; the rest rise by one, up to Legend at 7.
        /// </summary>
        Unknown = -1,
        Common = 1,
        Uncommon,
        Rare,
        SuperRare,
        UltraRare,
        GeruRare,
        Legend
    }

    /// <summary>
    /// 属性. Fire is 1 and each next member adds one, so Dark is 6 (the order of MapTileElement);
    /// Index() maps them onto the six element icons. None (0) is a card without element;
    /// NpcPower marks an NPC's power on a map tile; Unknown is the "no filter" entry of element
    /// filters and never comes from the server.
    /// </summary>
    public enum Element
    {
        None = 0,
        ELEMENT_NONE = None,
        Fire = 1,
        Water,
        Wind,
        Earth,
        Light,
        Dark,
        /// <summary>
        /// Takes 7, right after Dark; ELEMENT_NONE above is only a second name for 0.
        /// </summary>
        NpcPower,
        Unknown = -1
    }

    public enum TicketLotType
    {
        Gold,
        /// <summary>チケット（Gold の別名）</summary>
        Ticket = Gold,
        ContinueGold,
        Knight,
        Hero,
        Champion,
        Goddess,
        DragonCrest
    }

    public enum TrophyRank
    {
        /// <summary>
        /// Platinum is 1 and Bronze is 4, so a larger value here means a lower rank.
        /// </summary>
        None,
        Platinum,
        Gold,
        Silver,
        Bronze
    }
}
