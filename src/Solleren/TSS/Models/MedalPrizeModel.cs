/*
 * Caches the medal prize list fetched through Game.Api, serves sorted pages of it, and keeps it
 * current after exchanges. GetMedalPrizeList loads once and afterwards answers from the cache.
 * ExchangeMedalPrize swaps in the server's copy of the exchanged prize, drops exhausted prizes and
 * reapplies the last sort order. GetMedalPrizeSorted filters, pages and re-sorts only when a
 * different order is asked for. All three share MedalPrizeList and SortOrder, so the other two see
 * an empty list until a load has succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// ポイント交換所画面で扱うメダル景品情報を管理するクラス
    /// </summary>
    public class MedalPrizeModel : ModelBase
    {
        /// <summary>
        /// Set only after a successful fetch. A failed request leaves it false, so the next
        /// GetMedalPrizeList call asks the server again.
        /// </summary>
        private bool isMedalPrizeListLoaded;
        /// <summary>
        /// Changed only by GetMedalPrizeSorted after it re-sorts. ExchangeMedalPrize reads it to
        /// restore the same order.
        /// </summary>
        public MedalPrizeSortOrder SortOrder
        {
            get { return sortOrder; }
            private set { sortOrder = value; }
        }

        // "別の画面で交換してから" or "別のソート方法で再取得してから" ポイント交換所に戻った場合、
        // ソート方法を保持しておいて、もし変更時には再ソートするために使用。
        // Defaultは存在は仕様にないので便宜的に None としている。
        private MedalPrizeSortOrder sortOrder = MedalPrizeSortOrder.None;

        /// <summary>
        /// 国交換所の景品一覧を保持。
        /// </summary>
        private List<MedalPrizeItem> MedalPrizeList { get; set; }

        /// <summary>
        /// カード景品の種類。
        /// </summary>
        public enum PrizeType
        {
            /// <summary>
            /// Compared with a prize's PrizeType by casting through int, so Card matches 0 and
            /// Ticket matches 1.
            /// </summary>
            Card,
            Ticket,
        }

        public enum MedalPrizeSortOrder
        {
            // ユーザ購入記録なし & 景品コスト順
            Cost_Id_Ascending,
            Cost_Id_Descending,
            // ユーザ購入記録あり
            Exchange_Ascending,
            // 交換所アイテム・景品コスト順
            Card_Cost_Ascending,
            Ticket_Cost_Ascending,
            // 新着順(登録日・景品コスト順)
            Recent_Id,
            /// <summary>
            /// None matches no branch in SortMedalPrizeList, so sorting with it treats every pair
            /// as equal.
            /// </summary>
            None,
        }

        public MedalPrizeModel(GameModel game) : base(game)
        {
            // Starts empty, so paging before a load returns no items and a page count of 0.
            this.MedalPrizeList = new List<MedalPrizeItem>();
        }

        /// <summary>
        /// 国交換所の景品情報一覧を取得します。
        /// </summary>
        /// <param name="callback"></param>
        public void GetMedalPrizeList(Action<List<MedalPrizeItem>> callback)
        {
            if (!isMedalPrizeListLoaded)
            {
                var task = Game.Api.GetMedalPrizeListAsync().OnComplete(t =>
                {
                    // On error the callback is never called and nothing is cached.
                    if (t.Error == null)
                    {
                        isMedalPrizeListLoaded = true;
                        this.MedalPrizeList = t.Result.MedalPrizes;
                        callback(MedalPrizeList);
                    }
                });
                // The callback runs when the task completes, not before this method returns.
                Game.StartTask(task);
            }
            else
            {
                // The callback runs synchronously and receives the cached list instance itself, so
                // changes the caller makes to it alter the cache.
                callback(MedalPrizeList);
            }
        }

        /// <summary>
        /// 景品交換APIを呼び出し、キャッシュしている情報を更新します。
        /// </summary>
        /// <param name="prizeId"></param>
        public Task<ExchangeMedalPrizeResponse> ExchangeMedalPrize(int prizeId)
        {
            // The same task that is started here is returned, so callers can watch for completion
            // or errors without starting it again.
            var task = Game.Api.ExchangeMedalPrizeAsync(prizeId).OnComplete(t =>
            {
                if (t.Error == null)
                {
                    // 所持ポイント更新
                    GameModel.Current.User.UserPoint = t.Result.UserPoint;

                    // SingleOrDefault throws if more than one cached prize shares the PrizeId. If
                    // none matches, only the user's points are updated.
                    var prize = MedalPrizeList.Where(mp => mp.PrizeId.Equals(t.Result.MedalPrize.PrizeId)).SingleOrDefault();
                    if (prize != null)
                    {
                        MedalPrizeList.Remove(prize);
                        // The updated prize is appended at the end, and the SortMedalPrizeList
                        // call below moves it back into position.
                        MedalPrizeList.Add(t.Result.MedalPrize);

                        // 交換回数0以下は取り除く。
                        MedalPrizeList = MedalPrizeList.FindAll(mp => !mp.ExchangeCount.HasValue || (mp.ExchangeCount.HasValue && mp.ExchangeCount.Value > 0));

                        // ソート順を再適用して維持する。
                        SortMedalPrizeList(SortOrder);
                    }
                }
            });
            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// ソート済のメダル景品情報を取得します。
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<MedalPrizeItem> GetMedalPrizeSorted(MedalPrizeSortOrder sortOrder, int pageIndex, int pageSize, out int pageCount)
        {
            // 交換回数0以下は取り除く。
            MedalPrizeList = MedalPrizeList.FindAll(t => !t.ExchangeCount.HasValue || (t.ExchangeCount.HasValue && t.ExchangeCount.Value > 0));

            // For example, 25 remaining prizes with pageSize 10 give 3 pages, and pageIndex 2
            // skips 20 and returns the last 5. The count is taken after filtering but before any
            // re-sort.
            pageCount = (int)Math.Ceiling(MedalPrizeList.Count() / (float)pageSize);

            // 表示データの開始位置
            var skipIndex = pageIndex * pageSize;

            // ソート方法が変更された場合は、再ソートしてから返却する
            if (SortOrder != sortOrder)
            {
                // The list is sorted before SortOrder is updated, so ExchangeMedalPrize later
                // reapplies the same order.
                SortMedalPrizeList(sortOrder);
                SortOrder = sortOrder;
            }

            // A pageIndex past the last page returns an empty list.
            return MedalPrizeList.Skip(skipIndex).Take(pageSize).ToList();
        }

        /// <summary>
        /// メダル景品情報の一覧を指定されたソート順でソートします。
        /// </summary>
        /// <param name="sortOrder"></param>
        private void SortMedalPrizeList(MedalPrizeSortOrder sortOrder)
        {
            // Sorts the shared list in place. List.Sort is not stable, so each branch breaks ties
            // explicitly.
            MedalPrizeList.Sort((a, b) =>
            {
                // List.Sort may compare an element with itself, and the branches below never
                // return 0, so the same object is reported as equal here.
                if (ReferenceEquals(a, b)) return 0;
                // Lower cost first, and for equal cost the smaller PrizeId comes first. For
                // example, (cost 100, id 5), (100, 3) and (50, 9) sort as 9, 3, 5.
                if (sortOrder == MedalPrizeSortOrder.Cost_Id_Ascending)
                {
                    if (a.PrizeCost == b.PrizeCost)
                    {
                        return a.PrizeId >= b.PrizeId ? 1 : -1;
                    }
                    return a.PrizeCost >= b.PrizeCost ? 1 : -1;
                }
                else if (sortOrder == MedalPrizeSortOrder.Cost_Id_Descending)
                {
                    // Higher cost first, and for equal cost the larger PrizeId comes first.
                    if (a.PrizeCost == b.PrizeCost)
                    {
                        return a.PrizeId <= b.PrizeId ? 1 : -1;
                    }
                    return a.PrizeCost < b.PrizeCost ? 1 : -1;
                }
                else if (sortOrder == MedalPrizeSortOrder.Exchange_Ascending)
                {
                    if (a.ExchangeCount != b.ExchangeCount)
                    {
                        return a.PrizeCost < b.PrizeCost ? 1 : -1;
                    }
                    else
                    {
                        return a.PrizeId <= b.PrizeId ? 1 : -1;
                    }
                }
                else if (sortOrder == MedalPrizeSortOrder.Card_Cost_Ascending)
                {
                    // Cards come before tickets, and within one type the lower cost comes first.
                    if (a.PrizeType != b.PrizeType)
                    {
                        return (PrizeType)(int)a.PrizeType == PrizeType.Card ? -1 : 1;
                    }
                    else
                    {
                        return a.PrizeCost >= b.PrizeCost ? 1 : -1;
                    }
                }
                else if (sortOrder == MedalPrizeSortOrder.Ticket_Cost_Ascending)
                {
                    // Tickets come before cards, and within one type the lower cost comes first.
                    if (a.PrizeType != b.PrizeType)
                    {
                        return (PrizeType)(int)a.PrizeType == PrizeType.Ticket ? -1 : 1;
                    }
                    else
                    {
                        return a.PrizeCost >= b.PrizeCost ? 1 : -1;
                    }
                }
                else if (sortOrder == MedalPrizeSortOrder.Recent_Id)
                {
                    // Smaller AddedDay first, and for the same AddedDay the larger PrizeId comes
                    // first.
                    if (a.AddedDay != b.AddedDay)
                    {
                        return a.AddedDay >= b.AddedDay ? 1 : -1;
                    }
                    else
                    {
                        return a.PrizeId <= b.PrizeId ? 1 : -1;
                    }
                }
                // Reached for None or any unlisted order, and leaves every pair compared as equal.
                return 0;
            });
        }

    }
}
