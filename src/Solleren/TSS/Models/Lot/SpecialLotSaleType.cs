namespace Solleren.TSS.Models.Lot {

	/// <summary>
	/// 스페셜 로트 판매 컨셉 정의
	/// </summary>
	public enum SpecialLotSaleType : int {
		/// <summary>
		/// Values 3 and 4 combine the single limits, so each code stands for one fixed mix of
		/// limits.
		/// </summary>
		WorldNumberRestrictions								= 0,	// 월드 수 한정 판매
		LimitOneDaySale										= 1,	// 1일 한정 판매
		PrivateNumberRestrictions							= 2,	// 개인 수 한정 판매
		WorldNumberRestrictionAndLimitOneDaySale			= 3,	// 월드 수 한정 판매와 1일 한정 판매 
		WorldNumberRestrictionAndPrivateNumberRestrictions	= 4		// 월드 수 한정 판매와 개인 수 한정 판매
	}
}
