/*
 * Wraps callback-based calls on APIInterface as Task objects from the Solleren.IteratorTasks
 * library, with one pair of extension methods per call. Each short overload forwards to its longer
 * twin with a null progress. The longer one builds a fresh CancellationTokenSource, a closure that
 * checks that source's token, and an optional progress delegate. These go to the api method after
 * the call's own arguments, together with the task's success callback and ThrowOnError. The same
 * source is stored in the task's Cancellation, so cancelling through the returned task is what the
 * api's check observes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models.Tasks {
  using Solleren.IteratorTasks;
  public static partial class ApiExtensions {
    /// <summary>
    /// Overload for callers that do not track progress; it behaves exactly like the three-argument
    /// form with progress set to null.
    /// </summary>
    public static Task<PurchaseUpMaxCardNumResponse> PurchaseUpMaxCardNumAsync(this APIInterface api, int quantity) {
      return PurchaseUpMaxCardNumAsync(api, quantity, null);
    }

    /// <summary>
    /// The api call is made inside the lambda given to the Task constructor, which receives the
    /// success callback from the task; when that lambda runs is decided by that Task type.
    /// </summary>
    public static Task<PurchaseUpMaxCardNumResponse> PurchaseUpMaxCardNumAsync(this APIInterface api, int quantity, IProgress<float> progress) {
      // A new source is created per call, so cancelling one returned task does not reach any other
      // task built here.
      var cts = new CancellationTokenSource();

      // The token check is wrapped in a closure so the api can poll for cancellation at its own
      // points; because it reads cts each time it runs, it also sees a cancellation requested
      // after this method has returned.
      Action throwIfCancellationRequested = () => {
        cts.Token.ThrowIfCancellationRequested();
      };

      // Without a progress object the api receives a null delegate; otherwise progress.Report is
      // bound now, so every later report goes to this same progress instance.
      Action<float> report = progress == null ? null : new Action<float>(progress.Report);
      // Arguments are positional: the call's own parameters come first, then success,
      // ThrowOnError, the cancellation check and the progress delegate, in the order the api
      // method expects.
      var task = new Task<PurchaseUpMaxCardNumResponse>(success => api.PurchaseUpMaxCardNum(
        quantity,
        success,
         ThrowOnError,
        throwIfCancellationRequested,
        report));
      // Publishing the same cts that the closure checks is what links the task to the running
      // call; without this assignment the source would be reachable only from the closure and
      // could never be cancelled from outside.
      task.Cancellation = cts;
      return task;
    }

    /// <summary>
    /// Overload without progress for buying a charge item, identified only by its integer id.
    /// </summary>
    public static Task<PurchaseChargeItemResponse> PurchaseChargeItemAsync(this APIInterface api, int chargeItemId) {
      return PurchaseChargeItemAsync(api, chargeItemId, null);
    }

    /// <summary>
    /// Follows the same steps as the quantity purchase: its own source, an optional report
    /// delegate, and chargeItemId placed ahead of the callbacks.
    /// </summary>
    public static Task<PurchaseChargeItemResponse> PurchaseChargeItemAsync(this APIInterface api, int chargeItemId, IProgress<float> progress) {
      var cts = new CancellationTokenSource();

      Action throwIfCancellationRequested = () => {
        cts.Token.ThrowIfCancellationRequested();
      };

      Action<float> report = progress == null ? null : new Action<float>(progress.Report);
      // chargeItemId is passed through without any range check, so a zero or negative id reaches
      // the api unchanged.
      var task = new Task<PurchaseChargeItemResponse>(success => api.PurchaseChargeItem(
        chargeItemId,
        success,
         ThrowOnError,
        throwIfCancellationRequested,
        report));
      task.Cancellation = cts;
      return task;
    }

    /// <summary>
    /// Both receipt sequences are forwarded as given; nothing here enumerates them or checks that
    /// their lengths match.
    /// </summary>
    public static Task<ChargeCpForGooglePlayResponse> ChargeCpForGooglePlayAsync(this APIInterface api, IEnumerable<string> signedData, IEnumerable<string> signature) {
      return ChargeCpForGooglePlayAsync(api, signedData, signature, null);
    }

    public static Task<ChargeCpForGooglePlayResponse> ChargeCpForGooglePlayAsync(this APIInterface api, IEnumerable<string> signedData, IEnumerable<string> signature, IProgress<float> progress) {
      var cts = new CancellationTokenSource();

      Action throwIfCancellationRequested = () => {
        cts.Token.ThrowIfCancellationRequested();
      };

      Action<float> report = progress == null ? null : new Action<float>(progress.Report);
      // signedData must stay ahead of signature; both are IEnumerable<string>, so swapping them
      // would still compile and only the order protects the pairing.
      var task = new Task<ChargeCpForGooglePlayResponse>(success => api.ChargeCpForGooglePlay(
        signedData,
        signature,
        success,
         ThrowOnError,
        throwIfCancellationRequested,
        report));
      task.Cancellation = cts;
      return task;
    }

    /// <summary>
    /// amazonUserId and receiptId are forwarded unchanged, so null or empty values reach the api as
    /// they are.
    /// </summary>
    public static Task<ChargeCpForAmazonAppstoreResponse> ChargeCpForAmazonAppstoreAsync(this APIInterface api, string amazonUserId, IEnumerable<string> receiptId) {
      return ChargeCpForAmazonAppstoreAsync(api, amazonUserId, receiptId, null);
    }

    public static Task<ChargeCpForAmazonAppstoreResponse> ChargeCpForAmazonAppstoreAsync(this APIInterface api, string amazonUserId, IEnumerable<string> receiptId, IProgress<float> progress) {
      var cts = new CancellationTokenSource();

      Action throwIfCancellationRequested = () => {
        cts.Token.ThrowIfCancellationRequested();
      };

      Action<float> report = progress == null ? null : new Action<float>(progress.Report);
      // The user id string precedes the receipt sequence, followed by the same four callback
      // values as every other call here.
      var task = new Task<ChargeCpForAmazonAppstoreResponse>(success => api.ChargeCpForAmazonAppstore(
        amazonUserId,
        receiptId,
        success,
         ThrowOnError,
        throwIfCancellationRequested,
        report));
      task.Cancellation = cts;
      return task;
    }

    /// <summary>
    /// Takes no call arguments beyond the api itself; only progress is defaulted to null.
    /// </summary>
    public static Task<GetLotInfoResponse> GetLotInfoAsync(this APIInterface api) {
      return GetLotInfoAsync(api, null);
    }

    public static Task<GetLotInfoResponse> GetLotInfoAsync(this APIInterface api, IProgress<float> progress) {
      var cts = new CancellationTokenSource();

      Action throwIfCancellationRequested = () => {
        cts.Token.ThrowIfCancellationRequested();
      };

      Action<float> report = progress == null ? null : new Action<float>(progress.Report);
      // With no call arguments, the lambda passes only success, ThrowOnError, the cancellation
      // check and the report delegate.
      var task = new Task<GetLotInfoResponse>(success => api.GetLotInfo(
        success,
         ThrowOnError,
        throwIfCancellationRequested,
        report));
      task.Cancellation = cts;
      return task;
    }

    /// <summary>
    /// Overload without progress; lotId and each element of sellCardId are nullable and are
    /// forwarded without any substitution.
    /// </summary>
    public static Task<DrawLotResponse> DrawLotAsync(this APIInterface api, int? lotId, int continueCount, IEnumerable<int?> sellCardId) {
      return DrawLotAsync(api, lotId, continueCount, sellCardId, null);
    }

    public static Task<DrawLotResponse> DrawLotAsync(this APIInterface api, int? lotId, int continueCount, IEnumerable<int?> sellCardId, IProgress<float> progress) {
      var cts = new CancellationTokenSource();

      Action throwIfCancellationRequested = () => {
        cts.Token.ThrowIfCancellationRequested();
      };

      Action<float> report = progress == null ? null : new Action<float>(progress.Report);
      // Order is lotId, continueCount, sellCardId; continueCount is not range-checked, so a value
      // such as 0 or -1 goes straight to the api.
      var task = new Task<DrawLotResponse>(success => api.DrawLot(
        lotId,
        continueCount,
        sellCardId,
        success,
         ThrowOnError,
        throwIfCancellationRequested,
        report));
      task.Cancellation = cts;
      return task;
    }

    /// <summary>
    /// The card sequence is passed on exactly as the caller built it, without copying or filtering.
    /// </summary>
    public static Task<TweetLotResultResponse> TweetLotResultAsync(this APIInterface api, int lotId, IEnumerable<TweetLotCard> card) {
      return TweetLotResultAsync(api, lotId, card, null);
    }

    public static Task<TweetLotResultResponse> TweetLotResultAsync(this APIInterface api, int lotId, IEnumerable<TweetLotCard> card, IProgress<float> progress) {
      var cts = new CancellationTokenSource();

      Action throwIfCancellationRequested = () => {
        cts.Token.ThrowIfCancellationRequested();
      };

      Action<float> report = progress == null ? null : new Action<float>(progress.Report);
      // lotId precedes the card sequence in the call.
      var task = new Task<TweetLotResultResponse>(success => api.TweetLotResult(
        lotId,
        card,
        success,
         ThrowOnError,
        throwIfCancellationRequested,
        report));
      task.Cancellation = cts;
      return task;
    }

    /// <summary>
    /// Overload without progress for resetting the lot identified by lotId.
    /// </summary>
    public static Task<ResetBoxLotResponse> ResetBoxLotAsync(this APIInterface api, int lotId) {
      return ResetBoxLotAsync(api, lotId, null);
    }

    public static Task<ResetBoxLotResponse> ResetBoxLotAsync(this APIInterface api, int lotId, IProgress<float> progress) {
      var cts = new CancellationTokenSource();

      Action throwIfCancellationRequested = () => {
        cts.Token.ThrowIfCancellationRequested();
      };

      Action<float> report = progress == null ? null : new Action<float>(progress.Report);
      // The single lotId argument comes before the callbacks.
      var task = new Task<ResetBoxLotResponse>(success => api.ResetBoxLot(
        lotId,
        success,
         ThrowOnError,
        throwIfCancellationRequested,
        report));
      task.Cancellation = cts;
      return task;
    }

    /// <summary>
    /// Reads settings and takes no call arguments, so only the callbacks are passed.
    /// </summary>
    public static Task<GetPushNotificationSettingResponse> GetPushNotificationSettingAsync(this APIInterface api) {
      return GetPushNotificationSettingAsync(api, null);
    }

    public static Task<GetPushNotificationSettingResponse> GetPushNotificationSettingAsync(this APIInterface api, IProgress<float> progress) {
      var cts = new CancellationTokenSource();

      Action throwIfCancellationRequested = () => {
        cts.Token.ThrowIfCancellationRequested();
      };

      Action<float> report = progress == null ? null : new Action<float>(progress.Report);
      var task = new Task<GetPushNotificationSettingResponse>(success => api.GetPushNotificationSetting(
        success,
         ThrowOnError,
        throwIfCancellationRequested,
        report));
      task.Cancellation = cts;
      return task;
    }

    /// <summary>
    /// Overload without progress; the settings sequence is forwarded unchanged.
    /// </summary>
    public static Task<SetPushNotificationSettingResponse> SetPushNotificationSettingAsync(this APIInterface api, IEnumerable<PushNotification> pushNotification) {
      return SetPushNotificationSettingAsync(api, pushNotification, null);
    }

    public static Task<SetPushNotificationSettingResponse> SetPushNotificationSettingAsync(this APIInterface api, IEnumerable<PushNotification> pushNotification, IProgress<float> progress) {
      var cts = new CancellationTokenSource();

      Action throwIfCancellationRequested = () => {
        cts.Token.ThrowIfCancellationRequested();
      };

      Action<float> report = progress == null ? null : new Action<float>(progress.Report);
      // A null or empty pushNotification sequence is not rejected here.
      var task = new Task<SetPushNotificationSettingResponse>(success => api.SetPushNotificationSetting(
        pushNotification,
        success,
         ThrowOnError,
        throwIfCancellationRequested,
        report));
      task.Cancellation = cts;
      return task;
    }

    /// <summary>
    /// Overload without progress for the general synchronize call.
    /// </summary>
    public static Task<SynchronizeResponse> SynchronizeAsync(this APIInterface api) {
      return SynchronizeAsync(api, null);
    }

    public static Task<SynchronizeResponse> SynchronizeAsync(this APIInterface api, IProgress<float> progress) {
      var cts = new CancellationTokenSource();

      Action throwIfCancellationRequested = () => {
        cts.Token.ThrowIfCancellationRequested();
      };

      Action<float> report = progress == null ? null : new Action<float>(progress.Report);
      // Takes no call arguments; the cancellation check and report delegate are the same kind
      // built for every other call.
      var task = new Task<SynchronizeResponse>(success => api.Synchronize(
        success,
         ThrowOnError,
        throwIfCancellationRequested,
        report));
      task.Cancellation = cts;
      return task;
    }

    /// <summary>
    /// Overload without progress for the war synchronize call, which has the same shape as
    /// Synchronize.
    /// </summary>
    public static Task<WarSynchronizeResponse> WarSynchronizeAsync(this APIInterface api) {
      return WarSynchronizeAsync(api, null);
    }

    public static Task<WarSynchronizeResponse> WarSynchronizeAsync(this APIInterface api, IProgress<float> progress) {
      var cts = new CancellationTokenSource();

      Action throwIfCancellationRequested = () => {
        cts.Token.ThrowIfCancellationRequested();
      };

      Action<float> report = progress == null ? null : new Action<float>(progress.Report);
      // Only the callback values are passed.
      var task = new Task<WarSynchronizeResponse>(success => api.WarSynchronize(
        success,
         ThrowOnError,
        throwIfCancellationRequested,
        report));
      task.Cancellation = cts;
      return task;
    }

    /// <summary>
    /// Overload without progress for the strife synchronize call.
    /// </summary>
    public static Task<StrifeSynchronizeResponse> StrifeSynchronizeAsync(this APIInterface api) {
      return StrifeSynchronizeAsync(api, null);
    }

    public static Task<StrifeSynchronizeResponse> StrifeSynchronizeAsync(this APIInterface api, IProgress<float> progress) {
      var cts = new CancellationTokenSource();

      Action throwIfCancellationRequested = () => {
        cts.Token.ThrowIfCancellationRequested();
      };

      Action<float> report = progress == null ? null : new Action<float>(progress.Report);
      // Only the callback values are passed.
      var task = new Task<StrifeSynchronizeResponse>(success => api.StrifeSynchronize(
        success,
         ThrowOnError,
        throwIfCancellationRequested,
        report));
      task.Cancellation = cts;
      return task;
    }

    /// <summary>
    /// Overload without progress; unlike the other synchronize calls, this one carries a dungeonId.
    /// </summary>
    public static Task<AreaDungeonSynchronizeResponse> AreaDungeonSynchronizeAsync(this APIInterface api, int dungeonId) {
      return AreaDungeonSynchronizeAsync(api, dungeonId, null);
    }

    public static Task<AreaDungeonSynchronizeResponse> AreaDungeonSynchronizeAsync(this APIInterface api, int dungeonId, IProgress<float> progress) {
      var cts = new CancellationTokenSource();

      Action throwIfCancellationRequested = () => {
        cts.Token.ThrowIfCancellationRequested();
      };

      Action<float> report = progress == null ? null : new Action<float>(progress.Report);
      // dungeonId is placed ahead of the callbacks and is not validated here.
      var task = new Task<AreaDungeonSynchronizeResponse>(success => api.AreaDungeonSynchronize(
        dungeonId,
        success,
         ThrowOnError,
        throwIfCancellationRequested,
        report));
      task.Cancellation = cts;
      return task;
    }

    /// <summary>
    /// Overload without progress that takes three strings describing the resource request.
    /// </summary>
    public static Task<GetResourceInfoResponse> GetResourceInfoAsync(this APIInterface api, string version, string target, string language) {
      return GetResourceInfoAsync(api, version, target, language, null);
    }

    public static Task<GetResourceInfoResponse> GetResourceInfoAsync(this APIInterface api, string version, string target, string language, IProgress<float> progress) {
      var cts = new CancellationTokenSource();

      Action throwIfCancellationRequested = () => {
        cts.Token.ThrowIfCancellationRequested();
      };

      Action<float> report = progress == null ? null : new Action<float>(progress.Report);
      // version, target and language are all strings, so the compiler cannot catch a swap; they
      // must stay in this order.
      var task = new Task<GetResourceInfoResponse>(success => api.GetResourceInfo(
        version,
        target,
        language,
        success,
         ThrowOnError,
        throwIfCancellationRequested,
        report));
      task.Cancellation = cts;
      return task;
    }

    /// <summary>
    /// Overload without progress; worldIds is forwarded without being enumerated, so a lazily built
    /// sequence is first evaluated wherever the api consumes it.
    /// </summary>
    public static Task<GetWorldSettingMasterResponse> GetWorldSettingMasterAsync(this APIInterface api, IEnumerable<int> worldIds) {
      return GetWorldSettingMasterAsync(api, worldIds, null);
    }

    public static Task<GetWorldSettingMasterResponse> GetWorldSettingMasterAsync(this APIInterface api, IEnumerable<int> worldIds, IProgress<float> progress) {
      var cts = new CancellationTokenSource();

      Action throwIfCancellationRequested = () => {
        cts.Token.ThrowIfCancellationRequested();
      };

      Action<float> report = progress == null ? null : new Action<float>(progress.Report);
      // The id sequence comes before the callbacks.
      var task = new Task<GetWorldSettingMasterResponse>(success => api.GetWorldSettingMaster(
        worldIds,
        success,
         ThrowOnError,
        throwIfCancellationRequested,
        report));
      task.Cancellation = cts;
      return task;
    }

    /// <summary>
    /// cardNumber is nullable, and null is passed on as null rather than replaced with a default.
    /// </summary>
    public static Task<GetCardCharacterMasterResponse> GetCardCharacterMasterAsync(this APIInterface api, int? cardNumber) {
      return GetCardCharacterMasterAsync(api, cardNumber, null);
    }

    public static Task<GetCardCharacterMasterResponse> GetCardCharacterMasterAsync(this APIInterface api, int? cardNumber, IProgress<float> progress) {
      var cts = new CancellationTokenSource();

      Action throwIfCancellationRequested = () => {
        cts.Token.ThrowIfCancellationRequested();
      };

      Action<float> report = progress == null ? null : new Action<float>(progress.Report);
      // The single nullable argument precedes the callbacks.
      var task = new Task<GetCardCharacterMasterResponse>(success => api.GetCardCharacterMaster(
        cardNumber,
        success,
         ThrowOnError,
        throwIfCancellationRequested,
        report));
      task.Cancellation = cts;
      return task;
    }

    /// <summary>
    /// Mirrors GetCardCharacterMasterAsync with the same nullable cardNumber, but targets the api's
    /// NPC variant.
    /// </summary>
    public static Task<GetNPCCardCharacterMasterResponse> GetNPCCardCharacterMasterAsync(this APIInterface api, int? cardNumber) {
      return GetNPCCardCharacterMasterAsync(api, cardNumber, null);
    }

    public static Task<GetNPCCardCharacterMasterResponse> GetNPCCardCharacterMasterAsync(this APIInterface api, int? cardNumber, IProgress<float> progress) {
      var cts = new CancellationTokenSource();

      Action throwIfCancellationRequested = () => {
        cts.Token.ThrowIfCancellationRequested();
      };

      Action<float> report = progress == null ? null : new Action<float>(progress.Report);
      // Same argument layout as the non-NPC call above.
      var task = new Task<GetNPCCardCharacterMasterResponse>(success => api.GetNPCCardCharacterMaster(
        cardNumber,
        success,
         ThrowOnError,
        throwIfCancellationRequested,
        report));
      task.Cancellation = cts;
      return task;
    }

    /// <summary>
    /// Overload without progress; it forwards to the two-argument form with a null progress, like
    /// every short overload here.
    /// </summary>
    public static Task<GetCardAbilityMasterResponse> GetCardAbilityMasterAsync(this APIInterface api) {
      return GetCardAbilityMasterAsync(api, null);
    }
  }
}
