/// <summary>
/// 定数の入れ物
/// </summary>
public static class ConstantValues
{
	/// <summary>
	/// 贈り物（報酬）の種類（int にして RewardItem.RewardType と比べる）。カードはサーバーの番号,
	/// サーバーに無い種類は 100 より上の番号
	/// </summary>
	public enum PresentType
	{
		/// <summary>
		/// Gold and PaidGold take the server's Money and CP numbers, so they match those reward
		/// types when compared as int.
		/// </summary>
		Card = Solleren.TSS.RPC.RewardItem.RewardTypes.Card,
		Medal = Solleren.TSS.RPC.RewardItem.RewardTypes.Medal,
		Gold = Solleren.TSS.RPC.RewardItem.RewardTypes.Money,
		PaidGold = Solleren.TSS.RPC.RewardItem.RewardTypes.CP,
		/// <summary>
		/// The numbers from 101 on must not collide with any RewardItem.RewardTypes value, or a
		/// reward would be read as the wrong kind.
		/// </summary>
		Honor = 101,
		Friendship = 102,
		ConsumeRes = 103,
		SoldierCredit = 104,
		WeaponTicket = 105,
		SkillTicket = 106,
		ClassChangeTicket = 107,
		SuperEvolutionTicket = 108,
		CandidateTicket = 109,
		AbilityCountUpTicket = 110,
	}
}
