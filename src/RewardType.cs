/// <summary>
/// 報酬の種類（RewardItem.RewardType の値）。サーバーの種類の番号（RewardItem.RewardTypes）に合うものはその番号,
/// サーバーに無い種類は 100 より上の番号で, サーバーから来ることは無い。
/// </summary>
public static class RewardType
{
	/// <summary>
	/// Each server-side constant is cast from the RPC enum, so these values follow
	/// RewardItem.RewardTypes with no edit here, though under other names (Money is Gold, CP is
	/// Gem, Medal is CountryMedal).
	/// </summary>
	public const int Gold = (int)Solleren.TSS.RPC.RewardItem.RewardTypes.Money;
	public const int Gem = (int)Solleren.TSS.RPC.RewardItem.RewardTypes.CP;
	public const int Card = (int)Solleren.TSS.RPC.RewardItem.RewardTypes.Card;
	public const int Ticket = (int)Solleren.TSS.RPC.RewardItem.RewardTypes.TicketOfGold;
	public const int CountryMedal = (int)Solleren.TSS.RPC.RewardItem.RewardTypes.Medal;
	/// <summary>
	/// Client-only kinds count up from 101 to 109 without gaps.
	/// </summary>
	public const int Material = 101;
	public const int RepeatMedal = 102;
	public const int ArousalMaterial = 103;
	public const int ExtraMaterial = 104;
	public const int GuestCardGachaTicket = 105;
	public const int SelectableCardGachaTicket = 106;
	public const int Stone = 107;
	public const int CatacombTicket = 108;
	public const int LoginBadgeRareTypes = 109;
}
