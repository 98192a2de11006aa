/*
 * Sort keys for card lists, each with a fixed value, so the numbers stay put if members are
 * reordered.
 */
namespace Solleren.TSS.ViewModels
{
    public enum CardOrderType
    {
        Rarity = 0,
        Acquisition = 1,
        UnionCount = 2,
        Cost = 3,
        Element = 4,
        TroopCount = 5,
        CombatPower = 6,
        Attack = 7,
        Move = 8,
        Destroy = 9,
        Morale = 10,
        Recommend = 11,
        CardNumber = 12,
        SkillId = 13,
        CombatPowerOfOriginal = 14,
        AttackOfOriginal = 15,
        /// <summary>
        /// 0x10 is 16; with the other hex values, the keys run from 0 to 22 without gaps.
        /// </summary>
        MoveOfOriginal = 0x10,
        DestroyOfOriginal = 0x11,
        AbilityRank = 0x12,
        ElementResistance = 0x13,
        Speed = 20,
        AssistAbility = 0x15,
        Protect = 0x16
    }
}
