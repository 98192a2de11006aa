/*
 * Box lot tiers with explicit integer codes 110, 120 and 130.
 */
namespace Solleren.TSS.Models.Lot {
	public enum BoxLotType : int {
		SilverBoxLot	= 110,
		GoldBoxLot		= 120,
		PlatinumBoxLot	= 130,
	}
}
