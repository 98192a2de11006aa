/*
 * Wraps callback-style master-data requests on APIInterface as Solleren.IteratorTasks.Task values.
 * Each progress-taking overload creates its own CancellationTokenSource, a delegate that checks
 * that source's token, and an optional progress reporter. It then builds a deferred function that,
 * given a success callback, returns the IEnumerator from the matching APIInterface method. The
 * source is stored on the returned task's Cancellation property, so the task and the closure share
 * one token. The shorter overloads pass a null progress and forward to the full one. No request
 * starts inside these methods; the API method is called only when the task invokes the stored
 * function.
 */
using System;
using System.Collections;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models.Tasks
{
	public static partial class ApiExtensions
	{

		/// <summary>
		/// Builds a task for the card ability master request. progress may be null, in which case
		/// no progress reporter reaches the API method.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetCardAbilityMasterResponse> GetCardAbilityMasterAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			// A fresh source is made on every call, so cancelling one returned task does not touch
			// the token of any other task built here.
			CancellationTokenSource cts = new CancellationTokenSource();
			// Passed to the API method as its cancellation check. It reads cts through the
			// closure, so it sees a cancellation requested after this method has returned, for
			// example through task.Cancellation.
			Action throwIfCancellationRequested = delegate()
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			// Stays null when no progress sink is given; the API method then receives null as its
			// report argument, and nothing here guards that further.
			Action<float> report = null;
			if (progress != null)
			{
				// Binds progress.Report as a method-group delegate, so each report from the
				// request goes straight to the same IProgress instance the caller passed in.
				report = new Action<float>(progress.Report);
			}
			// Deferred body of the task. This method never invokes it; the request iterator is
			// created only when the task calls func with its own success callback.
			Func<Action<GetCardAbilityMasterResponse>, IEnumerator> func = delegate(Action<GetCardAbilityMasterResponse> success)
			{
				// Arguments go in the order success, error handler, cancellation check, progress
				// reporter. A new RpcoderErrorHandler wrapping ThrowOnError is created on each
				// invocation of func, not once per call of this method.
				return api.GetCardAbilityMaster(success, new RpcoderErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			};
			// The task receives the function rather than an iterator, so the task decides when to
			// supply the success callback and begin enumeration.
			Solleren.IteratorTasks.Task<GetCardAbilityMasterResponse> task = new Solleren.IteratorTasks.Task<GetCardAbilityMasterResponse>(func);
			// Links the task to the same source that throwIfCancellationRequested checks. Without
			// this assignment that source would be reachable only through the closure and could
			// not be cancelled from outside.
			task.Cancellation = cts;
			return task;
		}

		/// <summary>
		/// Progress-less overload: forwards with a null progress, so the request is built with a
		/// null report delegate.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetCardAssistAbilityMasterResponse> GetCardAssistAbilityMasterAsync(this APIInterface api)
		{
			return GetCardAssistAbilityMasterAsync(api, null);
		}

		/// <summary>
		/// Same pattern as GetCardAbilityMasterAsync, ending in GetCardAssistAbilityMaster, which
		/// takes no request arguments before the callback.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetCardAssistAbilityMasterResponse> GetCardAssistAbilityMasterAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = delegate()
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			Action<float> report = null;
			if (progress != null)
			{
				report = new Action<float>(progress.Report);
			}
			Func<Action<GetCardAssistAbilityMasterResponse>, IEnumerator> func = delegate(Action<GetCardAssistAbilityMasterResponse> success)
			{
				// The only inputs are the success callback, the error handler, the cancellation
				// check and the optional reporter.
				return api.GetCardAssistAbilityMaster(success, new RpcoderErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			};
			Solleren.IteratorTasks.Task<GetCardAssistAbilityMasterResponse> task = new Solleren.IteratorTasks.Task<GetCardAssistAbilityMasterResponse>(func);
			task.Cancellation = cts;
			return task;
		}

		/// <summary>
		/// Forwards facilityId unchanged, null included, together with a null progress.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetFacilityMasterResponse> GetFacilityMasterAsync(this APIInterface api, int? facilityId)
		{
			return GetFacilityMasterAsync(api, facilityId, null);
		}

		/// <summary>
		/// Like the other wrappers, but the nullable facilityId is captured by the closure and sent
		/// as the first argument. The parameter is never reassigned, so the value given at call
		/// time is the one sent whenever the task invokes func.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetFacilityMasterResponse> GetFacilityMasterAsync(this APIInterface api, int? facilityId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = delegate()
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			Action<float> report = null;
			if (progress != null)
			{
				report = new Action<float>(progress.Report);
			}
			Func<Action<GetFacilityMasterResponse>, IEnumerator> func = delegate(Action<GetFacilityMasterResponse> success)
			{
				// A null facilityId is passed through as-is; nothing here decides what a missing
				// id means, that is left to GetFacilityMaster.
				return api.GetFacilityMaster(facilityId, success, new RpcoderErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			};
			Solleren.IteratorTasks.Task<GetFacilityMasterResponse> task = new Solleren.IteratorTasks.Task<GetFacilityMasterResponse>(func);
			task.Cancellation = cts;
			return task;
		}

		/// <summary>
		/// Example: GetSkillMasterAsync(api, 5) calls the overload below with skillId 5 and
		/// progress null, so report stays null.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetSkillMasterResponse> GetSkillMasterAsync(this APIInterface api, int? skillId)
		{
			return GetSkillMasterAsync(api, skillId, null);
		}

		/// <summary>
		/// Captures skillId in the closure; no range or null check is made here, so any int value
		/// or null reaches GetSkillMaster unchanged.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetSkillMasterResponse> GetSkillMasterAsync(this APIInterface api, int? skillId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = delegate()
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			Action<float> report = null;
			if (progress != null)
			{
				report = new Action<float>(progress.Report);
			}
			Func<Action<GetSkillMasterResponse>, IEnumerator> func = delegate(Action<GetSkillMasterResponse> success)
			{
				// Continuing the example, invoking func runs api.GetSkillMaster(5, success,
				// handler, check, null), with the handler built fresh for this invocation.
				return api.GetSkillMaster(skillId, success, new RpcoderErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			};
			Solleren.IteratorTasks.Task<GetSkillMasterResponse> task = new Solleren.IteratorTasks.Task<GetSkillMasterResponse>(func);
			task.Cancellation = cts;
			return task;
		}

		/// <summary>
		/// Forwards with a null progress to the progress-taking overload below.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetSkillLearnMasterResponse> GetSkillLearnMasterAsync(this APIInterface api)
		{
			return GetSkillLearnMasterAsync(api, null);
		}

		/// <summary>
		/// Wraps GetSkillLearnMaster; no request arguments, only the shared callback,
		/// error-handler, cancellation and progress set.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetSkillLearnMasterResponse> GetSkillLearnMasterAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = delegate()
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			Action<float> report = null;
			if (progress != null)
			{
				report = new Action<float>(progress.Report);
			}
			Func<Action<GetSkillLearnMasterResponse>, IEnumerator> func = delegate(Action<GetSkillLearnMasterResponse> success)
			{
				return api.GetSkillLearnMaster(success, new RpcoderErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			};
			Solleren.IteratorTasks.Task<GetSkillLearnMasterResponse> task = new Solleren.IteratorTasks.Task<GetSkillLearnMasterResponse>(func);
			task.Cancellation = cts;
			return task;
		}

		/// <summary>
		/// Forwards with a null progress to the progress-taking overload below.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetSkillElementRestrictionMasterResponse> GetSkillElementRestrictionMasterAsync(this APIInterface api)
		{
			return GetSkillElementRestrictionMasterAsync(api, null);
		}

		/// <summary>
		/// Wraps GetSkillElementRestrictionMaster with the same cancellation source and task
		/// linkage as every other wrapper here.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetSkillElementRestrictionMasterResponse> GetSkillElementRestrictionMasterAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = delegate()
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			Action<float> report = null;
			if (progress != null)
			{
				report = new Action<float>(progress.Report);
			}
			Func<Action<GetSkillElementRestrictionMasterResponse>, IEnumerator> func = delegate(Action<GetSkillElementRestrictionMasterResponse> success)
			{
				return api.GetSkillElementRestrictionMaster(success, new RpcoderErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			};
			Solleren.IteratorTasks.Task<GetSkillElementRestrictionMasterResponse> task = new Solleren.IteratorTasks.Task<GetSkillElementRestrictionMasterResponse>(func);
			task.Cancellation = cts;
			return task;
		}

		/// <summary>
		/// Forwards with a null progress to the progress-taking overload below.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetSkillExclusionMasterResponse> GetSkillExclusionMasterAsync(this APIInterface api)
		{
			return GetSkillExclusionMasterAsync(api, null);
		}

		/// <summary>
		/// Wraps GetSkillExclusionMaster; cancelling through task.Cancellation is seen by the check
		/// delegate, since both refer to the same cts.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetSkillExclusionMasterResponse> GetSkillExclusionMasterAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = delegate()
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			Action<float> report = null;
			if (progress != null)
			{
				report = new Action<float>(progress.Report);
			}
			Func<Action<GetSkillExclusionMasterResponse>, IEnumerator> func = delegate(Action<GetSkillExclusionMasterResponse> success)
			{
				return api.GetSkillExclusionMaster(success, new RpcoderErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			};
			Solleren.IteratorTasks.Task<GetSkillExclusionMasterResponse> task = new Solleren.IteratorTasks.Task<GetSkillExclusionMasterResponse>(func);
			task.Cancellation = cts;
			return task;
		}

		/// <summary>
		/// Forwards with a null progress to the progress-taking overload below.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetSkillUnionCPMasterResponse> GetSkillUnionCPMasterAsync(this APIInterface api)
		{
			return GetSkillUnionCPMasterAsync(api, null);
		}

		/// <summary>
		/// Wraps GetSkillUnionCPMaster; the name is used as it stands.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetSkillUnionCPMasterResponse> GetSkillUnionCPMasterAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = delegate()
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			Action<float> report = null;
			if (progress != null)
			{
				report = new Action<float>(progress.Report);
			}
			Func<Action<GetSkillUnionCPMasterResponse>, IEnumerator> func = delegate(Action<GetSkillUnionCPMasterResponse> success)
			{
				return api.GetSkillUnionCPMaster(success, new RpcoderErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			};
			Solleren.IteratorTasks.Task<GetSkillUnionCPMasterResponse> task = new Solleren.IteratorTasks.Task<GetSkillUnionCPMasterResponse>(func);
			task.Cancellation = cts;
			return task;
		}

		/// <summary>
		/// Forwards with a null progress to the progress-taking overload below.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetSkillEnchantMasterResponse> GetSkillEnchantMasterAsync(this APIInterface api)
		{
			return GetSkillEnchantMasterAsync(api, null);
		}

		/// <summary>
		/// Wraps GetSkillEnchantMaster with no request arguments.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetSkillEnchantMasterResponse> GetSkillEnchantMasterAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = delegate()
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			Action<float> report = null;
			if (progress != null)
			{
				report = new Action<float>(progress.Report);
			}
			Func<Action<GetSkillEnchantMasterResponse>, IEnumerator> func = delegate(Action<GetSkillEnchantMasterResponse> success)
			{
				return api.GetSkillEnchantMaster(success, new RpcoderErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			};
			Solleren.IteratorTasks.Task<GetSkillEnchantMasterResponse> task = new Solleren.IteratorTasks.Task<GetSkillEnchantMasterResponse>(func);
			task.Cancellation = cts;
			return task;
		}

		/// <summary>
		/// Forwards with a null progress to the progress-taking overload below.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetMapTileMasterResponse> GetMapTileMasterAsync(this APIInterface api)
		{
			return GetMapTileMasterAsync(api, null);
		}

		/// <summary>
		/// Wraps GetMapTileMaster; progress, when given, is reported through progress.Report during
		/// the request.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetMapTileMasterResponse> GetMapTileMasterAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = delegate()
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			Action<float> report = null;
			if (progress != null)
			{
				report = new Action<float>(progress.Report);
			}
			Func<Action<GetMapTileMasterResponse>, IEnumerator> func = delegate(Action<GetMapTileMasterResponse> success)
			{
				return api.GetMapTileMaster(success, new RpcoderErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			};
			Solleren.IteratorTasks.Task<GetMapTileMasterResponse> task = new Solleren.IteratorTasks.Task<GetMapTileMasterResponse>(func);
			task.Cancellation = cts;
			return task;
		}

		/// <summary>
		/// Forwards with a null progress to the progress-taking overload below.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetChargeItemMasterResponse> GetChargeItemMasterAsync(this APIInterface api)
		{
			return GetChargeItemMasterAsync(api, null);
		}

		/// <summary>
		/// Wraps GetChargeItemMaster with no request arguments.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetChargeItemMasterResponse> GetChargeItemMasterAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = delegate()
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			Action<float> report = null;
			if (progress != null)
			{
				report = new Action<float>(progress.Report);
			}
			Func<Action<GetChargeItemMasterResponse>, IEnumerator> func = delegate(Action<GetChargeItemMasterResponse> success)
			{
				return api.GetChargeItemMaster(success, new RpcoderErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			};
			Solleren.IteratorTasks.Task<GetChargeItemMasterResponse> task = new Solleren.IteratorTasks.Task<GetChargeItemMasterResponse>(func);
			task.Cancellation = cts;
			return task;
		}

		/// <summary>
		/// Forwards with a null progress to the progress-taking overload below.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetSmallMastersResponse> GetSmallMastersAsync(this APIInterface api)
		{
			return GetSmallMastersAsync(api, null);
		}

		/// <summary>
		/// Wraps GetSmallMasters, which yields a single GetSmallMastersResponse through the success
		/// callback.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetSmallMastersResponse> GetSmallMastersAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = delegate()
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			Action<float> report = null;
			if (progress != null)
			{
				report = new Action<float>(progress.Report);
			}
			Func<Action<GetSmallMastersResponse>, IEnumerator> func = delegate(Action<GetSmallMastersResponse> success)
			{
				return api.GetSmallMasters(success, new RpcoderErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			};
			Solleren.IteratorTasks.Task<GetSmallMastersResponse> task = new Solleren.IteratorTasks.Task<GetSmallMastersResponse>(func);
			task.Cancellation = cts;
			return task;
		}

		/// <summary>
		/// Forwards with a null progress to the progress-taking overload below.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetFilterMastersResponse> GetFilterMastersAsync(this APIInterface api)
		{
			return GetFilterMastersAsync(api, null);
		}

		/// <summary>
		/// Wraps GetFilterMasters with no request arguments.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetFilterMastersResponse> GetFilterMastersAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = delegate()
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			Action<float> report = null;
			if (progress != null)
			{
				report = new Action<float>(progress.Report);
			}
			Func<Action<GetFilterMastersResponse>, IEnumerator> func = delegate(Action<GetFilterMastersResponse> success)
			{
				return api.GetFilterMasters(success, new RpcoderErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			};
			Solleren.IteratorTasks.Task<GetFilterMastersResponse> task = new Solleren.IteratorTasks.Task<GetFilterMastersResponse>(func);
			task.Cancellation = cts;
			return task;
		}

		/// <summary>
		/// Forwards deviceName and productList unchanged, with a null progress.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetCpProductMasterResponse> GetCpProductMasterAsync(this APIInterface api, string deviceName, string productList)
		{
			return GetCpProductMasterAsync(api, deviceName, productList, null);
		}

		/// <summary>
		/// Both strings are captured by the closure and sent ahead of the success callback. Neither
		/// is checked here, so null or empty values reach GetCpProductMaster as given.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetCpProductMasterResponse> GetCpProductMasterAsync(this APIInterface api, string deviceName, string productList, Solleren.IteratorTasks.IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = delegate()
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			Action<float> report = null;
			if (progress != null)
			{
				report = new Action<float>(progress.Report);
			}
			Func<Action<GetCpProductMasterResponse>, IEnumerator> func = delegate(Action<GetCpProductMasterResponse> success)
			{
				// Argument order matters: deviceName first, then productList, then the usual
				// callback, error handler, check and reporter; swapping the two strings would
				// still compile because both are string.
				return api.GetCpProductMaster(deviceName, productList, success, new RpcoderErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			};
			Solleren.IteratorTasks.Task<GetCpProductMasterResponse> task = new Solleren.IteratorTasks.Task<GetCpProductMasterResponse>(func);
			task.Cancellation = cts;
			return task;
		}

		/// <summary>
		/// Forwards with a null progress to the progress-taking overload below.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetLineupMasterResponse> GetLineupMasterAsync(this APIInterface api)
		{
			return GetLineupMasterAsync(api, null);
		}

		/// <summary>
		/// Wraps GetLineupMaster with no request arguments.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetLineupMasterResponse> GetLineupMasterAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = delegate()
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			Action<float> report = null;
			if (progress != null)
			{
				report = new Action<float>(progress.Report);
			}
			Func<Action<GetLineupMasterResponse>, IEnumerator> func = delegate(Action<GetLineupMasterResponse> success)
			{
				return api.GetLineupMaster(success, new RpcoderErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			};
			Solleren.IteratorTasks.Task<GetLineupMasterResponse> task = new Solleren.IteratorTasks.Task<GetLineupMasterResponse>(func);
			task.Cancellation = cts;
			return task;
		}

		/// <summary>
		/// Forwards with a null progress to the progress-taking overload below.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetUnitUnlockMasterResponse> GetUnitUnlockMasterAsync(this APIInterface api)
		{
			return GetUnitUnlockMasterAsync(api, null);
		}

		/// <summary>
		/// Wraps GetUnitUnlockMaster with no request arguments.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetUnitUnlockMasterResponse> GetUnitUnlockMasterAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = delegate()
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			Action<float> report = null;
			if (progress != null)
			{
				report = new Action<float>(progress.Report);
			}
			Func<Action<GetUnitUnlockMasterResponse>, IEnumerator> func = delegate(Action<GetUnitUnlockMasterResponse> success)
			{
				return api.GetUnitUnlockMaster(success, new RpcoderErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			};
			Solleren.IteratorTasks.Task<GetUnitUnlockMasterResponse> task = new Solleren.IteratorTasks.Task<GetUnitUnlockMasterResponse>(func);
			task.Cancellation = cts;
			return task;
		}

		/// <summary>
		/// Forwards with a null progress to the progress-taking overload below.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetTowerMastersResponse> GetTowerMastersAsync(this APIInterface api)
		{
			return GetTowerMastersAsync(api, null);
		}

		/// <summary>
		/// Wraps GetTowerMasters, which yields a single GetTowerMastersResponse through the success
		/// callback.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetTowerMastersResponse> GetTowerMastersAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = delegate()
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			Action<float> report = null;
			if (progress != null)
			{
				report = new Action<float>(progress.Report);
			}
			Func<Action<GetTowerMastersResponse>, IEnumerator> func = delegate(Action<GetTowerMastersResponse> success)
			{
				return api.GetTowerMasters(success, new RpcoderErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			};
			Solleren.IteratorTasks.Task<GetTowerMastersResponse> task = new Solleren.IteratorTasks.Task<GetTowerMastersResponse>(func);
			task.Cancellation = cts;
			return task;
		}

		/// <summary>
		/// Forwards with a null progress to the progress-taking overload below.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetWarTacticsMasterResponse> GetWarTacticsMasterAsync(this APIInterface api)
		{
			return GetWarTacticsMasterAsync(api, null);
		}

		/// <summary>
		/// Wraps GetWarTacticsMaster with no request arguments.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetWarTacticsMasterResponse> GetWarTacticsMasterAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = delegate()
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			Action<float> report = null;
			if (progress != null)
			{
				report = new Action<float>(progress.Report);
			}
			Func<Action<GetWarTacticsMasterResponse>, IEnumerator> func = delegate(Action<GetWarTacticsMasterResponse> success)
			{
				return api.GetWarTacticsMaster(success, new RpcoderErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			};
			Solleren.IteratorTasks.Task<GetWarTacticsMasterResponse> task = new Solleren.IteratorTasks.Task<GetWarTacticsMasterResponse>(func);
			task.Cancellation = cts;
			return task;
		}

		/// <summary>
		/// Forwards with a null progress to the progress-taking overload below.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetStrifeTacticsMasterResponse> GetStrifeTacticsMasterAsync(this APIInterface api)
		{
			return GetStrifeTacticsMasterAsync(api, null);
		}

		/// <summary>
		/// Wraps GetStrifeTacticsMaster with no request arguments.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetStrifeTacticsMasterResponse> GetStrifeTacticsMasterAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = delegate()
			{
				cts.Token.ThrowIfCancellationRequested();
			};
			Action<float> report = null;
			if (progress != null)
			{
				report = new Action<float>(progress.Report);
			}
			Func<Action<GetStrifeTacticsMasterResponse>, IEnumerator> func = delegate(Action<GetStrifeTacticsMasterResponse> success)
			{
				return api.GetStrifeTacticsMaster(success, new RpcoderErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			};
			Solleren.IteratorTasks.Task<GetStrifeTacticsMasterResponse> task = new Solleren.IteratorTasks.Task<GetStrifeTacticsMasterResponse>(func);
			task.Cancellation = cts;
			return task;
		}

		/// <summary>
		/// Forwards with a null progress to the progress-taking overload of the same name, like the
		/// other short overloads.
		/// </summary>
		public static Solleren.IteratorTasks.Task<GetWarTileDescriptionMasterResponse> GetWarTileDescriptionMasterAsync(this APIInterface api)
		{
			return GetWarTileDescriptionMasterAsync(api, null);
		}
	}
}
