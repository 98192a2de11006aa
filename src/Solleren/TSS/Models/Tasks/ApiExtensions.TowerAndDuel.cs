/*
 * Adapts callback-style calls on APIInterface into Task objects from the iterator task library,
 * with one extension pair per endpoint, grouped into tower, duel, offer-reward and deck-cost
 * sections. In every pair the short overload forwards to the long one with a null progress. The
 * long one builds a fresh cancellation source, a cancellation-check closure and an optional
 * progress callback. It then wraps the endpoint call in a lambda that the Task invokes with its
 * success callback. The lambda body runs only when the Task invokes it, so no request is issued
 * inside these methods, and each returned Task owns its own cancellation source.
 */
using Solleren.IteratorTasks;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

namespace Solleren.TSS.Models.Tasks
{
	using Solleren.IteratorTasks;
	public static partial class ApiExtensions
	{
        #region Tower

		/// <summary>
		/// Passing null selects the progress-free path of the overload below; the returned Task
		/// still carries its own cancellation source.
		/// </summary>
		public static Task<GetTowerInfoResponse> GetTowerInfoAsync(this APIInterface api)
		{
			return GetTowerInfoAsync(api, null);
		}

		/// <summary>
		/// Every long overload in this file follows the same pattern: endpoint arguments come
		/// first, then the success callback supplied by the Task, ThrowOnError in the next slot,
		/// the cancellation check and the progress reporter, always in that fixed order.
		/// </summary>
		public static Task<GetTowerInfoResponse> GetTowerInfoAsync(this APIInterface api, IProgress<float> progress)
		{
			// A new source is made per call, so cancelling one returned Task never touches the
			// source of another request.
			var cts = new CancellationTokenSource();
			// The body is evaluated each time the API invokes the closure, not now, so a
			// cancellation requested after this method returns is still observed at the next
			// check.
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			// With no progress sink the API receives null rather than a no-op delegate. Otherwise
			// the method group is bound to this progress instance, so a Report(0.5f) from the API
			// reaches progress.Report(0.5f).
			Action<float> report = (progress == null) ? null : progress.Report;
			// Hands the Task the same source the check closure reads, so whatever cancellation the
			// Task applies to it is what the API sees through throwIfCancellationRequested.
			return new Task<GetTowerInfoResponse>((_success) => api.GetTowerInfo(_success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Same shape as GetTowerInfoAsync; only the endpoint and the response type differ.
		/// </summary>
		public static Task<GetTowerUnitResponse> GetTowerUnitAsync(this APIInterface api)
		{
			return GetTowerUnitAsync(api, null);
		}

		public static Task<GetTowerUnitResponse> GetTowerUnitAsync(this APIInterface api, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = (progress == null) ? null : progress.Report;
			return new Task<GetTowerUnitResponse>((_success) => api.GetTowerUnit(_success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// floorId is forwarded unchanged, and no range check happens here, so an invalid floor is
		/// left to the API.
		/// </summary>
		public static Task<GetTowerCardCharacterResponse> GetTowerCardCharacterAsync(this APIInterface api, Int32 floorId)
		{
			return GetTowerCardCharacterAsync(api, floorId, null);
		}

		public static Task<GetTowerCardCharacterResponse> GetTowerCardCharacterAsync(this APIInterface api, Int32 floorId, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = (progress == null) ? null : progress.Report;
			// floorId is a by-value parameter captured by the closure, so the request uses the
			// value given when the Task was created, even if the caller's own variable changes
			// later.
			return new Task<GetTowerCardCharacterResponse>((_success) => api.GetTowerCardCharacter(floorId, _success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// cardId holds nullable entries, so a null element passes through to the API as-is; this
		/// method neither enumerates nor copies the sequence.
		/// </summary>
		public static Task<SetTowerUnitCardCharacterResponse> SetTowerUnitCardCharacterAsync(this APIInterface api, Int32 floorId, IEnumerable<Nullable<Int32>> cardId)
		{
			return SetTowerUnitCardCharacterAsync(api, floorId, cardId, null);
		}

		public static Task<SetTowerUnitCardCharacterResponse> SetTowerUnitCardCharacterAsync(this APIInterface api, Int32 floorId, IEnumerable<Nullable<Int32>> cardId, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = (progress == null) ? null : progress.Report;
			// Only the reference is captured, so if the caller mutates the collection before the
			// Task invokes the lambda, SetTowerUnitCardCharacter receives it in its mutated state.
			return new Task<SetTowerUnitCardCharacterResponse>((_success) => api.SetTowerUnitCardCharacter(floorId, cardId, _success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Both floorId and stamina go straight to the API; a zero or negative stamina is not
		/// rejected by this wrapper.
		/// </summary>
		public static Task<ChallengeTowerResponse> ChallengeTowerAsync(this APIInterface api, Int32 floorId, Int32 stamina)
		{
			return ChallengeTowerAsync(api, floorId, stamina, null);
		}

		public static Task<ChallengeTowerResponse> ChallengeTowerAsync(this APIInterface api, Int32 floorId, Int32 stamina, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = (progress == null) ? null : progress.Report;
			return new Task<ChallengeTowerResponse>((_success) => api.ChallengeTower(floorId, stamina, _success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// useCp is passed through unchanged; any difference it makes is decided inside
		/// RecoveryTowerStamina, not here.
		/// </summary>
		public static Task<RecoveryTowerStaminaResponse> RecoveryTowerStaminaAsync(this APIInterface api, Boolean useCp)
		{
			return RecoveryTowerStaminaAsync(api, useCp, null);
		}

		public static Task<RecoveryTowerStaminaResponse> RecoveryTowerStaminaAsync(this APIInterface api, Boolean useCp, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = (progress == null) ? null : progress.Report;
			return new Task<RecoveryTowerStaminaResponse>((_success) => api.RecoveryTowerStamina(useCp, _success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// reportId is forwarded without checks. This pair targets the tower report endpoint, which
		/// is distinct from GetBattleReportAsync further down.
		/// </summary>
		public static Task<GetTowerBattleReportResponse> GetTowerBattleReportAsync(this APIInterface api, Int32 reportId)
		{
			return GetTowerBattleReportAsync(api, reportId, null);
		}

		public static Task<GetTowerBattleReportResponse> GetTowerBattleReportAsync(this APIInterface api, Int32 reportId, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = (progress == null) ? null : progress.Report;
			return new Task<GetTowerBattleReportResponse>((_success) => api.GetTowerBattleReport(reportId, _success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		#endregion

        #region Duel

		/// <summary>
		/// The flag only reaches GetDuelCardCharacter, and the same response type is returned for
		/// either value.
		/// </summary>
		public static Task<GetDuelCardCharacterResponse> GetDuelCardCharacterAsync(this APIInterface api, Boolean isChainDuel)
		{
			return GetDuelCardCharacterAsync(api, isChainDuel, null);
		}

		public static Task<GetDuelCardCharacterResponse> GetDuelCardCharacterAsync(this APIInterface api, Boolean isChainDuel, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = (progress == null) ? null : progress.Report;
			return new Task<GetDuelCardCharacterResponse>((_success) => api.GetDuelCardCharacter(isChainDuel, _success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// deck goes to RegisterDuel exactly as given; a null deck is not screened by this wrapper.
		/// </summary>
		public static Task<RegisterDuelResponse> RegisterDuelAsync(this APIInterface api, DuelDeck deck)
		{
			return RegisterDuelAsync(api, deck, null);
		}

		public static Task<RegisterDuelResponse> RegisterDuelAsync(this APIInterface api, DuelDeck deck, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = (progress == null) ? null : progress.Report;
			return new Task<RegisterDuelResponse>((_success) => api.RegisterDuel(deck, _success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// With no endpoint arguments, the lambda forwards only the Task's success callback plus
		/// the same error, cancellation and progress handlers used everywhere else.
		/// </summary>
		public static Task<DissolveDuelResponse> DissolveDuelAsync(this APIInterface api)
		{
			return DissolveDuelAsync(api, null);
		}

		public static Task<DissolveDuelResponse> DissolveDuelAsync(this APIInterface api, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = (progress == null) ? null : progress.Report;
			return new Task<DissolveDuelResponse>((_success) => api.DissolveDuel(_success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Unlike RegisterDuelAsync, this takes a sequence of decks. It is captured without being
		/// enumerated, so an empty or lazy sequence is evaluated, if at all, by the API.
		/// </summary>
		public static Task<RegisterChainDuelResponse> RegisterChainDuelAsync(this APIInterface api, IEnumerable<DuelDeck> deck)
		{
			return RegisterChainDuelAsync(api, deck, null);
		}

		public static Task<RegisterChainDuelResponse> RegisterChainDuelAsync(this APIInterface api, IEnumerable<DuelDeck> deck, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = (progress == null) ? null : progress.Report;
			return new Task<RegisterChainDuelResponse>((_success) => api.RegisterChainDuel(deck, _success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Chain counterpart of DissolveDuelAsync; the two are independent requests with separate
		/// cancellation sources.
		/// </summary>
		public static Task<DissolveChainDuelResponse> DissolveChainDuelAsync(this APIInterface api)
		{
			return DissolveChainDuelAsync(api, null);
		}

		public static Task<DissolveChainDuelResponse> DissolveChainDuelAsync(this APIInterface api, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = (progress == null) ? null : progress.Report;
			return new Task<DissolveChainDuelResponse>((_success) => api.DissolveChainDuel(_success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// duelId is a sequence, so one request can carry several ids; duplicates are not removed
		/// here.
		/// </summary>
		public static Task<AcquireRewardResponse> AcquireRewardAsync(this APIInterface api, IEnumerable<Int32> duelId)
		{
			return AcquireRewardAsync(api, duelId, null);
		}

		public static Task<AcquireRewardResponse> AcquireRewardAsync(this APIInterface api, IEnumerable<Int32> duelId, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = (progress == null) ? null : progress.Report;
			return new Task<AcquireRewardResponse>((_success) => api.AcquireReward(duelId, _success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Takes no endpoint arguments; the shape is the same as DissolveDuelAsync.
		/// </summary>
		public static Task<GetLeagueDuelMemberOrderInfoResponse> GetLeagueDuelMemberOrderInfoAsync(this APIInterface api)
		{
			return GetLeagueDuelMemberOrderInfoAsync(api, null);
		}

		public static Task<GetLeagueDuelMemberOrderInfoResponse> GetLeagueDuelMemberOrderInfoAsync(this APIInterface api, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = (progress == null) ? null : progress.Report;
			return new Task<GetLeagueDuelMemberOrderInfoResponse>((_success) => api.GetLeagueDuelMemberOrderInfo(_success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// userIds reaches the API as the same reference, so order and duplicates stay as the
		/// caller supplied them, since nothing here sorts or filters.
		/// </summary>
		public static Task<RegisterLeagueDuelMemberInfoResponse> RegisterLeagueDuelMemberInfoAsync(this APIInterface api, IEnumerable<Int32> userIds)
		{
			return RegisterLeagueDuelMemberInfoAsync(api, userIds, null);
		}

		public static Task<RegisterLeagueDuelMemberInfoResponse> RegisterLeagueDuelMemberInfoAsync(this APIInterface api, IEnumerable<Int32> userIds, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = (progress == null) ? null : progress.Report;
			return new Task<RegisterLeagueDuelMemberInfoResponse>((_success) => api.RegisterLeagueDuelMemberInfo(userIds, _success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Separate from GetTowerBattleReportAsync: it takes the same reportId argument type but
		/// uses a different endpoint and response type.
		/// </summary>
		public static Task<GetBattleReportResponse> GetBattleReportAsync(this APIInterface api, Int32 reportId)
		{
			return GetBattleReportAsync(api, reportId, null);
		}

		public static Task<GetBattleReportResponse> GetBattleReportAsync(this APIInterface api, Int32 reportId, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = (progress == null) ? null : progress.Report;
			return new Task<GetBattleReportResponse>((_success) => api.GetBattleReport(reportId, _success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		#endregion

        #region OfferReward

		/// <summary>
		/// The receipt string is forwarded unchanged; empty or null receipts are not screened by
		/// this wrapper.
		/// </summary>
		public static Task<ChargeCPResponse> ChargeCPAsync(this APIInterface api, String appleReceipt)
		{
			return ChargeCPAsync(api, appleReceipt, null);
		}

		public static Task<ChargeCPResponse> ChargeCPAsync(this APIInterface api, String appleReceipt, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = (progress == null) ? null : progress.Report;
			return new Task<ChargeCPResponse>((_success) => api.ChargeCP(appleReceipt, _success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// firstOwnerId is a string and worldId an integer; both are forwarded in this order to
		/// match TransferOfferReward's argument list.
		/// </summary>
		public static Task<TransferOfferRewardResponse> TransferOfferRewardAsync(this APIInterface api, String firstOwnerId, Int32 worldId)
		{
			return TransferOfferRewardAsync(api, firstOwnerId, worldId, null);
		}

		public static Task<TransferOfferRewardResponse> TransferOfferRewardAsync(this APIInterface api, String firstOwnerId, Int32 worldId, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = (progress == null) ? null : progress.Report;
			return new Task<TransferOfferRewardResponse>((_success) => api.TransferOfferReward(firstOwnerId, worldId, _success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		#endregion

        #region UpDeckCost

		/// <summary>
		/// Both integers go to PurchaseUpDeckCost in the order index, then item id. Swapping them
		/// would still compile, so keep that order when editing either overload.
		/// </summary>
		public static Task<PurchaseUpDeckCostResponse> PurchaseUpDeckCostAsync(this APIInterface api, Int32 upDeckCostIndex, Int32 chargeItemId)
		{
			return PurchaseUpDeckCostAsync(api, upDeckCostIndex, chargeItemId, null);
		}

		public static Task<PurchaseUpDeckCostResponse> PurchaseUpDeckCostAsync(this APIInterface api, Int32 upDeckCostIndex, Int32 chargeItemId, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = (progress == null) ? null : progress.Report;
			// The purchase call sits inside the lambda, so it runs only when the returned Task
			// invokes it, never during this method.
			return new Task<PurchaseUpDeckCostResponse>((_success) => api.PurchaseUpDeckCost(upDeckCostIndex, chargeItemId, _success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		#endregion

	}
}
