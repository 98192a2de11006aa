namespace Solleren.TSS.Models.Lot {
	/// <summary>
	/// Integer codes for a card's lineup role; values are matched as ints.
	/// </summary>
	public enum LineupType : int {
		 NormalCard = 1,   //노멀 카드
		 PickupCard = 2,   //픽업 카드
		 NewCard    = 3    //신규 카드
	}
}
