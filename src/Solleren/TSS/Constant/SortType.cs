/*
 * Defines several sets of int constants and one enum that alias CardOrderType values. Code that
 * stores a sort choice in OrderSetting.Type can use its own names, while CardOrder sorts and names
 * the choice by the underlying CardOrderType. Names in different sets can share a value:
 * SortType.Rarity, OrderType.Rarity and Sort.SortType.RARITY all equal CardOrderType.Rarity.
 */
using Solleren.TSS.ViewModels;

namespace Solleren.TSS.Constant
{
	/// <summary>
	/// 並び替えの種類（OrderSetting.Type に入れる値）。CardOrder が並べられる CardOrderType の番号を使う
	/// </summary>
	public static class SortType
	{
		/// <summary>
		/// Each constant is a CardOrderType number cast to int, so renumbering CardOrderType also
		/// changes these stored values.
		/// </summary>
		public const int Rarity = (int)CardOrderType.Rarity;
		public const int CostNo = (int)CardOrderType.Cost;
		public const int CombatPower = (int)CardOrderType.CombatPower;
		public const int GetDate = (int)CardOrderType.Acquisition;
		public const int Attack = (int)CardOrderType.Attack;
		public const int Defence = (int)CardOrderType.ElementResistance;
		public const int HitPoint = (int)CardOrderType.TroopCount;
		public const int Step = (int)CardOrderType.Move;
		public const int Critical = (int)CardOrderType.Destroy;
		public const int Lucky = (int)CardOrderType.Morale;
		public const int AtkPowerDispParameter = (int)CardOrderType.CombatPowerOfOriginal;
		public const int PassiveSkill = (int)CardOrderType.SkillId;
	}

	/// <summary>
	/// カードの並び替えの種類（int にして OrderSetting.Type に入れる）。CardOrderType の番号を使う
	/// </summary>
	public enum CardSortType
	{
		/// <summary>
		/// Members take CardOrderType values, so casting a member to int gives the same number that
		/// CardOrder reads from OrderSetting.Type.
		/// </summary>
		type = CardOrderType.Rarity,
		model_number = CardOrderType.CardNumber,
		flavor = CardOrderType.Recommend,
		level = CardOrderType.UnionCount,
		equip = CardOrderType.AssistAbility,
		attribute = CardOrderType.Element,
		job = CardOrderType.SkillId,
		cp = CardOrderType.CombatPower,
		hp = CardOrderType.TroopCount,
		pow = CardOrderType.Attack,
		battle_style = CardOrderType.Move,
		specific_monster_attribute = CardOrderType.ElementResistance,
	}

	/// <summary>
	/// 並び替えの種類（OrderSetting.Type に入れる値）。CardOrderType の番号を使う
	/// </summary>
	public static class OrderType
	{
		/// <summary>
		/// The CardOrderType chosen for each name decides the sort key: Category sorts by element,
		/// Id by card number, and CreatedAt by card ID through CardOrder's default case.
		/// </summary>
		public const int Category = (int)CardOrderType.Element;
		public const int SkillCategory = (int)CardOrderType.SkillId;
		public const int Level = (int)CardOrderType.UnionCount;
		public const int Rarity = (int)CardOrderType.Rarity;
		public const int Id = (int)CardOrderType.CardNumber;
		public const int CreatedAt = (int)CardOrderType.Acquisition;
		public const int Defained = (int)CardOrderType.Recommend;
	}
}

namespace Sort
{
	/// <summary>
	/// ダンジョン編成の並び替えの種類（OrderSetting.Type に入れる値）。CardOrderType の番号を使う
	/// </summary>
	public static class SortType
	{
		/// <summary>
		/// This class has the same simple name as Solleren.TSS.Constant.SortType, so code that
		/// imports both namespaces must qualify it.
		/// </summary>
		public const int DECK = (int)CardOrderType.Recommend;
		public const int CARD_ATTRIBUTE = (int)CardOrderType.Element;
		public const int LEVEL = (int)CardOrderType.UnionCount;
		public const int RARITY = (int)CardOrderType.Rarity;
		public const int COMBAT = (int)CardOrderType.CombatPower;
		public const int ATTACK_FIGHTTING = (int)CardOrderType.CombatPowerOfOriginal;
		public const int DEFENCE_FIGHTING = (int)CardOrderType.Morale;
		public const int CARD_KIND = (int)CardOrderType.CardNumber;
		public const int HP = (int)CardOrderType.TroopCount;
		public const int ATTACK = (int)CardOrderType.Attack;
		public const int DEFENCE = (int)CardOrderType.ElementResistance;
		public const int QUICKNESS = (int)CardOrderType.Speed;
		public const int TECHNIC = (int)CardOrderType.Destroy;
		public const int DEVELOPMENT_DEGREE = (int)CardOrderType.AbilityRank;
		public const int ACQUISITION = (int)CardOrderType.Acquisition;
	}
}
