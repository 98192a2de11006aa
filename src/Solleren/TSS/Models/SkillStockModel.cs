/*
 * Manages skill stock through server calls and caches the stock list locally. GetSkillStock serves
 * the cached list once loaded and fetches it otherwise. Reserving or attaching a stocked skill
 * clears the loaded flag so the next GetSkillStock refetches. Those two calls also write the
 * returned cards into the given card model and raise OnUpdateCard. Deleting shows a busy
 * indicator, replaces the list with the server's, and raises OnUpdateSkillStock. SkillStockCount
 * is set both from the list length and from CheckSkillStock's StockQuantity, so the most recent of
 * these calls decides its value.
 */
using Solleren.Extensions;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using LitJson.Solleren;
using System;
using System.Collections.Generic;
using UnityEngine;


namespace Solleren.TSS.Models
{
    public class SkillStockModel : ModelBase
    {
        /// <summary>
        /// 単体でのスキルストック数
        /// </summary>
        public int SkillStockCount { get; private set; }

        /// <summary>
        /// Raised only by DeleteSkillStock, while OnUpdateCard is raised after successful reserve
        /// and attach calls.
        /// </summary>
        public Action<List<SkillStock>> OnUpdateSkillStock;
        public Action OnUpdateCard;

        /// <summary>
        /// Cache flag for stockSkillList: true after a successful fetch, reset by reserve and
        /// attach so stale lists are refetched.
        /// </summary>
        private bool isStockListLoaded = false;
        private List<SkillStock> stockSkillList = new List<SkillStock>();

        public SkillStockModel(GameModel game) : base(game)
        {
            this.stockSkillList = new List<SkillStock>();
        }

        /// <summary>
        /// 所持可能最大の所持数を返す
        /// </summary>
        public int GetMaxStockNum()
        {
            // The limit comes from master data rather than from any server response here.
            return this.Game.Master.SmallMasters.Data.SkillStockLimit;
        }


        /// <summary>
        /// スキルストックを予約します
        /// </summary>
        public Solleren.IteratorTasks.Task<RPC.ReserveSkillStockResponse> ReserveSkillStock(CardModelBase cardModel, int cardId, int skillId, bool isEnchantStock)
        {
            var response = Game.Api.ReserveSkillStockAsync(cardId, skillId, isEnchantStock).OnComplete((t) =>
            {
                if (t.Error == null)
                {
                    // Cleared before the cards are replaced, because the server-side stock list
                    // changed and the cached copy is now stale.
                    isStockListLoaded = false;
                    foreach (var card in t.Result.Cards)
                    {
                        // Null entries in the returned cards are skipped.
                        if (card != null)
                            cardModel.Cards.Replace(card);
                    }
                    OnUpdateCard.TryInvoke();
                }
            });
            Game.StartTask(response);
            return response;
        }


        /// <summary>
        /// ストック済みのスキルを設定します
        /// </summary>
        public Solleren.IteratorTasks.Task<UnionAddSkillStockResponse> UnionAddSkillStock(CardModelBase cardModel, int cardId, int stockId)
        {
            var response = Game.Api.UnionAddSkillStockAsync(cardId, stockId).OnComplete((t) =>
            {
                if (t.Error == null)
                {
                    // Same invalidation as for reserving, since attaching a stock consumes it on
                    // the server.
                    isStockListLoaded = false;
                    foreach (var card in t.Result.Cards)
                    {
                        if (card != null)
                            cardModel.Cards.Replace(card);
                    }
                    OnUpdateCard.TryInvoke();
                }
            });
            Game.StartTask(response);
            return response;
        }


        /// <summary>
        /// スキルストック情報を取得します
        /// </summary>
        public void GetSkillStock(Action<List<SkillStock>> callback)
        {
            // A cached list reaches the callback synchronously, and a fetch reaches it only on
            // success. On an error the callback never runs and the flag stays false, so the next
            // call retries.
            if (!this.isStockListLoaded)
            {
                var response = Game.Api.GetSkillStockAsync().OnComplete((t) =>
                {
                    if (t.Error == null)
                    {
                        this.isStockListLoaded = true;
                        this.stockSkillList = t.Result.SkillStock;
                        this.SkillStockCount = this.stockSkillList.Count;
                        callback(this.stockSkillList);
                    }
                });
                Game.StartTask(response);
            }
            else
            {
                callback(this.stockSkillList);
            }
        }

        /// <summary>
        /// 指定したカードのスキルストック情報を取得します
        /// </summary>
        public void CheckSkillStock(int cardId, int skillId, Action<CheckSkillStockResponse> callback)
        {
            var response = Game.Api.CheckSkillStockAsync(cardId, skillId).OnComplete((t) =>
            {
                if (t.Error == null)
                {
                    // Overwrites the count with the server's quantity for this card and skill,
                    // which need not equal the cached list's length.
                    this.SkillStockCount = t.Result.StockQuantity;
                    callback(t.Result);
                }
            });
            Game.StartTask(response);
        }

        /// <summary>
        /// スキルストックを削除する
        /// </summary>
        public Solleren.IteratorTasks.Task<DeleteSkillStockResponse> DeleteSkillStock(int stockId)
        {
            // The indicator ends inside the completion handler before the error check, so it is
            // closed whether the delete succeeds or fails.
            GameModel.Current.IndicatorController.BeginIndicator();

            var response = Game.Api.DeleteSkillStockAsync(stockId).OnComplete((t) =>
            {
                GameModel.Current.IndicatorController.EndIndicator();

                if (t.Error == null)
                {
                    // The loaded flag is left as it was, so an unloaded cache still refetches on
                    // the next GetSkillStock even though the list was just replaced.
                    this.stockSkillList = t.Result.SkillStock;
                    this.SkillStockCount = this.stockSkillList.Count;
                    if (this.OnUpdateSkillStock != null)
                        this.OnUpdateSkillStock(this.stockSkillList);
                }
            });
            Game.StartTask(response);
            return response;
        }
    }
}
