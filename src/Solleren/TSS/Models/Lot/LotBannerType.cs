/*
 * Banner categories for lots, where None (0) means no banner category.
 */
namespace Solleren.TSS.Models.Lot {
	public enum LotBannerType : int {
		None 		= 0,
		BoxLot 		= 1,
		SpecialLot 	= 2,
		CollaboLot	= 3
	}
}
