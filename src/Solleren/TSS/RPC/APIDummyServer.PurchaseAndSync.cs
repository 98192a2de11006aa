/*
 * Sends each API call either to a replaceable handler or to the wrapped _api object, with the
 * choice made separately for each operation. When an operation's *Logic property holds a function,
 * the public method copies its arguments into a fresh request object, wraps the success callback
 * so a JSON copy of the response is also raised through IResponseRaiser, and resolves the error
 * handler. It then returns the function's enumerator wrapped by RunWithCancellationToken. When the
 * property is null, the same arguments go to the matching _api method. The short overloads pass
 * null for error, cancellation and progress, and a null error becomes this.ErrorHandler on both
 * paths.
 */
namespace Solleren.TSS.RPC
{
    #pragma warning disable 0162

    using System;
    using System.Collections;
    using System.Collections.Generic;

    using UnityEngine;

    using Solleren.TSS;
    using InstalledApi;

    using TSS.WebApp.RpcClientUtil;
    using TSS.WebApp.RpcClientUtil.Solleren;

    using TSS.HttpResultHandle;
    using TSS.HttpResultHandle.Solleren;
    using LitJson;
    using LitJson.Solleren;
    using JsonMapper = global::LitJson.Solleren.JsonMapper;
    public partial class APIDummyServer : APIInterface, IResponseRaiser
    {

			/// <summary>
			/// Optional replacement for the real call; while it is null,
			/// RegisterLeagueDuelMemberInfo goes to _api. The function receives a request that
			/// already carries the arguments and the Success and Error callbacks, and it must
			/// return the enumerator that the caller will run.
			/// </summary>
			public Func<RegisterLeagueDuelMemberInfoRequest, IEnumerator> RegisterLeagueDuelMemberInfoLogic { get; set; }
			public IEnumerator RegisterLeagueDuelMemberInfo(IEnumerable<int> userIds, Action<RegisterLeagueDuelMemberInfoResponse> success)
			{
				// Forwards with null error, null cancellation check and null progress, so failures
				// go to this.ErrorHandler. Example: RegisterLeagueDuelMemberInfo(ids, cb) becomes
				// RegisterLeagueDuelMemberInfo(ids, cb, null, null, null).
				return this.RegisterLeagueDuelMemberInfo(
					userIds, success, 
					null, 
					null, null);
			}
			/// <summary>
			/// The path is chosen as soon as this method is called, and the logic or _api call also
			/// happens then, because this method contains no yield. If the logic delegate is itself
			/// an iterator, its body still runs only as the caller steps through the returned
			/// enumerator.
			/// </summary>
			public IEnumerator RegisterLeagueDuelMemberInfo(IEnumerable<int> userIds, Action<RegisterLeagueDuelMemberInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
			{
    				if (this.RegisterLeagueDuelMemberInfoLogic != null)
				{
						// Reading the property into a local means the delegate invoked below is
						// the one fetched here, even if the property is reassigned before the
						// call.
						var logic = this.RegisterLeagueDuelMemberInfoLogic;
						var request = new RegisterLeagueDuelMemberInfoRequest();
						request.UserIds = userIds;
						// The caller's success callback runs first. The response is then turned
						// into JSON text with ToJson and parsed back by JsonMapper.ToObject, so
						// RaiseResponded receives a JSON tree rather than the typed response. If
						// success throws, RaiseResponded is not reached for that response. On this
						// path success must be non-null, because the wrapper invokes it directly.
						request.Success = x =>
						{
        							success(x);
							((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(((object)x).ToJson()));
						};
						// A null error argument falls back to the instance ErrorHandler, the same
						// fallback used on the _api path, so both paths report failures through
						// one handler unless the caller supplies its own.
						request.Error = error ?? this.ErrorHandler;
    					// The override runs here with the filled request. The Responded
    					// notification happens only if the override later calls request.Success;
    					// an override that only calls request.Error raises nothing through this
    					// wrapper.
    					var logicResult = logic(request);
    					// The enumerator is returned wrapped together with the caller's
    					// throwIfCancelRequested action rather than being driven here, so nothing
    					// in the override's iterator body has run when this method returns.
    					return this.RunWithCancellationToken(logicResult, throwIfCancelRequested);
				}
				else
				{
    					// Without an override, the arguments go unchanged to _api, and only the
    					// error handler is resolved here. The success callback is not wrapped on
    					// this path, so this method raises no Responded call itself.
    					return this._api.RegisterLeagueDuelMemberInfo(
						userIds, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
			
				}
			}

        
			/// <summary>
			/// Same override pattern as RegisterLeagueDuelMemberInfoLogic. The request carries
			/// ReportId, and the Success and Error callbacks are set before the function is called.
			/// </summary>
			public Func<GetBattleReportRequest, IEnumerator> GetBattleReportLogic { get; set; }
			public IEnumerator GetBattleReport(int reportId, Action<GetBattleReportResponse> success)
			{
				// Example: GetBattleReport(42, cb) forwards as GetBattleReport(42, cb, null, null,
				// null). Either request.Error or the _api call then receives this.ErrorHandler.
				return this.GetBattleReport(
					reportId, success, 
					null, 
					null, null);
			}
			public IEnumerator GetBattleReport(int reportId, Action<GetBattleReportResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
			{
    				if (this.GetBattleReportLogic != null)
				{
						var logic = this.GetBattleReportLogic;
						var request = new GetBattleReportRequest();
						// The override reads the report id from request.ReportId, not from the
						// method parameter, so the request fields are its only input besides the
						// callbacks.
						request.ReportId = reportId;
						request.Success = x =>
						{
        							success(x);
							((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(((object)x).ToJson()));
						};
						request.Error = error ?? this.ErrorHandler;
    					var logicResult = logic(request);
    					return this.RunWithCancellationToken(logicResult, throwIfCancelRequested);
				}
				else
				{
    					return this._api.GetBattleReport(
						reportId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
			
				}
			}

        
			/// <summary>
			/// Override hook for ChargeCP. While it is null, the receipt string goes directly to
			/// _api.ChargeCP.
			/// </summary>
			public Func<ChargeCPRequest, IEnumerator> ChargeCPLogic { get; set; }
			public IEnumerator ChargeCP(string appleReceipt, Action<ChargeCPResponse> success)
			{
				return this.ChargeCP(
					appleReceipt, success, 
					null, 
					null, null);
			}
			public IEnumerator ChargeCP(string appleReceipt, Action<ChargeCPResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
			{
    				if (this.ChargeCPLogic != null)
				{
						var logic = this.ChargeCPLogic;
						var request = new ChargeCPRequest();
						// The receipt is assigned as given. This method does no null, empty or
						// format check, so such values reach the override or _api unchanged.
						request.AppleReceipt = appleReceipt;
						request.Success = x =>
						{
        							success(x);
							((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(((object)x).ToJson()));
						};
						request.Error = error ?? this.ErrorHandler;
    					var logicResult = logic(request);
    					return this.RunWithCancellationToken(logicResult, throwIfCancelRequested);
				}
				else
				{
    					// The _api call takes the arguments in the same order as this method's own
    					// signature. A parameter change here must be matched in the short
    					// overload, the request field assignments and this call.
    					return this._api.ChargeCP(
						appleReceipt, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
			
				}
			}

        
			/// <summary>
			/// Override hook for TransferOfferReward, which copies two arguments onto the request.
			/// </summary>
			public Func<TransferOfferRewardRequest, IEnumerator> TransferOfferRewardLogic { get; set; }
			public IEnumerator TransferOfferReward(string firstOwnerId, int worldId, Action<TransferOfferRewardResponse> success)
			{
				return this.TransferOfferReward(
					firstOwnerId, worldId, success, 
					null, 
					null, null);
			}
			public IEnumerator TransferOfferReward(string firstOwnerId, int worldId, Action<TransferOfferRewardResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
			{
    				if (this.TransferOfferRewardLogic != null)
				{
						var logic = this.TransferOfferRewardLogic;
						var request = new TransferOfferRewardRequest();
						// Both arguments are set on the request before the logic runs. A handler
						// sees FirstOwnerId and WorldId exactly as the caller passed them,
						// including a null owner id.
						request.FirstOwnerId = firstOwnerId;
						request.WorldId = worldId;
						request.Success = x =>
						{
        							success(x);
							((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(((object)x).ToJson()));
						};
						request.Error = error ?? this.ErrorHandler;
    					var logicResult = logic(request);
    					return this.RunWithCancellationToken(logicResult, throwIfCancelRequested);
				}
				else
				{
    					return this._api.TransferOfferReward(
						firstOwnerId, worldId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
			
				}
			}

        
			/// <summary>
			/// Override hook for PurchaseUpDeckCost. The request holds an index and a charge item
			/// id.
			/// </summary>
			public Func<PurchaseUpDeckCostRequest, IEnumerator> PurchaseUpDeckCostLogic { get; set; }
			public IEnumerator PurchaseUpDeckCost(int upDeckCostIndex, int chargeItemId, Action<PurchaseUpDeckCostResponse> success)
			{
				// Example: PurchaseUpDeckCost(2, 105, cb) becomes PurchaseUpDeckCost(2, 105, cb,
				// null, null, null). With an override set, the request then holds UpDeckCostIndex
				// 2 and ChargeItemId 105, and Error is this.ErrorHandler.
				return this.PurchaseUpDeckCost(
					upDeckCostIndex, chargeItemId, success, 
					null, 
					null, null);
			}
			public IEnumerator PurchaseUpDeckCost(int upDeckCostIndex, int chargeItemId, Action<PurchaseUpDeckCostResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
			{
    				if (this.PurchaseUpDeckCostLogic != null)
				{
						var logic = this.PurchaseUpDeckCostLogic;
						var request = new PurchaseUpDeckCostRequest();
						request.UpDeckCostIndex = upDeckCostIndex;
						request.ChargeItemId = chargeItemId;
						request.Success = x =>
						{
        							success(x);
							((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(((object)x).ToJson()));
						};
						request.Error = error ?? this.ErrorHandler;
    					var logicResult = logic(request);
    					return this.RunWithCancellationToken(logicResult, throwIfCancelRequested);
				}
				else
				{
    					return this._api.PurchaseUpDeckCost(
						upDeckCostIndex, chargeItemId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
			
				}
			}

        
			/// <summary>
			/// Override hook for PurchaseUpMaxCardNum.
			/// </summary>
			public Func<PurchaseUpMaxCardNumRequest, IEnumerator> PurchaseUpMaxCardNumLogic { get; set; }
			public IEnumerator PurchaseUpMaxCardNum(int quantity, Action<PurchaseUpMaxCardNumResponse> success)
			{
				return this.PurchaseUpMaxCardNum(
					quantity, success, 
					null, 
					null, null);
			}
			public IEnumerator PurchaseUpMaxCardNum(int quantity, Action<PurchaseUpMaxCardNumResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
			{
    				if (this.PurchaseUpMaxCardNumLogic != null)
				{
						var logic = this.PurchaseUpMaxCardNumLogic;
						var request = new PurchaseUpMaxCardNumRequest();
						// Quantity is copied without a range check, so zero or negative values
						// reach the override or _api as given.
						request.Quantity = quantity;
						request.Success = x =>
						{
        							success(x);
							((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(((object)x).ToJson()));
						};
						request.Error = error ?? this.ErrorHandler;
    					var logicResult = logic(request);
    					return this.RunWithCancellationToken(logicResult, throwIfCancelRequested);
				}
				else
				{
    					return this._api.PurchaseUpMaxCardNum(
						quantity, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
			
				}
			}

        
			/// <summary>
			/// Override hook for PurchaseChargeItem. Its request carries only ChargeItemId besides
			/// the two callbacks.
			/// </summary>
			public Func<PurchaseChargeItemRequest, IEnumerator> PurchaseChargeItemLogic { get; set; }
			public IEnumerator PurchaseChargeItem(int chargeItemId, Action<PurchaseChargeItemResponse> success)
			{
				return this.PurchaseChargeItem(
					chargeItemId, success, 
					null, 
					null, null);
			}
			public IEnumerator PurchaseChargeItem(int chargeItemId, Action<PurchaseChargeItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
			{
    				if (this.PurchaseChargeItemLogic != null)
				{
						var logic = this.PurchaseChargeItemLogic;
						var request = new PurchaseChargeItemRequest();
						request.ChargeItemId = chargeItemId;
						// Same success wrapper as the other operations: the caller's callback
						// first, then the JSON round trip into RaiseResponded.
						request.Success = x =>
						{
        							success(x);
							((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(((object)x).ToJson()));
						};
						request.Error = error ?? this.ErrorHandler;
    					var logicResult = logic(request);
    					return this.RunWithCancellationToken(logicResult, throwIfCancelRequested);
				}
				else
				{
    					return this._api.PurchaseChargeItem(
						chargeItemId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
			
				}
			}

        
			/// <summary>
			/// Override hook for ChargeCpForGooglePlay, whose request carries two sequences.
			/// </summary>
			public Func<ChargeCpForGooglePlayRequest, IEnumerator> ChargeCpForGooglePlayLogic { get; set; }
			public IEnumerator ChargeCpForGooglePlay(IEnumerable<string> signedData, IEnumerable<string> signature, Action<ChargeCpForGooglePlayResponse> success)
			{
				return this.ChargeCpForGooglePlay(
					signedData, signature, success, 
					null, 
					null, null);
			}
			public IEnumerator ChargeCpForGooglePlay(IEnumerable<string> signedData, IEnumerable<string> signature, Action<ChargeCpForGooglePlayResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
			{
    				if (this.ChargeCpForGooglePlayLogic != null)
				{
						var logic = this.ChargeCpForGooglePlayLogic;
						var request = new ChargeCpForGooglePlayRequest();
						// signedData and signature are set as separate request fields. Nothing in
						// this method enumerates, counts or pairs them, so matching items across
						// the two sequences is left to the override or _api.
						request.SignedData = signedData;
						request.Signature = signature;
						request.Success = x =>
						{
        							success(x);
							((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(((object)x).ToJson()));
						};
						request.Error = error ?? this.ErrorHandler;
    					var logicResult = logic(request);
    					return this.RunWithCancellationToken(logicResult, throwIfCancelRequested);
				}
				else
				{
    					return this._api.ChargeCpForGooglePlay(
						signedData, signature, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
			
				}
			}

        
			/// <summary>
			/// Override hook for ChargeCpForAmazonAppstore, which passes a user id string and a
			/// sequence of receipt ids.
			/// </summary>
			public Func<ChargeCpForAmazonAppstoreRequest, IEnumerator> ChargeCpForAmazonAppstoreLogic { get; set; }
			public IEnumerator ChargeCpForAmazonAppstore(string amazonUserId, IEnumerable<string> receiptId, Action<ChargeCpForAmazonAppstoreResponse> success)
			{
				return this.ChargeCpForAmazonAppstore(
					amazonUserId, receiptId, success, 
					null, 
					null, null);
			}
			public IEnumerator ChargeCpForAmazonAppstore(string amazonUserId, IEnumerable<string> receiptId, Action<ChargeCpForAmazonAppstoreResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
			{
    				if (this.ChargeCpForAmazonAppstoreLogic != null)
				{
						var logic = this.ChargeCpForAmazonAppstoreLogic;
						var request = new ChargeCpForAmazonAppstoreRequest();
						// Both values are assigned as they come. A null user id or an empty
						// receiptId sequence is handed on without being checked here.
						request.AmazonUserId = amazonUserId;
						request.ReceiptId = receiptId;
						request.Success = x =>
						{
        							success(x);
							((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(((object)x).ToJson()));
						};
						request.Error = error ?? this.ErrorHandler;
    					var logicResult = logic(request);
    					return this.RunWithCancellationToken(logicResult, throwIfCancelRequested);
				}
				else
				{
    					return this._api.ChargeCpForAmazonAppstore(
						amazonUserId, receiptId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
			
				}
			}

        
			/// <summary>
			/// Override hook for GetLotInfo. The operation takes no arguments, so its request holds
			/// only Success and Error.
			/// </summary>
			public Func<GetLotInfoRequest, IEnumerator> GetLotInfoLogic { get; set; }
			public IEnumerator GetLotInfo(Action<GetLotInfoResponse> success)
			{
				// With no data arguments, the short form only supplies the success callback and
				// passes null for the remaining three parameters.
				return this.GetLotInfo(
					success, 
					null, 
					null, null);
			}
			public IEnumerator GetLotInfo(Action<GetLotInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
			{
    				if (this.GetLotInfoLogic != null)
				{
						var logic = this.GetLotInfoLogic;
						var request = new GetLotInfoRequest();
						request.Success = x =>
						{
        							success(x);
							((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(((object)x).ToJson()));
						};
						request.Error = error ?? this.ErrorHandler;
    					var logicResult = logic(request);
    					return this.RunWithCancellationToken(logicResult, throwIfCancelRequested);
				}
				else
				{
    					return this._api.GetLotInfo(
						success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
			
				}
			}

        
			/// <summary>
			/// Override hook for DrawLot. Its request takes three values.
			/// </summary>
			public Func<DrawLotRequest, IEnumerator> DrawLotLogic { get; set; }
			public IEnumerator DrawLot(int? lotId, int continueCount, IEnumerable<int?> sellCardId, Action<DrawLotResponse> success)
			{
				return this.DrawLot(
					lotId, continueCount, sellCardId, success, 
					null, 
					null, null);
			}
			public IEnumerator DrawLot(int? lotId, int continueCount, IEnumerable<int?> sellCardId, Action<DrawLotResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
			{
    				if (this.DrawLotLogic != null)
				{
						var logic = this.DrawLotLogic;
						var request = new DrawLotRequest();
						// lotId is nullable, and a null passes straight into request.LotId. A
						// handler must therefore allow for a missing lot id, and likewise for null
						// entries inside sellCardId.
						request.LotId = lotId;
						request.ContinueCount = continueCount;
						request.SellCardId = sellCardId;
						request.Success = x =>
						{
        							success(x);
							((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(((object)x).ToJson()));
						};
						request.Error = error ?? this.ErrorHandler;
    					var logicResult = logic(request);
    					return this.RunWithCancellationToken(logicResult, throwIfCancelRequested);
				}
				else
				{
    					// On the pass-through path, all three draw arguments keep their positions
    					// ahead of the callbacks, matching the _api signature used here.
    					return this._api.DrawLot(
						lotId, continueCount, sellCardId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
			
				}
			}

        
			/// <summary>
			/// Override hook for TweetLotResult. It carries a lot id and a sequence of TweetLotCard
			/// values.
			/// </summary>
			public Func<TweetLotResultRequest, IEnumerator> TweetLotResultLogic { get; set; }
			public IEnumerator TweetLotResult(int lotId, IEnumerable<TweetLotCard> card, Action<TweetLotResultResponse> success)
			{
				return this.TweetLotResult(
					lotId, card, success, 
					null, 
					null, null);
			}
			public IEnumerator TweetLotResult(int lotId, IEnumerable<TweetLotCard> card, Action<TweetLotResultResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
			{
    				if (this.TweetLotResultLogic != null)
				{
						var logic = this.TweetLotResultLogic;
						var request = new TweetLotResultRequest();
						request.LotId = lotId;
						// The card sequence is set on the request without being enumerated here,
						// so a lazily built sequence is first evaluated by whoever reads
						// request.Card.
						request.Card = card;
						request.Success = x =>
						{
        							success(x);
							((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(((object)x).ToJson()));
						};
						request.Error = error ?? this.ErrorHandler;
    					var logicResult = logic(request);
    					return this.RunWithCancellationToken(logicResult, throwIfCancelRequested);
				}
				else
				{
    					return this._api.TweetLotResult(
						lotId, card, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
			
				}
			}

        
			/// <summary>
			/// Override hook for ResetBoxLot. Only the lot id is copied onto the request.
			/// </summary>
			public Func<ResetBoxLotRequest, IEnumerator> ResetBoxLotLogic { get; set; }
			public IEnumerator ResetBoxLot(int lotId, Action<ResetBoxLotResponse> success)
			{
				return this.ResetBoxLot(
					lotId, success, 
					null, 
					null, null);
			}
			/// <summary>
			/// Structure matches the other full overloads: override check, request fill, success
			/// wrap, error fallback, then either the wrapped enumerator or the _api call.
			/// </summary>
			public IEnumerator ResetBoxLot(int lotId, Action<ResetBoxLotResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
			{
    				if (this.ResetBoxLotLogic != null)
				{
						var logic = this.ResetBoxLotLogic;
						var request = new ResetBoxLotRequest();
						request.LotId = lotId;
						request.Success = x =>
						{
        							success(x);
							((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(((object)x).ToJson()));
						};
						request.Error = error ?? this.ErrorHandler;
    					var logicResult = logic(request);
    					return this.RunWithCancellationToken(logicResult, throwIfCancelRequested);
				}
				else
				{
    					return this._api.ResetBoxLot(
						lotId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
			
				}
			}

        
			/// <summary>
			/// Override hook for GetPushNotificationSetting. This operation has no data arguments.
			/// </summary>
			public Func<GetPushNotificationSettingRequest, IEnumerator> GetPushNotificationSettingLogic { get; set; }
			public IEnumerator GetPushNotificationSetting(Action<GetPushNotificationSettingResponse> success)
			{
				return this.GetPushNotificationSetting(
					success, 
					null, 
					null, null);
			}
			public IEnumerator GetPushNotificationSetting(Action<GetPushNotificationSettingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
			{
    				if (this.GetPushNotificationSettingLogic != null)
				{
						var logic = this.GetPushNotificationSettingLogic;
						var request = new GetPushNotificationSettingRequest();
						// The JSON round trip requires the response object to support ToJson. The
						// same applies on every override path in this class, because the wrapper
						// calls it for each response passed to Success.
						request.Success = x =>
						{
        							success(x);
							((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(((object)x).ToJson()));
						};
						request.Error = error ?? this.ErrorHandler;
    					var logicResult = logic(request);
    					return this.RunWithCancellationToken(logicResult, throwIfCancelRequested);
				}
				else
				{
    					return this._api.GetPushNotificationSetting(
						success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
			
				}
			}

        
			/// <summary>
			/// Override hook for SetPushNotificationSetting, which forwards the caller's sequence
			/// of PushNotification entries.
			/// </summary>
			public Func<SetPushNotificationSettingRequest, IEnumerator> SetPushNotificationSettingLogic { get; set; }
			public IEnumerator SetPushNotificationSetting(IEnumerable<PushNotification> pushNotification, Action<SetPushNotificationSettingResponse> success)
			{
				return this.SetPushNotificationSetting(
					pushNotification, success, 
					null, 
					null, null);
			}
			public IEnumerator SetPushNotificationSetting(IEnumerable<PushNotification> pushNotification, Action<SetPushNotificationSettingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
			{
    				if (this.SetPushNotificationSettingLogic != null)
				{
						var logic = this.SetPushNotificationSettingLogic;
						var request = new SetPushNotificationSettingRequest();
						// The sequence is assigned as it is, so an empty or null sequence reaches
						// the handler without a check here.
						request.PushNotification = pushNotification;
						request.Success = x =>
						{
        							success(x);
							((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(((object)x).ToJson()));
						};
						request.Error = error ?? this.ErrorHandler;
    					var logicResult = logic(request);
    					return this.RunWithCancellationToken(logicResult, throwIfCancelRequested);
				}
				else
				{
    					return this._api.SetPushNotificationSetting(
						pushNotification, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
			
				}
			}

        
			/// <summary>
			/// Override hook for Synchronize. The request holds only the callbacks, so the success
			/// wrapper and the error fallback are the only work done before the handler runs.
			/// </summary>
			public Func<SynchronizeRequest, IEnumerator> SynchronizeLogic { get; set; }
			public IEnumerator Synchronize(Action<SynchronizeResponse> success)
			{
				return this.Synchronize(
					success, 
					null, 
					null, null);
			}
			/// <summary>
			/// A Synchronize override that completes without calling request.Success or
			/// request.Error leaves the caller's callbacks uncalled. This method adds no timeout or
			/// default response.
			/// </summary>
			public IEnumerator Synchronize(Action<SynchronizeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
			{
    				if (this.SynchronizeLogic != null)
				{
						var logic = this.SynchronizeLogic;
						var request = new SynchronizeRequest();
						request.Success = x =>
						{
        							success(x);
							((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(((object)x).ToJson()));
						};
						request.Error = error ?? this.ErrorHandler;
    					var logicResult = logic(request);
    					return this.RunWithCancellationToken(logicResult, throwIfCancelRequested);
				}
				else
				{
    					return this._api.Synchronize(
						success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
			
				}
			}

        
			/// <summary>
			/// Override hook for WarSynchronize. It follows the same callback-only request shape as
			/// Synchronize.
			/// </summary>
			public Func<WarSynchronizeRequest, IEnumerator> WarSynchronizeLogic { get; set; }
			public IEnumerator WarSynchronize(Action<WarSynchronizeResponse> success)
			{
				return this.WarSynchronize(
					success, 
					null, 
					null, null);
			}
			public IEnumerator WarSynchronize(Action<WarSynchronizeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
			{
    				if (this.WarSynchronizeLogic != null)
				{
						var logic = this.WarSynchronizeLogic;
						var request = new WarSynchronizeRequest();
						request.Success = x =>
						{
        							success(x);
							((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(((object)x).ToJson()));
						};
						// The fallback to this.ErrorHandler applies here just as it does for the
						// operations that take data arguments.
						request.Error = error ?? this.ErrorHandler;
    					var logicResult = logic(request);
    					return this.RunWithCancellationToken(logicResult, throwIfCancelRequested);
				}
				else
				{
    					return this._api.WarSynchronize(
						success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
			
				}
			}

        
			/// <summary>
			/// Override hook for StrifeSynchronize, another parameterless synchronization call.
			/// </summary>
			public Func<StrifeSynchronizeRequest, IEnumerator> StrifeSynchronizeLogic { get; set; }
			public IEnumerator StrifeSynchronize(Action<StrifeSynchronizeResponse> success)
			{
				return this.StrifeSynchronize(
					success, 
					null, 
					null, null);
			}
			public IEnumerator StrifeSynchronize(Action<StrifeSynchronizeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
			{
    				if (this.StrifeSynchronizeLogic != null)
				{
						var logic = this.StrifeSynchronizeLogic;
						var request = new StrifeSynchronizeRequest();
						request.Success = x =>
						{
        							success(x);
							((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(((object)x).ToJson()));
						};
						request.Error = error ?? this.ErrorHandler;
    					var logicResult = logic(request);
    					// As with the other operations, the handler runs when this method is
    					// called, and the caller receives the enumerator wrapped with its
    					// cancellation check.
    					return this.RunWithCancellationToken(logicResult, throwIfCancelRequested);
				}
				else
				{
    					return this._api.StrifeSynchronize(
						success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
			
				}
			}

        
			/// <summary>
			/// Override hook for AreaDungeonSynchronize. The dungeon id is the only data argument
			/// of this operation.
			/// </summary>
			public Func<AreaDungeonSynchronizeRequest, IEnumerator> AreaDungeonSynchronizeLogic { get; set; }
			/// <summary>
			/// Short form that forwards dungeonId and success to the full overload with null error,
			/// null cancellation check and null progress. Error handling therefore falls back to
			/// this.ErrorHandler, as it does for the other short overloads.
			/// </summary>
			public IEnumerator AreaDungeonSynchronize(int dungeonId, Action<AreaDungeonSynchronizeResponse> success)
			{
				return this.AreaDungeonSynchronize(
					dungeonId, success, 
					null, 
					null, null);
			}

      
    }
    #pragma warning restore 0162
}
