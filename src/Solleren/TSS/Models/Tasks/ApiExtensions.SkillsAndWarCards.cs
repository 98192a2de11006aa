/*
 * Wraps callback-style APIInterface calls for union skills, skill stock, war and strife card
 * decks, facilities and troop return as Task<T> objects from Solleren.IteratorTasks;
 * System.Threading.Tasks is not imported, so that is the Task used here. Each full overload builds
 * a fresh CancellationTokenSource, a checkpoint delegate that throws once that source is
 * cancelled, and a progress delegate. It then constructs a task whose body calls the matching API
 * method with the task's success callback, ThrowOnError as the error callback, the checkpoint and
 * the progress delegate. The source is stored on the task's Cancellation property so the caller
 * can cancel through the task. Each shorter overload only forwards with a null progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models.Tasks
{
    using Solleren.IteratorTasks;
    public static partial class ApiExtensions
    {
        /// <summary>
        /// ユニオンスキル在庫有効（非同期処理版）
        /// </summary>
        public static Task<UnionAddSkillStockResponse> UnionAddSkillStockAsync(this APIInterface api, int cardId, int stockId, IProgress<float> progress)
        {
            // A new source per call means cancelling one returned task cannot affect another. The
            // lambdas below capture this local, so the checkpoint and the task's Cancellation
            // always refer to the same source.
            var cts = new CancellationTokenSource();
            // Handed to the API as a polling hook. Before cancellation, invoking it does nothing.
            // After the source is cancelled, ThrowIfCancellationRequested throws
            // OperationCanceledException from inside whatever API code invoked it.
            System.Action checkpoint = () => cts.Token.ThrowIfCancellationRequested();
            // With a progress object, the method group binds to that instance's Report, so a value
            // the API passes, such as 0.5f, reaches it directly. Without one, the API receives
            // null rather than an empty delegate. The cast gives the conditional a delegate type,
            // since neither null nor a method group has one on its own.
            System.Action<float> report = (progress != null) ? progress.Report : (System.Action<float>)null;
            // The body receives the task's success callback and hands it to the API as the result
            // callback, with ThrowOnError as the error callback. This method only builds the task;
            // when the body runs is decided by the Task type, not here.
            var task = new Task<UnionAddSkillStockResponse>(success => api.UnionAddSkillStock(cardId, stockId, success, ThrowOnError, checkpoint, report));
            // The source is attached before the task is returned, so any caller holding the task
            // can reach the same source that the checkpoint watches.
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// ユニオンスキル限界突破（非同期処理版）
        /// </summary>
        public static Task<UnionSkillLimitBreakResponse> UnionSkillLimitBreakAsync(this APIInterface api, int skillId, int baseCardId, int materialCardId)
        {
            // Progress-free form: forwards a null IProgress<float>, so the full overload ends up
            // giving the API a null report delegate.
            return UnionSkillLimitBreakAsync(api, skillId, baseCardId, materialCardId, null);
        }

        /// <summary>
        /// ユニオンスキル限界突破（非同期処理版）
        /// </summary>
        public static Task<UnionSkillLimitBreakResponse> UnionSkillLimitBreakAsync(this APIInterface api, int skillId, int baseCardId, int materialCardId, IProgress<float> progress)
        {
            // Same pattern as UnionAddSkillStockAsync: one fresh source per returned task, shared
            // by the checkpoint below and the task's Cancellation.
            var cts = new CancellationTokenSource();
            System.Action checkpoint = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = (progress != null) ? progress.Report : (System.Action<float>)null;
            // The ids go to the API in the order skillId, baseCardId, materialCardId. All three
            // are int, so a swap would still compile; this order is what ties each value to its
            // meaning.
            var task = new Task<UnionSkillLimitBreakResponse>(success => api.UnionSkillLimitBreak(skillId, baseCardId, materialCardId, success, ThrowOnError, checkpoint, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// ユニオンスキル付与（非同期処理版）
        /// </summary>
        public static Task<UnionSkillEnchantResponse> UnionSkillEnchantAsync(this APIInterface api, int skillId, int baseCardId, int materialCardId)
        {
            // Forwards with null progress, keeping the three int arguments in the same order.
            return UnionSkillEnchantAsync(api, skillId, baseCardId, materialCardId, null);
        }

        /// <summary>
        /// ユニオンスキル付与（非同期処理版）
        /// </summary>
        public static Task<UnionSkillEnchantResponse> UnionSkillEnchantAsync(this APIInterface api, int skillId, int baseCardId, int materialCardId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action checkpoint = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = (progress != null) ? progress.Report : (System.Action<float>)null;
            // As with the limit-break call, the three int ids cannot be told apart by type, so
            // only this argument order maps each one to its parameter in UnionSkillEnchant.
            var task = new Task<UnionSkillEnchantResponse>(success => api.UnionSkillEnchant(skillId, baseCardId, materialCardId, success, ThrowOnError, checkpoint, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// ユニオンスキル在庫一覧（非同期処理版）
        /// </summary>
        public static Task<GetSkillStockResponse> GetSkillStockAsync(this APIInterface api)
        {
            // Example: GetSkillStockAsync(api) calls GetSkillStockAsync(api, null). There the
            // conditional picks null for report, so GetSkillStock gets no progress delegate.
            return GetSkillStockAsync(api, null);
        }

        /// <summary>
        /// ユニオンスキル在庫一覧（非同期処理版）
        /// </summary>
        public static Task<GetSkillStockResponse> GetSkillStockAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action checkpoint = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = (progress != null) ? progress.Report : (System.Action<float>)null;
            // No request arguments: the lambda captures only api and the two delegates built just
            // above, plus the success callback the task supplies.
            var task = new Task<GetSkillStockResponse>(success => api.GetSkillStock(success, ThrowOnError, checkpoint, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// ユニオンスキル在庫制限チェック（非同期処理版）
        /// </summary>
        public static Task<CheckSkillStockResponse> CheckSkillStockAsync(this APIInterface api, int cardId, int skillId)
        {
            // Forwards cardId and skillId unchanged, with null progress.
            return CheckSkillStockAsync(api, cardId, skillId, null);
        }

        /// <summary>
        /// ユニオンスキル在庫制限チェック（非同期処理版）
        /// </summary>
        public static Task<CheckSkillStockResponse> CheckSkillStockAsync(this APIInterface api, int cardId, int skillId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action checkpoint = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = (progress != null) ? progress.Report : (System.Action<float>)null;
            // cardId comes before skillId here, the reverse of DeleteSkill and DeleteSkillEnchant,
            // which take skillId first. Both are int, so callers must keep each method's own
            // order.
            var task = new Task<CheckSkillStockResponse>(success => api.CheckSkillStock(cardId, skillId, success, ThrowOnError, checkpoint, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// ユニオンスキル在庫破棄（非同期処理版）
        /// </summary>
        public static Task<DeleteSkillStockResponse> DeleteSkillStockAsync(this APIInterface api, int stockId)
        {
            // Forwards the single stockId with null progress.
            return DeleteSkillStockAsync(api, stockId, null);
        }

        /// <summary>
        /// ユニオンスキル在庫破棄（非同期処理版）
        /// </summary>
        public static Task<DeleteSkillStockResponse> DeleteSkillStockAsync(this APIInterface api, int stockId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action checkpoint = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = (progress != null) ? progress.Report : (System.Action<float>)null;
            // stockId is the only request argument and is passed to DeleteSkillStock unchanged.
            var task = new Task<DeleteSkillStockResponse>(success => api.DeleteSkillStock(stockId, success, ThrowOnError, checkpoint, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// ユニオンスキル破棄（非同期処理版）
        /// </summary>
        public static Task<DeleteSkillResponse> DeleteSkillAsync(this APIInterface api, int skillId, int cardId, bool chargeFlg)
        {
            // chargeFlg is forwarded unchanged alongside the two ids; its effect is decided by
            // DeleteSkill.
            return DeleteSkillAsync(api, skillId, cardId, chargeFlg, null);
        }

        /// <summary>
        /// ユニオンスキル破棄（非同期処理版）
        /// </summary>
        public static Task<DeleteSkillResponse> DeleteSkillAsync(this APIInterface api, int skillId, int cardId, bool chargeFlg, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action checkpoint = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = (progress != null) ? progress.Report : (System.Action<float>)null;
            // The order into DeleteSkill is skillId, cardId, chargeFlg, then the four callbacks
            // that every call in this file passes.
            var task = new Task<DeleteSkillResponse>(success => api.DeleteSkill(skillId, cardId, chargeFlg, success, ThrowOnError, checkpoint, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// ユニオンスキル付与キャンセル（非同期処理版）
        /// </summary>
        public static Task<DeleteSkillEnchantResponse> DeleteSkillEnchantAsync(this APIInterface api, int skillId, int cardId)
        {
            // Forwards skillId and cardId with null progress.
            return DeleteSkillEnchantAsync(api, skillId, cardId, null);
        }

        /// <summary>
        /// ユニオンスキル付与キャンセル（非同期処理版）
        /// </summary>
        public static Task<DeleteSkillEnchantResponse> DeleteSkillEnchantAsync(this APIInterface api, int skillId, int cardId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action checkpoint = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = (progress != null) ? progress.Report : (System.Action<float>)null;
            // Same argument shape as DeleteSkill minus the flag: skillId, then cardId.
            var task = new Task<DeleteSkillEnchantResponse>(success => api.DeleteSkillEnchant(skillId, cardId, success, ThrowOnError, checkpoint, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// 出陣カードのセット（非同期処理版）
        /// </summary>
        public static Task<SetWarCardsResponse> SetWarCardsAsync(this APIInterface api, IEnumerable<int?> cardIds)
        {
            // The element type is int?, so cardIds may hold null entries; they are forwarded
            // unchanged.
            return SetWarCardsAsync(api, cardIds, null);
        }

        /// <summary>
        /// 出陣カードのセット（非同期処理版）
        /// </summary>
        public static Task<SetWarCardsResponse> SetWarCardsAsync(this APIInterface api, IEnumerable<int?> cardIds, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action checkpoint = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = (progress != null) ? progress.Report : (System.Action<float>)null;
            // cardIds is neither enumerated nor copied here. The lambda holds the same sequence
            // reference, so enumeration happens only when SetWarCards reads it. Changes to a
            // mutable collection or a lazy query made before then are therefore visible to the
            // API.
            var task = new Task<SetWarCardsResponse>(success => api.SetWarCards(cardIds, success, ThrowOnError, checkpoint, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// 戦争カードのセット（非同期処理版）
        /// </summary>
        public static Task<SetStrifeCardsResponse> SetStrifeCardsAsync(this APIInterface api, IEnumerable<int?> cardIds)
        {
            // Forwards the same sequence reference with null progress.
            return SetStrifeCardsAsync(api, cardIds, null);
        }

        /// <summary>
        /// 戦争カードのセット（非同期処理版）
        /// </summary>
        public static Task<SetStrifeCardsResponse> SetStrifeCardsAsync(this APIInterface api, IEnumerable<int?> cardIds, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action checkpoint = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = (progress != null) ? progress.Report : (System.Action<float>)null;
            // Mirrors SetWarCardsAsync; the two differ only in the API method called and the
            // response type produced.
            var task = new Task<SetStrifeCardsResponse>(success => api.SetStrifeCards(cardIds, success, ThrowOnError, checkpoint, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// 出陣カード一覧の取得（非同期処理版）
        /// </summary>
        public static Task<GetWarCardsResponse> GetWarCardsAsync(this APIInterface api)
        {
            // Forwards with null progress; the request itself carries no arguments.
            return GetWarCardsAsync(api, null);
        }

        /// <summary>
        /// 出陣カード一覧の取得（非同期処理版）
        /// </summary>
        public static Task<GetWarCardsResponse> GetWarCardsAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action checkpoint = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = (progress != null) ? progress.Report : (System.Action<float>)null;
            // Only the success callback and the three shared delegates reach GetWarCards.
            var task = new Task<GetWarCardsResponse>(success => api.GetWarCards(success, ThrowOnError, checkpoint, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// 戦争カード一覧の取得（非同期処理版）
        /// </summary>
        public static Task<GetStrifeCardsResponse> GetStrifeCardsAsync(this APIInterface api)
        {
            // Forwards with null progress, like GetWarCardsAsync.
            return GetStrifeCardsAsync(api, null);
        }

        /// <summary>
        /// 戦争カード一覧の取得（非同期処理版）
        /// </summary>
        public static Task<GetStrifeCardsResponse> GetStrifeCardsAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action checkpoint = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = (progress != null) ? progress.Report : (System.Action<float>)null;
            // The strife counterpart of GetWarCards, with the same argument list.
            var task = new Task<GetStrifeCardsResponse>(success => api.GetStrifeCards(success, ThrowOnError, checkpoint, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// 出陣カード編成用のカード一覧（非同期処理版）
        /// </summary>
        public static Task<GetCardsForWarDeckBuildingResponse> GetCardsForWarDeckBuildingAsync(this APIInterface api)
        {
            // Forwards with null progress.
            return GetCardsForWarDeckBuildingAsync(api, null);
        }

        /// <summary>
        /// 出陣カード編成用のカード一覧（非同期処理版）
        /// </summary>
        public static Task<GetCardsForWarDeckBuildingResponse> GetCardsForWarDeckBuildingAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action checkpoint = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = (progress != null) ? progress.Report : (System.Action<float>)null;
            // Like the other argument-free reads here, only the task's success callback and the
            // shared delegates are passed.
            var task = new Task<GetCardsForWarDeckBuildingResponse>(success => api.GetCardsForWarDeckBuilding(success, ThrowOnError, checkpoint, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// 戦争カード編成用のカード一覧（非同期処理版）
        /// </summary>
        public static Task<GetCardsForStrifeDeckBuildingResponse> GetCardsForStrifeDeckBuildingAsync(this APIInterface api)
        {
            // Forwards with null progress.
            return GetCardsForStrifeDeckBuildingAsync(api, null);
        }

        /// <summary>
        /// 戦争カード編成用のカード一覧（非同期処理版）
        /// </summary>
        public static Task<GetCardsForStrifeDeckBuildingResponse> GetCardsForStrifeDeckBuildingAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action checkpoint = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = (progress != null) ? progress.Report : (System.Action<float>)null;
            // The strife counterpart of the war deck-building list; the argument list is
            // identical.
            var task = new Task<GetCardsForStrifeDeckBuildingResponse>(success => api.GetCardsForStrifeDeckBuilding(success, ThrowOnError, checkpoint, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// 戦争から遷移するフッター操作に必要なパラメータ取得
        /// </summary>
        public static Task<GetTransitionFromWarFooterResponse> GetTransitionFromWarFooterAsync(this APIInterface api)
        {
            // Forwards with null progress.
            return GetTransitionFromWarFooterAsync(api, null);
        }

        /// <summary>
        /// 戦争から遷移するフッター操作に必要なパラメータ取得
        /// </summary>
        public static Task<GetTransitionFromWarFooterResponse> GetTransitionFromWarFooterAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action checkpoint = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = (progress != null) ? progress.Report : (System.Action<float>)null;
            // The task yields the parameters needed for footer transitions from war, through
            // GetTransitionFromWarFooterResponse.
            var task = new Task<GetTransitionFromWarFooterResponse>(success => api.GetTransitionFromWarFooter(success, ThrowOnError, checkpoint, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// 施設の建設（非同期処理版）
        /// </summary>
        public static Task<BuildFacilityResponse> BuildFacilityAsync(this APIInterface api, int villageId, int panelId, int? facilityId, bool useCp)
        {
            // facilityId is int?, so a null value passes through both overloads as null; useCp is
            // forwarded as is.
            return BuildFacilityAsync(api, villageId, panelId, facilityId, useCp, null);
        }

        /// <summary>
        /// 施設の建設（非同期処理版）
        /// </summary>
        public static Task<BuildFacilityResponse> BuildFacilityAsync(this APIInterface api, int villageId, int panelId, int? facilityId, bool useCp, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action checkpoint = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = (progress != null) ? progress.Report : (System.Action<float>)null;
            // The order is villageId, panelId, facilityId, useCp. villageId and panelId are both
            // int, so swapping them would compile silently.
            var task = new Task<BuildFacilityResponse>(success => api.BuildFacility(villageId, panelId, facilityId, useCp, success, ThrowOnError, checkpoint, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// 施設の撤去（非同期処理版）
        /// </summary>
        public static Task<RemoveFacilityResponse> RemoveFacilityAsync(this APIInterface api, int villageId, int panelId)
        {
            // Forwards villageId and panelId with null progress.
            return RemoveFacilityAsync(api, villageId, panelId, null);
        }

        /// <summary>
        /// 施設の撤去（非同期処理版）
        /// </summary>
        public static Task<RemoveFacilityResponse> RemoveFacilityAsync(this APIInterface api, int villageId, int panelId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action checkpoint = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = (progress != null) ? progress.Report : (System.Action<float>)null;
            // The same village and panel pair as BuildFacility, without the facility id or the
            // useCp flag.
            var task = new Task<RemoveFacilityResponse>(success => api.RemoveFacility(villageId, panelId, success, ThrowOnError, checkpoint, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// 施設の建設キャンセル（非同期処理版）
        /// </summary>
        public static Task<CancelQueueFacilityResponse> CancelQueueFacilityAsync(this APIInterface api, int queueId)
        {
            // Forwards queueId with null progress.
            return CancelQueueFacilityAsync(api, queueId, null);
        }

        /// <summary>
        /// 施設の建設キャンセル（非同期処理版）
        /// </summary>
        public static Task<CancelQueueFacilityResponse> CancelQueueFacilityAsync(this APIInterface api, int queueId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action checkpoint = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = (progress != null) ? progress.Report : (System.Action<float>)null;
            // queueId is the only request argument.
            var task = new Task<CancelQueueFacilityResponse>(success => api.CancelQueueFacility(queueId, success, ThrowOnError, checkpoint, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// 兵士の即時帰還（非同期処理版）
        /// </summary>
        public static Task<ReturnTroopsNowResponse> ReturnTroopsNowAsync(this APIInterface api, int queueId)
        {
            // Forwards queueId with null progress.
            return ReturnTroopsNowAsync(api, queueId, null);
        }

        /// <summary>
        /// 兵士の即時帰還（非同期処理版）
        /// </summary>
        public static Task<ReturnTroopsNowResponse> ReturnTroopsNowAsync(this APIInterface api, int queueId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            System.Action checkpoint = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = (progress != null) ? progress.Report : (System.Action<float>)null;
            // Same shape as CancelQueueFacility: a single queueId, then the shared callbacks.
            var task = new Task<ReturnTroopsNowResponse>(success => api.ReturnTroopsNow(queueId, success, ThrowOnError, checkpoint, report));
            task.Cancellation = cts;
            return task;
        }

        /// <summary>
        /// 兵士の即時帰還（非同期処理版）
        /// </summary>
        public static Task<ReturnWarTroopsNowResponse> ReturnWarTroopsNowAsync(this APIInterface api, int queueId)
        {
            // Only forwarding happens here: queueId and a null progress go to the overload that
            // takes IProgress<float> and yields ReturnWarTroopsNowResponse.
            return ReturnWarTroopsNowAsync(api, queueId, null);
        }
    }
}
