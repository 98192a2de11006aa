/*
 * Holds a user's ticket counts per lot and picks the count for a draw, reading the kind first and
 * the type code only for ticket lots.
 */
using Solleren.TSS.Models.Const;

namespace Solleren.TSS.Models.Lot
{
	public class UserTickets
	{
		public UserTickets(){}

		public UserTickets(int gold, int reamGold, int goddess, int champion, int hero, int knight)
		{
			Gold = gold;
			ReamGold = reamGold;
			Goddess = goddess;
			Champion = champion;
			Hero = hero;
			Knight = knight;
		}

		//１回
		public int Gold { get; set; } 
		//１０回
		public int ReamGold { get; set; } 
		public int Goddess { get; set; }
		public int Champion { get; set; }
		public int Hero { get; set; }
		public int Knight { get; set; }

		/// <summary>
		/// このオブジェクトのディープコピーを返す.
		/// </summary>
		/// <returns>Clone.</returns>
		public UserTickets Clone()
		{
			// All six fields are ints, so the copy shares no state with this object.
			return new UserTickets(Gold, ReamGold, Goddess, Champion, Hero, Knight);
		}
		
		/// <summary>
		/// Only TicketLot uses lotType, so (700, TicketLot) returns Champion and (700, SingleLot)
		/// returns Gold; an unlisted type or kind returns 0.
		/// </summary>
		public int GetTicketNum(int lotType,LotKind lotKind)
		{
			switch(lotKind){
			case LotKind.SingleLot:
				return Gold;
			case LotKind.ReamLot:
				return ReamGold;
			case LotKind.TicketLot:
				switch(lotType){
					case 500:
						return Knight;
					case 600:
						return Hero;
					case 700:
						return Champion;
					case 800:
						return Goddess;
				}
				break;
			}
			return 0;
		}
	}
}
