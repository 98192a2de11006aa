/*
 * Wraps callback-style APIInterface requests in Task objects from the iterator-task library, with
 * one pair of extension methods per request. Each shorter overload forwards to its sibling with a
 * null progress. The sibling builds a fresh CancellationTokenSource, a closure that throws once
 * that source is cancelled, and an optional float reporter taken from the caller's progress. It
 * hands these, the request arguments and ThrowOnError to the matching APIInterface method inside
 * the delegate given to the Task constructor, which supplies the success callback. The source is
 * attached as the task's Cancellation, so cancelling through the task is what trips the closure
 * the request checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren;
using Solleren.TSS;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models.Tasks
{
	public static partial class ApiExtensions
	{
		/// <summary>
		/// Convenience form with no progress reporting; it behaves exactly like calling the
		/// overload below with progress set to null.
		/// </summary>
		public static Task<GetSubWorldCardCharacterResponse> GetSubWorldCardCharacterAsync(this APIInterface api, string loginToken, global::System.Int32 subWorldId)
		{
			return api.GetSubWorldCardCharacterAsync(loginToken, subWorldId, null);
		}
		/// <summary>
		/// The request is not sent from this method body. It sits in the delegate passed to the
		/// Task constructor, and the Task provides the success callback, which receives the
		/// GetSubWorldCardCharacterResponse.
		/// </summary>
		public static Task<GetSubWorldCardCharacterResponse> GetSubWorldCardCharacterAsync(this APIInterface api, string loginToken, global::System.Int32 subWorldId, Solleren.IteratorTasks.IProgress<global::System.Single> progress)
		{
			// A new source is made on every call, so cancelling one returned task never affects
			// another task built by this class.
			var cts = new CancellationTokenSource();
			// The request gets this as a check it can invoke. The check throws only after cts has
			// been cancelled, so a task that is never cancelled passes every check.
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			// A null progress gives the request a null reporter, not a do-nothing delegate, and
			// that is what every shorter overload produces. Otherwise progress.Report is bound as
			// a method group, so each float the request reports goes straight to the caller's
			// object.
			Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
			// The initializer ties the task to the same cts that the check closure reads; without
			// it, cancelling the task would not reach the request. ThrowOnError fills the
			// error-handler slot, which sits in the same position, right after success, in every
			// request of this class.
			return new Task<GetSubWorldCardCharacterResponse>(success => api.GetSubWorldCardCharacter(loginToken, subWorldId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		/// <summary>
		/// Forwards with progress null; loginToken and both sequences are passed along unchanged.
		/// </summary>
		public static Task<TakeOverUserRegistResponse> TakeOverUserRegistAsync(this APIInterface api, string loginToken, global::System.Int32 worldId, global::System.Int32 selectWorldId, global::System.Int32 directionId, string deviceName, string deviceToken, IEnumerable<global::System.Int32?> subWorldIds, IEnumerable<string> subWorldCards)
		{
			return api.TakeOverUserRegistAsync(loginToken, worldId, selectWorldId, directionId, deviceName, deviceToken, subWorldIds, subWorldCards, null);
		}
		/// <summary>
		/// subWorldIds holds nullable ints and subWorldCards holds strings. Neither is enumerated,
		/// counted or null-checked here: the closure captures the same references, so a lazy
		/// sequence is evaluated only when TakeOverUserRegist reads it, not when this task is
		/// created.
		/// </summary>
		public static Task<TakeOverUserRegistResponse> TakeOverUserRegistAsync(this APIInterface api, string loginToken, global::System.Int32 worldId, global::System.Int32 selectWorldId, global::System.Int32 directionId, string deviceName, string deviceToken, IEnumerable<global::System.Int32?> subWorldIds, IEnumerable<string> subWorldCards, Solleren.IteratorTasks.IProgress<global::System.Single> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
			// The order must match TakeOverUserRegist: the eight request values, then success,
			// ThrowOnError, the cancellation check and the reporter. worldId, selectWorldId and
			// directionId are all int, so swapping two of them would still compile.
			return new Task<TakeOverUserRegistResponse>(success => api.TakeOverUserRegist(loginToken, worldId, selectWorldId, directionId, deviceName, deviceToken, subWorldIds, subWorldCards, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		/// <summary>
		/// The birthdate goes through as a raw string; nothing in this class parses or validates
		/// its format.
		/// </summary>
		public static Task<SetBirthdateResponse> SetBirthdateAsync(this APIInterface api, string birthdate)
		{
			return api.SetBirthdateAsync(birthdate, null);
		}
		/// <summary>
		/// Same construction as above with a single request argument. No loginToken is taken,
		/// unlike the two requests before it.
		/// </summary>
		public static Task<SetBirthdateResponse> SetBirthdateAsync(this APIInterface api, string birthdate, Solleren.IteratorTasks.IProgress<global::System.Single> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
			return new Task<SetBirthdateResponse>(success => api.SetBirthdate(birthdate, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		/// <summary>
		/// Start of three dispatch requests that take identical arguments: a unit id, a move type
		/// and a target cell. Only the method name picks which request is sent.
		/// </summary>
		public static Task<DispatchUnitResponse> DispatchUnitAsync(this APIInterface api, global::System.Int32 unitId, global::System.Int32 moveType, global::System.Int32 targetX, global::System.Int32 targetY)
		{
			return api.DispatchUnitAsync(unitId, moveType, targetX, targetY, null);
		}
		/// <summary>
		/// moveType, targetX and targetY are forwarded as given. This class checks no range or
		/// sign, so a negative coordinate reaches DispatchUnit unchanged.
		/// </summary>
		public static Task<DispatchUnitResponse> DispatchUnitAsync(this APIInterface api, global::System.Int32 unitId, global::System.Int32 moveType, global::System.Int32 targetX, global::System.Int32 targetY, Solleren.IteratorTasks.IProgress<global::System.Single> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
			return new Task<DispatchUnitResponse>(success => api.DispatchUnit(unitId, moveType, targetX, targetY, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		/// <summary>
		/// The war variant; it goes to DispatchWarUnit and completes with DispatchWarUnitResponse.
		/// </summary>
		public static Task<DispatchWarUnitResponse> DispatchWarUnitAsync(this APIInterface api, global::System.Int32 unitId, global::System.Int32 moveType, global::System.Int32 targetX, global::System.Int32 targetY)
		{
			return api.DispatchWarUnitAsync(unitId, moveType, targetX, targetY, null);
		}
		/// <summary>
		/// Identical in shape to DispatchUnitAsync; only the called request and the response type
		/// differ.
		/// </summary>
		public static Task<DispatchWarUnitResponse> DispatchWarUnitAsync(this APIInterface api, global::System.Int32 unitId, global::System.Int32 moveType, global::System.Int32 targetX, global::System.Int32 targetY, Solleren.IteratorTasks.IProgress<global::System.Single> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
			return new Task<DispatchWarUnitResponse>(success => api.DispatchWarUnit(unitId, moveType, targetX, targetY, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		/// <summary>
		/// The strife variant of the dispatch request, routed to DispatchStrifeUnit.
		/// </summary>
		public static Task<DispatchStrifeUnitResponse> DispatchStrifeUnitAsync(this APIInterface api, global::System.Int32 unitId, global::System.Int32 moveType, global::System.Int32 targetX, global::System.Int32 targetY)
		{
			return api.DispatchStrifeUnitAsync(unitId, moveType, targetX, targetY, null);
		}
		/// <summary>
		/// Same cancellation and progress wiring, with DispatchStrifeUnitResponse passed to the
		/// success callback.
		/// </summary>
		public static Task<DispatchStrifeUnitResponse> DispatchStrifeUnitAsync(this APIInterface api, global::System.Int32 unitId, global::System.Int32 moveType, global::System.Int32 targetX, global::System.Int32 targetY, Solleren.IteratorTasks.IProgress<global::System.Single> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
			return new Task<DispatchStrifeUnitResponse>(success => api.DispatchStrifeUnit(unitId, moveType, targetX, targetY, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		/// <summary>
		/// Start of three troop-status queries that each take a village id and a target cell; this
		/// form reports no progress.
		/// </summary>
		public static Task<GetUnitTroopStatusResponse> GetUnitTroopStatusAsync(this APIInterface api, global::System.Int32 villageId, global::System.Int32 targetX, global::System.Int32 targetY)
		{
			return api.GetUnitTroopStatusAsync(villageId, targetX, targetY, null);
		}
		/// <summary>
		/// Builds the task for GetUnitTroopStatus. The three ints are captured when this method
		/// runs, so the request later sees those values.
		/// </summary>
		public static Task<GetUnitTroopStatusResponse> GetUnitTroopStatusAsync(this APIInterface api, global::System.Int32 villageId, global::System.Int32 targetX, global::System.Int32 targetY, Solleren.IteratorTasks.IProgress<global::System.Single> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
			return new Task<GetUnitTroopStatusResponse>(success => api.GetUnitTroopStatus(villageId, targetX, targetY, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		/// <summary>
		/// The war counterpart of the troop-status query, forwarding with progress null.
		/// </summary>
		public static Task<GetWarUnitTroopStatusResponse> GetWarUnitTroopStatusAsync(this APIInterface api, global::System.Int32 villageId, global::System.Int32 targetX, global::System.Int32 targetY)
		{
			return api.GetWarUnitTroopStatusAsync(villageId, targetX, targetY, null);
		}
		/// <summary>
		/// Routed to GetWarUnitTroopStatus; the wiring is unchanged from the plain query.
		/// </summary>
		public static Task<GetWarUnitTroopStatusResponse> GetWarUnitTroopStatusAsync(this APIInterface api, global::System.Int32 villageId, global::System.Int32 targetX, global::System.Int32 targetY, Solleren.IteratorTasks.IProgress<global::System.Single> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
			return new Task<GetWarUnitTroopStatusResponse>(success => api.GetWarUnitTroopStatus(villageId, targetX, targetY, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		/// <summary>
		/// The strife counterpart of the troop-status query.
		/// </summary>
		public static Task<GetStrifeUnitTroopStatusResponse> GetStrifeUnitTroopStatusAsync(this APIInterface api, global::System.Int32 villageId, global::System.Int32 targetX, global::System.Int32 targetY)
		{
			return api.GetStrifeUnitTroopStatusAsync(villageId, targetX, targetY, null);
		}
		/// <summary>
		/// Routed to GetStrifeUnitTroopStatus, which completes with
		/// GetStrifeUnitTroopStatusResponse.
		/// </summary>
		public static Task<GetStrifeUnitTroopStatusResponse> GetStrifeUnitTroopStatusAsync(this APIInterface api, global::System.Int32 villageId, global::System.Int32 targetX, global::System.Int32 targetY, Solleren.IteratorTasks.IProgress<global::System.Single> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
			return new Task<GetStrifeUnitTroopStatusResponse>(success => api.GetStrifeUnitTroopStatus(villageId, targetX, targetY, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		/// <summary>
		/// Start of three battle-queue cancellations keyed only by queueId. Cancelling the returned
		/// Task is a separate matter: it only stops this request through the check closure.
		/// </summary>
		public static Task<CancelQueueBattleResponse> CancelQueueBattleAsync(this APIInterface api, global::System.Int32 queueId)
		{
			return api.CancelQueueBattleAsync(queueId, null);
		}
		/// <summary>
		/// Routed to CancelQueueBattle with the usual four trailing callbacks.
		/// </summary>
		public static Task<CancelQueueBattleResponse> CancelQueueBattleAsync(this APIInterface api, global::System.Int32 queueId, Solleren.IteratorTasks.IProgress<global::System.Single> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
			return new Task<CancelQueueBattleResponse>(success => api.CancelQueueBattle(queueId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		/// <summary>
		/// War queue cancellation; queueId is the only request argument.
		/// </summary>
		public static Task<CancelWarQueueBattleResponse> CancelWarQueueBattleAsync(this APIInterface api, global::System.Int32 queueId)
		{
			return api.CancelWarQueueBattleAsync(queueId, null);
		}
		/// <summary>
		/// Routed to CancelWarQueueBattle.
		/// </summary>
		public static Task<CancelWarQueueBattleResponse> CancelWarQueueBattleAsync(this APIInterface api, global::System.Int32 queueId, Solleren.IteratorTasks.IProgress<global::System.Single> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
			return new Task<CancelWarQueueBattleResponse>(success => api.CancelWarQueueBattle(queueId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		/// <summary>
		/// Strife queue cancellation, same single-argument shape.
		/// </summary>
		public static Task<CancelStrifeQueueBattleResponse> CancelStrifeQueueBattleAsync(this APIInterface api, global::System.Int32 queueId)
		{
			return api.CancelStrifeQueueBattleAsync(queueId, null);
		}
		/// <summary>
		/// Routed to CancelStrifeQueueBattle.
		/// </summary>
		public static Task<CancelStrifeQueueBattleResponse> CancelStrifeQueueBattleAsync(this APIInterface api, global::System.Int32 queueId, Solleren.IteratorTasks.IProgress<global::System.Single> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
			return new Task<CancelStrifeQueueBattleResponse>(success => api.CancelStrifeQueueBattle(queueId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		/// <summary>
		/// Training takes a card id and a count. A zero or negative trainCount is not rejected here
		/// and is sent as is.
		/// </summary>
		public static Task<TrainTroopResponse> TrainTroopAsync(this APIInterface api, global::System.Int32 cardId, global::System.Int32 trainCount)
		{
			return api.TrainTroopAsync(cardId, trainCount, null);
		}
		/// <summary>
		/// Routed to TrainTroop; both ints are captured by value in the closure.
		/// </summary>
		public static Task<TrainTroopResponse> TrainTroopAsync(this APIInterface api, global::System.Int32 cardId, global::System.Int32 trainCount, Solleren.IteratorTasks.IProgress<global::System.Single> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
			return new Task<TrainTroopResponse>(success => api.TrainTroop(cardId, trainCount, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		/// <summary>
		/// Also keyed by queueId like the battle cancellations, but it goes to CancelTrainTroop, a
		/// different request.
		/// </summary>
		public static Task<CancelTrainTroopResponse> CancelTrainTroopAsync(this APIInterface api, global::System.Int32 queueId)
		{
			return api.CancelTrainTroopAsync(queueId, null);
		}
		/// <summary>
		/// Completes with CancelTrainTroopResponse through the Task-supplied success callback.
		/// </summary>
		public static Task<CancelTrainTroopResponse> CancelTrainTroopAsync(this APIInterface api, global::System.Int32 queueId, Solleren.IteratorTasks.IProgress<global::System.Single> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
			return new Task<CancelTrainTroopResponse>(success => api.CancelTrainTroop(queueId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		/// <summary>
		/// cardId is a sequence of nullable ints and deckType is a nullable int. A null deckType is
		/// passed through as null, not replaced with a default.
		/// </summary>
		public static Task<GetCardCharacterResponse> GetCardCharacterAsync(this APIInterface api, IEnumerable<global::System.Int32?> cardId, global::System.Int32? deckType)
		{
			return api.GetCardCharacterAsync(cardId, deckType, null);
		}
		/// <summary>
		/// Routed to GetCardCharacter; the cardId sequence is captured by reference, not copied.
		/// </summary>
		public static Task<GetCardCharacterResponse> GetCardCharacterAsync(this APIInterface api, IEnumerable<global::System.Int32?> cardId, global::System.Int32? deckType, Solleren.IteratorTasks.IProgress<global::System.Single> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
			return new Task<GetCardCharacterResponse>(success => api.GetCardCharacter(cardId, deckType, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		/// <summary>
		/// Unlike GetCardCharacterAsync, the ids here are non-nullable ints. An empty sequence is
		/// still sent, since nothing here checks its length.
		/// </summary>
		public static Task<SellCardCharacterResponse> SellCardCharacterAsync(this APIInterface api, IEnumerable<global::System.Int32> cardId)
		{
			return api.SellCardCharacterAsync(cardId, null);
		}
		/// <summary>
		/// Routed to SellCardCharacter with the usual trailing callbacks.
		/// </summary>
		public static Task<SellCardCharacterResponse> SellCardCharacterAsync(this APIInterface api, IEnumerable<global::System.Int32> cardId, Solleren.IteratorTasks.IProgress<global::System.Single> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
			return new Task<SellCardCharacterResponse>(success => api.SellCardCharacter(cardId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		/// <summary>
		/// protectFlg is passed alongside the ids unchanged; both true and false take the same path
		/// through this class.
		/// </summary>
		public static Task<ProtectCardCharacterResponse> ProtectCardCharacterAsync(this APIInterface api, IEnumerable<global::System.Int32> cardId, global::System.Boolean protectFlg)
		{
			return api.ProtectCardCharacterAsync(cardId, protectFlg, null);
		}
		/// <summary>
		/// Routed to ProtectCardCharacter.
		/// </summary>
		public static Task<ProtectCardCharacterResponse> ProtectCardCharacterAsync(this APIInterface api, IEnumerable<global::System.Int32> cardId, global::System.Boolean protectFlg, Solleren.IteratorTasks.IProgress<global::System.Single> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
			return new Task<ProtectCardCharacterResponse>(success => api.ProtectCardCharacter(cardId, protectFlg, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		/// <summary>
		/// Three values select the stock: a card, a skill and the isEnchantStock flag. All are
		/// forwarded without checks.
		/// </summary>
		public static Task<ReserveSkillStockResponse> ReserveSkillStockAsync(this APIInterface api, global::System.Int32 cardId, global::System.Int32 skillId, global::System.Boolean isEnchantStock)
		{
			return api.ReserveSkillStockAsync(cardId, skillId, isEnchantStock, null);
		}
		/// <summary>
		/// Routed to ReserveSkillStock, which completes with ReserveSkillStockResponse.
		/// </summary>
		public static Task<ReserveSkillStockResponse> ReserveSkillStockAsync(this APIInterface api, global::System.Int32 cardId, global::System.Int32 skillId, global::System.Boolean isEnchantStock, Solleren.IteratorTasks.IProgress<global::System.Single> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = progress != null ? new Action<float>(progress.Report) : null;
			return new Task<ReserveSkillStockResponse>(success => api.ReserveSkillStock(cardId, skillId, isEnchantStock, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		/// <summary>
		/// Same pattern as every shorter overload: it supplies null for progress, so the resulting
		/// request gets a null reporter.
		/// </summary>
		public static Task<UnionAddSkillStockResponse> UnionAddSkillStockAsync(this APIInterface api, global::System.Int32 cardId, global::System.Int32 stockId)
		{
			return api.UnionAddSkillStockAsync(cardId, stockId, null);
		}
	}
}
