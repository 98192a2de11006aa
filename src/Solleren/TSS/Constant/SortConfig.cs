/*
 * Defines sort settings as CardOrderType numbers. OrderSetting pairs a type number with a display
 * name and a direction, while ElemType and SortOrderOptions map screen-specific sort names to
 * CardOrderType values. SortConfig holds an ordered array of settings under a ProfKey, and
 * assigning OrderList passes the array through CardOrder.FillSettingName before storing it.
 */
using Solleren.TSS.ViewModels;

namespace Solleren.TSS.Constant
{
    /// <summary>
    /// 実際の並び替え設定状態を保存するもの
    /// </summary>
    public class OrderSetting
    {
        /// <summary>
        /// Same number as ElemType.SKILL and SortOrderOptions.SKILL_ID.
        /// </summary>
        public const int SKILL_ID = (int)CardOrderType.SkillId;

        /// <summary>
        /// タワー編成の並び替えの種類。CardOrderType の番号を使う（並べるキーの無い名前は, デッキの並び替えのうち残る種類を順に使い, 各表示名は一度ずつ）
        /// </summary>
        public static class ElemType
        {
            public const int NAME = (int)CardOrderType.TroopCount;
            public const int WEAPON_TYPE = (int)CardOrderType.AssistAbility;
            /// <summary>
            /// LEVEL and CARD_LEVEL share the UnionCount number, so a switch on these constants
            /// cannot tell them apart or use both as case labels.
            /// </summary>
            public const int LEVEL = (int)CardOrderType.UnionCount;
            public const int ID = (int)CardOrderType.CombatPower;
            public const int RANK = (int)CardOrderType.Rarity;
            public const int THEME = (int)CardOrderType.CombatPowerOfOriginal;
            public const int SKILL = (int)CardOrderType.SkillId;
            public const int ACQUISITION_DATE = (int)CardOrderType.Acquisition;
            public const int PICKUP_DAY = (int)CardOrderType.Attack;
            public const int RECOMMENDED_LEVEL = (int)CardOrderType.Recommend;
            public const int CARD_LEVEL = (int)CardOrderType.UnionCount;
            public const int ELEMENTAL = (int)CardOrderType.Element;
            public const int CHARACTERISTICS = (int)CardOrderType.AbilityRank;
            public const int GOD = (int)CardOrderType.Protect;
            public const int DISTRIBUTION = (int)CardOrderType.Cost;
        }

        public int Type { get; set; }

        public string Name { get; set; }

        public bool Descending { get; set; }
    }

    /// <summary>
    /// TSS側のソートの設定
    /// </summary>
    public class SortConfig
    {
        /// <summary>
        /// 合成画面の並び替えの種類。値は CardOrderType の番号（並べるキーの無い名前は, デッキの並び替えのうち残る種類を順に使い, 各表示名は一度ずつ）
        /// </summary>
        public enum SortOrderOptions
        {
            /// <summary>
            /// Members take CardOrderType values, and RARITY and CARD_TYPE both equal Rarity, so
            /// ToString or Enum.GetName gives one shared name for either.
            /// </summary>
            ID = CardOrderType.Acquisition,
            LEVEL = CardOrderType.UnionCount,
            HEIGHT = CardOrderType.CombatPower,
            ATTACK = CardOrderType.Attack,
            RARITY = CardOrderType.Rarity,
            ELEMENT = CardOrderType.Element,
            PHYSICAL = CardOrderType.TroopCount,
            INTELLIGENCE = CardOrderType.ElementResistance,
            AGILITY = CardOrderType.Speed,
            SKILL_ID = CardOrderType.SkillId,
            CARD_TYPE = CardOrderType.Rarity,
            CARD_GENRE = CardOrderType.CombatPowerOfOriginal,
            KINDNESS_EXP = CardOrderType.Morale,
            LAST_MODIFIED = CardOrderType.Move,
            LAST_PASSIVE_MODIFIED = CardOrderType.AbilityRank,
            COST = CardOrderType.Cost,
            ARMOR_WEAPON = CardOrderType.AssistAbility,
            SKILL_LIMIT_BREAK_RATIO = CardOrderType.Destroy,
        }

        OrderSetting[] orderList;

        public string ProfKey { get; set; }

        public OrderSetting[] OrderList
        {
            get
            {
                return this.orderList;
            }
            set
            {
                // FillSettingName runs before the field is set, so the getter returns whatever
                // that call left in the array; a null value is also handed to it first.
                CardOrder.FillSettingName(value);
                this.orderList = value;
            }
        }
    }
}
