namespace Solleren.TSS.Models.Lot {
	/// <summary>
	/// Numeric codes are matched as ints, so never renumber existing kinds.
	/// </summary>
	public enum LotKind : int {
		LotLite					= 0,	// 로트 라이트
		SingleLot				= 1,	// 싱글 로트
		ReamLot					= 2,	// 연속 로트
		TicketLot				= 3,	// 티켓 로트
		SpecialLot				= 4,	// 스페셜 로트
		ChanceLot				= 5,	// 찬스 로트
		BoxLot					= 6,	// 박스 로트
		CollaboLot				= 7,	// 콜라보 로트
		ReamCollaboLot			= 8,	// 연속 콜라보 로트
		CollaboPointLot			= 9		// 콜라보 포인트 로트
	}
}
