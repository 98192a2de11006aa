/*
 * Ticket lot tiers, coded in steps of 100 from 500 to 800.
 */
namespace Solleren.TSS.Models.Lot {
	public enum TicketLotType : int {
		KnightLot		= 500,
		HeroLot			= 600,
		ChampionLot		= 700,
		GoddessLot		= 800
	}
}
