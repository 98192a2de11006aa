using Solleren.TSS.RPC;

/// <summary>
/// カードのレアリティの呼び名（CardCharacterMaster.Rarity と比べる）。SS は高レアリティ（金）の下限
/// </summary>
public static class CardRarity
{
	public const Rarity SS = CardCharacterMaster.RarityOptions.Gold;
}
