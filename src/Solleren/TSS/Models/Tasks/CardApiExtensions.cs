/*
 * Lets card code call card operations with these parameter names and shapes. Each method forwards
 * its arguments unchanged and returns the Task it gets back, without starting or awaiting it.
 */
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models.Tasks
{
	/// <summary>
	/// The card calls of ApiExtensions in the form CardModel makes them: the card list without a
	/// deck type, and its argument names (calc, cardIds, attackCardIds, supportCardIds).
	/// </summary>
	public static class CardApiExtensions
	{
		public static Task<GetCardCharacterResponse> GetCardCharacterAsync(this APIInterface api, IEnumerable<int?> cardId)
		{
			// The two-argument call binds to a different overload from this one, so it does not
			// loop back here; null fills the second argument.
			return api.GetCardCharacterAsync(cardId, null);
		}
		public static Task<UnionLevelUpResponse> UnionLevelUpAsync(this APIInterface api, int baseCardId, IEnumerable<int> materialCardId, bool chargeFlg, bool calc)
		{
			// Naming ApiExtensions binds directly to that class's method, so the call cannot
			// resolve back to this same-named extension.
			return ApiExtensions.UnionLevelUpAsync(api, baseCardId, materialCardId, chargeFlg, calc);
		}
		public static Task<SellCardCharacterResponse> SellCardCharacterAsync(this APIInterface api, IEnumerable<int> cardIds)
		{
			return ApiExtensions.SellCardCharacterAsync(api, cardIds);
		}
		public static Task<ProtectCardCharacterResponse> ProtectCardCharacterAsync(this APIInterface api, IEnumerable<int> cardIds, bool protectFlg)
		{
			return ApiExtensions.ProtectCardCharacterAsync(api, cardIds, protectFlg);
		}
		public static Task<SetUnitCardCharacterResponse> SetUnitCardCharacterAsync(this APIInterface api, int villageId, int unitId, bool changesSupportCard, IEnumerable<int?> attackCardIds, IEnumerable<int?> supportCardIds)
		{
			return ApiExtensions.SetUnitCardCharacterAsync(api, villageId, unitId, changesSupportCard, attackCardIds, supportCardIds);
		}
	}
}
