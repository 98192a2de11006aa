using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// カードとそのマスタ
	/// </summary>
	public class CardMasterPair
	{
		/// <summary>
		/// カードとマスタを指定してインスタンスを生成する
		/// </summary>
		/// <param name="card">カード</param>
		/// <param name="master">マスタ</param>
		public CardMasterPair(CardCharacter card, CardCharacterMaster master)
		{
			// Both references are stored as given with no null check; callers must supply the
			// matching card and master themselves.
			Card = card;
			Master = master;
		}
		
		/// <summary>
		/// カード
		/// </summary>
		public CardCharacter Card { get; private set; }
		
		/// <summary>
		/// マスタ
		/// </summary>
		public CardCharacterMaster Master { get; private set; }
	}
}
