/*
 * Wraps callback-style operations on APIInterface as Task objects: map bookmarks, delay queues,
 * card unions, card assignments for units and villages, and territory and village changes. Each
 * method here is one of two kinds. A short overload forwards its arguments with a null progress. A
 * long overload builds a fresh cancellation source, a cancellation-check delegate and an optional
 * progress delegate. It then constructs a Task whose delegate calls the matching api method with
 * the caller's arguments, the task's success callback, ThrowOnError and those two delegates. The
 * same source is assigned to the task's Cancellation, which links cancelling the task to the check
 * the api receives.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models.Tasks
{
	public static partial class ApiExtensions
	{
		public static Task<SetBookmarkMapResponse> SetBookmarkMapAsync(this Solleren.TSS.RPC.APIInterface api, int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId)
		{
			// Passing null for progress makes the long overload set _report to null, so the api
			// call gets no progress delegate at all.
			return SetBookmarkMapAsync(api, mapX, mapY, bookmarkMapName, bookmarkMapId, null);
		}
		public static Task<SetBookmarkMapResponse> SetBookmarkMapAsync(this Solleren.TSS.RPC.APIInterface api, int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			// A new source per call keeps the cancellation of one returned task from affecting any
			// other. The check delegate below captures it and the task receives it, so both refer
			// to the same instance.
			var cts = new CancellationTokenSource();
			// Wrapping the token check in an Action lets the api method poll for cancellation
			// without holding the source. It reads cts.Token each time it runs, so a cancellation
			// requested after this method returns is still seen at the next poll.
			Action _checkCancellation = delegate {cts.Token.ThrowIfCancellationRequested(); };
			// The cast to Action<float> gives the conditional operator a delegate type to pair
			// with null, and the resulting delegate is bound to this progress instance. With no
			// progress, the api receives null rather than a no-op delegate.
			Action<float> _report = progress != null ? (Action<float>)progress.Report : null;
			// The api call sits inside the delegate handed to the Task, so this method only builds
			// the task and makes no api call itself. The closure captures the arguments and passes
			// them unchanged, and a null bookmarkMapId reaches api.SetBookmarkMap as null.
			return new Task<SetBookmarkMapResponse>(delegate (Action<SetBookmarkMapResponse> _success) { return api.SetBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, _success, ThrowOnError, _checkCancellation, _report); })
			{
				// Assigning cts here is what connects cancellation on the returned task to
				// _checkCancellation. Without it, nothing outside this method could cancel the
				// source.
				Cancellation = cts,
			};
		}
		/// <summary>
		/// For example, GetBookmarkMapAsync(api, null) forwards to the long overload with both
		/// bookmarkMapId and progress null, and the null id reaches api.GetBookmarkMap as is.
		/// </summary>
		public static Task<GetBookmarkMapResponse> GetBookmarkMapAsync(this Solleren.TSS.RPC.APIInterface api, int? bookmarkMapId)
		{
			return GetBookmarkMapAsync(api, bookmarkMapId, null);
		}
		public static Task<GetBookmarkMapResponse> GetBookmarkMapAsync(this Solleren.TSS.RPC.APIInterface api, int? bookmarkMapId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action _checkCancellation = delegate {cts.Token.ThrowIfCancellationRequested(); };
			Action<float> _report = progress != null ? (Action<float>)progress.Report : null;
			return new Task<GetBookmarkMapResponse>(delegate (Action<GetBookmarkMapResponse> _success) { return api.GetBookmarkMap(bookmarkMapId, _success, ThrowOnError, _checkCancellation, _report); })
			{
				Cancellation = cts,
			};
		}
		/// <summary>
		/// Unlike the get and set methods, bookmarkMapId is a non-nullable int here, so every call
		/// must supply an id.
		/// </summary>
		public static Task<DeleteBookmarkMapResponse> DeleteBookmarkMapAsync(this Solleren.TSS.RPC.APIInterface api, int bookmarkMapId)
		{
			return DeleteBookmarkMapAsync(api, bookmarkMapId, null);
		}
		public static Task<DeleteBookmarkMapResponse> DeleteBookmarkMapAsync(this Solleren.TSS.RPC.APIInterface api, int bookmarkMapId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action _checkCancellation = delegate {cts.Token.ThrowIfCancellationRequested(); };
			Action<float> _report = progress != null ? (Action<float>)progress.Report : null;
			return new Task<DeleteBookmarkMapResponse>(delegate (Action<DeleteBookmarkMapResponse> _success) { return api.DeleteBookmarkMap(bookmarkMapId, _success, ThrowOnError, _checkCancellation, _report); })
			{
				Cancellation = cts,
			};
		}
		/// <summary>
		/// Takes the same arguments in the same order as SetBookmarkMapAsync, but the task calls
		/// api.SetAllianceBookmarkMap and yields SetAllianceBookmarkMapResponse.
		/// </summary>
		public static Task<SetAllianceBookmarkMapResponse> SetAllianceBookmarkMapAsync(this Solleren.TSS.RPC.APIInterface api, int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId)
		{
			return SetAllianceBookmarkMapAsync(api, mapX, mapY, bookmarkMapName, bookmarkMapId, null);
		}
		public static Task<SetAllianceBookmarkMapResponse> SetAllianceBookmarkMapAsync(this Solleren.TSS.RPC.APIInterface api, int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action _checkCancellation = delegate {cts.Token.ThrowIfCancellationRequested(); };
			Action<float> _report = progress != null ? (Action<float>)progress.Report : null;
			return new Task<SetAllianceBookmarkMapResponse>(delegate (Action<SetAllianceBookmarkMapResponse> _success) { return api.SetAllianceBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, _success, ThrowOnError, _checkCancellation, _report); })
			{
				Cancellation = cts,
			};
		}
		/// <summary>
		/// Mirrors DeleteBookmarkMapAsync with a required int id, calling
		/// api.DeleteAllianceBookmarkMap instead.
		/// </summary>
		public static Task<DeleteAllianceBookmarkMapResponse> DeleteAllianceBookmarkMapAsync(this Solleren.TSS.RPC.APIInterface api, int bookmarkMapId)
		{
			return DeleteAllianceBookmarkMapAsync(api, bookmarkMapId, null);
		}
		public static Task<DeleteAllianceBookmarkMapResponse> DeleteAllianceBookmarkMapAsync(this Solleren.TSS.RPC.APIInterface api, int bookmarkMapId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action _checkCancellation = delegate {cts.Token.ThrowIfCancellationRequested(); };
			Action<float> _report = progress != null ? (Action<float>)progress.Report : null;
			return new Task<DeleteAllianceBookmarkMapResponse>(delegate (Action<DeleteAllianceBookmarkMapResponse> _success) { return api.DeleteAllianceBookmarkMap(bookmarkMapId, _success, ThrowOnError, _checkCancellation, _report); })
			{
				Cancellation = cts,
			};
		}
		/// <summary>
		/// Both queue id sequences hold nullable ints. The wrapper neither checks the sequences for
		/// null nor enumerates them, so an empty or null sequence goes straight to
		/// api.GetDelayQueue.
		/// </summary>
		public static Task<GetDelayQueueResponse> GetDelayQueueAsync(this Solleren.TSS.RPC.APIInterface api, IEnumerable<int?> cityQueueId, IEnumerable<int?> battleQueueId)
		{
			return GetDelayQueueAsync(api, cityQueueId, battleQueueId, null);
		}
		public static Task<GetDelayQueueResponse> GetDelayQueueAsync(this Solleren.TSS.RPC.APIInterface api, IEnumerable<int?> cityQueueId, IEnumerable<int?> battleQueueId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action _checkCancellation = delegate {cts.Token.ThrowIfCancellationRequested(); };
			Action<float> _report = progress != null ? (Action<float>)progress.Report : null;
			return new Task<GetDelayQueueResponse>(delegate (Action<GetDelayQueueResponse> _success) { return api.GetDelayQueue(cityQueueId, battleQueueId, _success, ThrowOnError, _checkCancellation, _report); })
			{
				Cancellation = cts,
			};
		}
		/// <summary>
		/// chargeFlg and dryRun are both bool and are forwarded in this order after materialCardId.
		/// Swapping them at a call site compiles without complaint, so argument order matters here.
		/// </summary>
		public static Task<UnionLevelUpResponse> UnionLevelUpAsync(this Solleren.TSS.RPC.APIInterface api, int baseCardId, IEnumerable<int> materialCardId, bool chargeFlg, bool dryRun)
		{
			return UnionLevelUpAsync(api, baseCardId, materialCardId, chargeFlg, dryRun, null);
		}
		public static Task<UnionLevelUpResponse> UnionLevelUpAsync(this Solleren.TSS.RPC.APIInterface api, int baseCardId, IEnumerable<int> materialCardId, bool chargeFlg, bool dryRun, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action _checkCancellation = delegate {cts.Token.ThrowIfCancellationRequested(); };
			Action<float> _report = progress != null ? (Action<float>)progress.Report : null;
			// materialCardId is passed as the same IEnumerable reference it arrived as. A lazily
			// built sequence is therefore not evaluated when the task is created, but only if and
			// when api.UnionLevelUp enumerates it.
			return new Task<UnionLevelUpResponse>(delegate (Action<UnionLevelUpResponse> _success) { return api.UnionLevelUp(baseCardId, materialCardId, chargeFlg, dryRun, _success, ThrowOnError, _checkCancellation, _report); })
			{
				Cancellation = cts,
			};
		}
		/// <summary>
		/// skillId, baseCardId and materialCardId are all int and keep this order into
		/// api.UnionAddSkill. Only purchasedItemId may be null.
		/// </summary>
		public static Task<UnionAddSkillResponse> UnionAddSkillAsync(this Solleren.TSS.RPC.APIInterface api, int skillId, int baseCardId, int materialCardId, int? purchasedItemId)
		{
			return UnionAddSkillAsync(api, skillId, baseCardId, materialCardId, purchasedItemId, null);
		}
		public static Task<UnionAddSkillResponse> UnionAddSkillAsync(this Solleren.TSS.RPC.APIInterface api, int skillId, int baseCardId, int materialCardId, int? purchasedItemId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action _checkCancellation = delegate {cts.Token.ThrowIfCancellationRequested(); };
			Action<float> _report = progress != null ? (Action<float>)progress.Report : null;
			return new Task<UnionAddSkillResponse>(delegate (Action<UnionAddSkillResponse> _success) { return api.UnionAddSkill(skillId, baseCardId, materialCardId, purchasedItemId, _success, ThrowOnError, _checkCancellation, _report); })
			{
				Cancellation = cts,
			};
		}
		/// <summary>
		/// cardId and supportCardId are separate sequences of nullable ints. The wrapper does not
		/// compare their lengths or contents, so any pairing between them is left to
		/// api.SetUnitCardCharacter.
		/// </summary>
		public static Task<SetUnitCardCharacterResponse> SetUnitCardCharacterAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, int unitId, bool changesSupportCard, IEnumerable<int?> cardId, IEnumerable<int?> supportCardId)
		{
			return SetUnitCardCharacterAsync(api, villageId, unitId, changesSupportCard, cardId, supportCardId, null);
		}
		public static Task<SetUnitCardCharacterResponse> SetUnitCardCharacterAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, int unitId, bool changesSupportCard, IEnumerable<int?> cardId, IEnumerable<int?> supportCardId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action _checkCancellation = delegate {cts.Token.ThrowIfCancellationRequested(); };
			Action<float> _report = progress != null ? (Action<float>)progress.Report : null;
			return new Task<SetUnitCardCharacterResponse>(delegate (Action<SetUnitCardCharacterResponse> _success) { return api.SetUnitCardCharacter(villageId, unitId, changesSupportCard, cardId, supportCardId, _success, ThrowOnError, _checkCancellation, _report); })
			{
				Cancellation = cts,
			};
		}
		/// <summary>
		/// Same parameters as SetUnitCardCharacterAsync. The unit-card pairs differ only in which
		/// api method the task calls and which response type it yields.
		/// </summary>
		public static Task<SetWarUnitCardCharacterResponse> SetWarUnitCardCharacterAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, int unitId, bool changesSupportCard, IEnumerable<int?> cardId, IEnumerable<int?> supportCardId)
		{
			return SetWarUnitCardCharacterAsync(api, villageId, unitId, changesSupportCard, cardId, supportCardId, null);
		}
		public static Task<SetWarUnitCardCharacterResponse> SetWarUnitCardCharacterAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, int unitId, bool changesSupportCard, IEnumerable<int?> cardId, IEnumerable<int?> supportCardId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action _checkCancellation = delegate {cts.Token.ThrowIfCancellationRequested(); };
			Action<float> _report = progress != null ? (Action<float>)progress.Report : null;
			return new Task<SetWarUnitCardCharacterResponse>(delegate (Action<SetWarUnitCardCharacterResponse> _success) { return api.SetWarUnitCardCharacter(villageId, unitId, changesSupportCard, cardId, supportCardId, _success, ThrowOnError, _checkCancellation, _report); })
			{
				Cancellation = cts,
			};
		}
		/// <summary>
		/// Third variant with the same parameters, calling api.SetStrifeUnitCardCharacter.
		/// </summary>
		public static Task<SetStrifeUnitCardCharacterResponse> SetStrifeUnitCardCharacterAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, int unitId, bool changesSupportCard, IEnumerable<int?> cardId, IEnumerable<int?> supportCardId)
		{
			return SetStrifeUnitCardCharacterAsync(api, villageId, unitId, changesSupportCard, cardId, supportCardId, null);
		}
		public static Task<SetStrifeUnitCardCharacterResponse> SetStrifeUnitCardCharacterAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, int unitId, bool changesSupportCard, IEnumerable<int?> cardId, IEnumerable<int?> supportCardId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action _checkCancellation = delegate {cts.Token.ThrowIfCancellationRequested(); };
			Action<float> _report = progress != null ? (Action<float>)progress.Report : null;
			return new Task<SetStrifeUnitCardCharacterResponse>(delegate (Action<SetStrifeUnitCardCharacterResponse> _success) { return api.SetStrifeUnitCardCharacter(villageId, unitId, changesSupportCard, cardId, supportCardId, _success, ThrowOnError, _checkCancellation, _report); })
			{
				Cancellation = cts,
			};
		}
		/// <summary>
		/// cardId is a single nullable int here, unlike the sequences taken by the unit variants,
		/// and null passes through to api.SetVillageCardCharacter unchanged.
		/// </summary>
		public static Task<SetVillageCardCharacterResponse> SetVillageCardCharacterAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, int? cardId)
		{
			return SetVillageCardCharacterAsync(api, villageId, cardId, null);
		}
		public static Task<SetVillageCardCharacterResponse> SetVillageCardCharacterAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, int? cardId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action _checkCancellation = delegate {cts.Token.ThrowIfCancellationRequested(); };
			Action<float> _report = progress != null ? (Action<float>)progress.Report : null;
			return new Task<SetVillageCardCharacterResponse>(delegate (Action<SetVillageCardCharacterResponse> _success) { return api.SetVillageCardCharacter(villageId, cardId, _success, ThrowOnError, _checkCancellation, _report); })
			{
				Cancellation = cts,
			};
		}
		/// <summary>
		/// Every territory and village method from here on takes only villageId. They differ only
		/// in the api method the task calls and in the response type.
		/// </summary>
		public static Task<TerritoryToVillageResponse> TerritoryToVillageAsync(this Solleren.TSS.RPC.APIInterface api, int villageId)
		{
			return TerritoryToVillageAsync(api, villageId, null);
		}
		public static Task<TerritoryToVillageResponse> TerritoryToVillageAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action _checkCancellation = delegate {cts.Token.ThrowIfCancellationRequested(); };
			Action<float> _report = progress != null ? (Action<float>)progress.Report : null;
			return new Task<TerritoryToVillageResponse>(delegate (Action<TerritoryToVillageResponse> _success) { return api.TerritoryToVillage(villageId, _success, ThrowOnError, _checkCancellation, _report); })
			{
				Cancellation = cts,
			};
		}
		/// <summary>
		/// Same villageId-only shape, calling api.WarTerritoryToVillage.
		/// </summary>
		public static Task<WarTerritoryToVillageResponse> WarTerritoryToVillageAsync(this Solleren.TSS.RPC.APIInterface api, int villageId)
		{
			return WarTerritoryToVillageAsync(api, villageId, null);
		}
		public static Task<WarTerritoryToVillageResponse> WarTerritoryToVillageAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action _checkCancellation = delegate {cts.Token.ThrowIfCancellationRequested(); };
			Action<float> _report = progress != null ? (Action<float>)progress.Report : null;
			return new Task<WarTerritoryToVillageResponse>(delegate (Action<WarTerritoryToVillageResponse> _success) { return api.WarTerritoryToVillage(villageId, _success, ThrowOnError, _checkCancellation, _report); })
			{
				Cancellation = cts,
			};
		}
		/// <summary>
		/// For example, LevelUpTerritoryAsync(api, 5) forwards to the overload below with progress
		/// null. The task's delegate then calls api.LevelUpTerritory(5, _success, ThrowOnError,
		/// _checkCancellation, null).
		/// </summary>
		public static Task<LevelUpTerritoryResponse> LevelUpTerritoryAsync(this Solleren.TSS.RPC.APIInterface api, int villageId)
		{
			return LevelUpTerritoryAsync(api, villageId, null);
		}
		public static Task<LevelUpTerritoryResponse> LevelUpTerritoryAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action _checkCancellation = delegate {cts.Token.ThrowIfCancellationRequested(); };
			Action<float> _report = progress != null ? (Action<float>)progress.Report : null;
			return new Task<LevelUpTerritoryResponse>(delegate (Action<LevelUpTerritoryResponse> _success) { return api.LevelUpTerritory(villageId, _success, ThrowOnError, _checkCancellation, _report); })
			{
				Cancellation = cts,
			};
		}
		/// <summary>
		/// Same villageId-only shape, calling api.RemoveTerritory. The wrapper does not validate
		/// villageId, so any int, including zero or a negative value, is sent as given.
		/// </summary>
		public static Task<RemoveTerritoryResponse> RemoveTerritoryAsync(this Solleren.TSS.RPC.APIInterface api, int villageId)
		{
			return RemoveTerritoryAsync(api, villageId, null);
		}
		public static Task<RemoveTerritoryResponse> RemoveTerritoryAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action _checkCancellation = delegate {cts.Token.ThrowIfCancellationRequested(); };
			Action<float> _report = progress != null ? (Action<float>)progress.Report : null;
			return new Task<RemoveTerritoryResponse>(delegate (Action<RemoveTerritoryResponse> _success) { return api.RemoveTerritory(villageId, _success, ThrowOnError, _checkCancellation, _report); })
			{
				Cancellation = cts,
			};
		}
		/// <summary>
		/// Same villageId-only shape, calling api.VillageToTerritory.
		/// </summary>
		public static Task<VillageToTerritoryResponse> VillageToTerritoryAsync(this Solleren.TSS.RPC.APIInterface api, int villageId)
		{
			return VillageToTerritoryAsync(api, villageId, null);
		}
		public static Task<VillageToTerritoryResponse> VillageToTerritoryAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action _checkCancellation = delegate {cts.Token.ThrowIfCancellationRequested(); };
			Action<float> _report = progress != null ? (Action<float>)progress.Report : null;
			return new Task<VillageToTerritoryResponse>(delegate (Action<VillageToTerritoryResponse> _success) { return api.VillageToTerritory(villageId, _success, ThrowOnError, _checkCancellation, _report); })
			{
				Cancellation = cts,
			};
		}
		/// <summary>
		/// Forwards villageId with a null progress, following the same two-overload pattern as the
		/// methods above.
		/// </summary>
		public static Task<WarVillageToTerritoryResponse> WarVillageToTerritoryAsync(this Solleren.TSS.RPC.APIInterface api, int villageId)
		{
			return WarVillageToTerritoryAsync(api, villageId, null);
		}
	}
}
