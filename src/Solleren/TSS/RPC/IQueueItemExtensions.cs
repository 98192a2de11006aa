/*
 * Adds time helpers to any queue item. Remaining time is computed by Utility from the item's
 * ReserveDate string, and the create and reserve date strings are parsed again on each call.
 */
using System;

namespace Solleren.TSS.RPC
{
	public static class IQueueItemExtensions
	{
		public static TimeSpan GetRemainingTime(this IQueueItem q, DateTime now)
		{
			return Utility.GetRemainingTime(q.ReserveDate, now);
		}

		public static string GetRemainingTimeString(this IQueueItem q, DateTime now)
		{
			return Utility.GetRemainingTimeString(q.ReserveDate, now);
		}

		public static DateTime GetCreateDate(this IQueueItem q)
		{
			// DateTime.Parse uses the current culture and throws if the stored string is null or
			// cannot be parsed, so these helpers need well-formed date text from the server.
			return DateTime.Parse(q.CreateDate);
		}

		public static DateTime GetReserveDate(this IQueueItem q)
		{
			return DateTime.Parse(q.ReserveDate);
		}

		public static bool HasFinished(this IQueueItem q)
		{
			// An item counts as finished only when the formatted remaining time, measured against
			// the game model's current time, equals exactly "00:00:00".
			var remainingTime = q.GetRemainingTimeString(Solleren.TSS.Models.GameModel.Current.Now);
			return remainingTime == "00:00:00";
		}
	}
}
