/*
 * Exposes UI strings for the lottery screens as read-only properties of Terms. Each property is a
 * lookup in the shared _terms table under a fixed key. The regions group the strings by kind of
 * lottery screen, with one entry for card details at the end. These properties hold no state of
 * their own, so each read returns whatever _terms holds at that moment.
 */
namespace Solleren.TSS.Models
{
	public partial class Terms
	{
		#region ボックスガチャ

		/// <summary>
		/// Each key is the property's own name written as a string literal. Renaming a property
		/// does not rename its key, so the two must change together or the lookup asks for a key
		/// the table may not have.
		/// </summary>
		public string BoxLotBoxEmptyNotification { get { return _terms["BoxLotBoxEmptyNotification"]; } }
		public string BoxLotBoxNotEmptyMessage { get { return _terms["BoxLotBoxNotEmptyMessage"]; } }
		public string BoxLotDescriptionPanel { get { return _terms["BoxLotDescriptionPanel"]; } }
		public string BoxLotDetailBalloonText { get { return _terms["BoxLotDetailBalloonText"]; } }
		public string BoxLotDetailBoxSelectionButton { get { return _terms["BoxLotDetailBoxSelectionButton"]; } }
		public string BoxLotDetailCurrentBoxLot { get { return _terms["BoxLotDetailCurrentBoxLot"]; } }
		public string BoxLotDetailFirstMessage { get { return _terms["BoxLotDetailFirstMessage"]; } }
		public string BoxLotDetailNormalMessage { get { return _terms["BoxLotDetailNormalMessage"]; } }
		public string BoxLotEffectMessageForTouch { get { return _terms["BoxLotEffectMessageForTouch"]; } }
		public string BoxLotEmptyDialog { get { return _terms["BoxLotEmptyDialog"]; } }
		public string BoxLotLineUpChangeBoxLot { get { return _terms["BoxLotLineUpChangeBoxLot"]; } }
		public string BoxLotLineUpTitle { get { return _terms["BoxLotLineUpTitle"]; } }
		public string BoxLotOtherLineUp { get { return _terms["BoxLotOtherLineUp"]; } }
		public string BoxLotUseLimitOverComment { get { return _terms["BoxLotUseLimitOverComment"]; } }
		public string GoToBoxLot { get { return _terms["GoToBoxLot"]; } }
		public string RemainingCardCount { get { return _terms["RemainingCardCount"]; } }
		public string Title_BoxLot { get { return _terms["Title_BoxLot"]; } }
		public string WarningSelectionBoxRarity { get { return _terms["WarningSelectionBoxRarity"]; } }

		#endregion

		#region コラボガチャ

		/// <summary>
		/// The same rule holds here: each literal must match an entry in the term table, whatever
		/// the property is called.
		/// </summary>
		public string CollaboLotDrawButtonLabel { get { return _terms["CollaboLotDrawButtonLabel"]; } }
		public string CollaboLotPointLabel { get { return _terms["CollaboLotPointLabel"]; } }
		public string CollaboPoint { get { return _terms["CollaboPoint"]; } }
		public string RunningOutPointMessage { get { return _terms["RunningOutPointMessage"]; } }
		public string SellAndDrawCardConfirm { get { return _terms["SellAndDrawCardConfirm"]; } }
		public string Title_CollaboLot { get { return _terms["Title_CollaboLot"]; } }

		#endregion

		#region ゴールドガチャ・チケットガチャ

		/// <summary>
		/// Getters look the string up on every access and cache nothing. A screen that reads one
		/// once and keeps the string will not see later changes to the table.
		/// </summary>
		public string LotGold { get { return _terms["LotGold"]; } }
		public string LotLineupTitle { get { return _terms["LotLineupTitle"]; } }
		public string Title_ChanceLot { get { return _terms["Title_ChanceLot"]; } }
		public string Counter { get { return _terms["Counter"]; } }
		public string GoldLotTicket { get { return _terms["GoldLotTicket"]; } }
		public string GoldLotTicketNameButtonText { get { return _terms["GoldLotTicketNameButtonText"]; } }
		public string ReamGoldLotTicket { get { return _terms["ReamGoldLotTicket"]; } }
		public string ReamGoldLotTicketNameButtonText { get { return _terms["ReamGoldLotTicketNameButtonText"]; } }
		public string TicketLotDrawCost { get { return _terms["TicketLotDrawCost"]; } }
		/// <summary>
		/// The four TicketLot_ keys differ only in their suffix. Each is its own table entry, and
		/// none is built from another.
		/// </summary>
		public string TicketLot_Champion { get { return _terms["TicketLot_Champion"]; } }
		public string TicketLot_Goddess { get { return _terms["TicketLot_Goddess"]; } }
		public string TicketLot_Hero { get { return _terms["TicketLot_Hero"]; } }
		public string TicketLot_Knight { get { return _terms["TicketLot_Knight"]; } }
		public string Title_TicketLot { get { return _terms["Title_TicketLot"]; } }

		#endregion

		#region スペシャルガチャ・ライトガチャ

		public string DrawSpecialLotButtonText { get { return _terms["DrawSpecialLotButtonText"]; } }
		/// <summary>
		/// The three SpecialLotPurchaseLimit keys are separate entries; this class does not choose
		/// between them.
		/// </summary>
		public string SpecialLotPurchaseLimitOneDaySale { get { return _terms["SpecialLotPurchaseLimitOneDaySale"]; } }
		public string SpecialLotPurchaseLimitPrivateNumberRestrictions { get { return _terms["SpecialLotPurchaseLimitPrivateNumberRestrictions"]; } }
		public string SpecialLotPurchaseLimitWorldNumberRestrictions { get { return _terms["SpecialLotPurchaseLimitWorldNumberRestrictions"]; } }
		public string LotLite { get { return _terms["LotLite"]; } }

		#endregion

		#region カード詳細

		/// <summary>
		/// Place has its own region but reads the table the same way as the rest.
		/// </summary>
		public string Place { get { return _terms["Place"]; } }

		#endregion
	}
}
