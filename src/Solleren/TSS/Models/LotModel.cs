/*
 * Keeps the client's lottery state in LotInfo, and the user's point balance, in step with the
 * server. Each request shows the busy indicator, and its completion callback hides it whether or
 * not the call failed. On success the callback replaces LotInfo and Game.User.UserPoint with the
 * response. DrawLot also saves values into resultBuffer before overwriting them, so a result
 * screen can still show the state from before the draw. The two selection indexes record which
 * category and lot are chosen.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using System.Collections.Generic;

namespace Solleren.TSS.Models
{
    public class LotModel : ModelBase
    {
        /// <summary>
        /// NOTE: リザルトダイアログ表示前に更新されていると都合が悪いような値は、ここに格納する。
        /// </summary>
        public ResultBuffer resultBuffer = new ResultBuffer();
        
        public LotModel(GameModel game)
            : base(game)
        {
            // LotInfo starts non-null; each later successful response replaces it as a whole.
            LotInfo = new LotInfo();
            SelectLotCategoryIndex = 0;
            SelectLotIndex = 0;
        }

        public LotInfo LotInfo { get; set; }

        public int SelectLotCategoryIndex { get; set; }
        public int SelectLotIndex { get; set; }

        public string LotTweetDialogMessage { get; private set; }
        public string LotTweetDialogMessageForChanceLot { get; private set; }

        public bool IsCheckSellRare { get; set; }
        public bool IsContinueLot { get; set; }

        public Task<GetLotInfoResponse> GetLotInfo()
        {
            GameModel.Current.IndicatorController.BeginIndicator();
            // Cleared at the start of every info request, before any response arrives.
            IsCheckSellRare = false;
            var task = Game.Api.GetLotInfoAsync().OnComplete(t =>
            {
                GameModel.Current.IndicatorController.EndIndicator();
                if (t.Error == null)
                {
                    LotInfo = t.Result.LotInfo;
                    Game.User.UserPoint = t.Result.UserPoint;

                    // When the tutorial lite lots are all still available, the selection jumps to
                    // the first Lite category and its first lot; for example categories [Gold,
                    // Lite] give SelectLotCategoryIndex 1. Otherwise the previous selection is
                    // kept, even if the new category list is shorter.
                    if (LotInfo != null && LotInfo.IsTutorialLiteLotAllRemain() && LotInfo.LotCategory != null)
                    {
                        // カテゴリをライトに設定しておく
                        for (int i = 0; i < LotInfo.LotCategory.Count; i++)
                        {
                            if (LotInfo.LotCategory[i] == Solleren.TSS.RPC.LotCategory.Lite)
                            {
                                SelectLotCategoryIndex = i;
                                SelectLotIndex = 0;
                                break;
                            }
                        }
                    }
                }
            });
            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// くじを引く（売却するカードなし）
        /// </summary>
        public Task<DrawLotResponse> DrawLot(int? lotId, int continueCount)
        {
            return DrawLot(lotId, continueCount, null);
        }

        /// <summary>
        /// sellCardIds is passed to the server as given; the two-argument overload sends null.
        /// </summary>
        public Task<DrawLotResponse> DrawLot(int? lotId, int continueCount, List<int?> sellCardIds)
        {
            GameModel.Current.IndicatorController.BeginIndicator();
            var task = Game.Api.DrawLotAsync(lotId, continueCount, sellCardIds).OnComplete(t =>
            {
                GameModel.Current.IndicatorController.EndIndicator();
                if (t.Error == null)
                {
                    // The gauge is read from LotInfo before it is replaced below, so it holds the
                    // pre-draw value; without chance lot info the buffer keeps whatever it held
                    // before.
                    if (LotInfo.ChanceLotInfo != null)
                    {
                        resultBuffer.BeforeChanceGaugeDegree = LotInfo.ChanceLotInfo.ChanceGauge;
                    }

                    LotInfo = t.Result.LotInfo;
                    Game.User.UserPoint = t.Result.UserPoint;
                    // Null messages become string.Empty, so after a successful draw these
                    // properties are never null.
                    LotTweetDialogMessage = !string.IsNullOrEmpty(t.Result.TweetMessage) ? t.Result.TweetMessage : string.Empty;
                    LotTweetDialogMessageForChanceLot = !string.IsNullOrEmpty(t.Result.TweetMessageForChanceLot) ? t.Result.TweetMessageForChanceLot : string.Empty;
                }
            });
            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// TweetLotResult and ResetBoxLot refresh state the same way as GetLotInfo but never change
        /// the category selection.
        /// </summary>
        public Task<TweetLotResultResponse> TweetLotResult(int lotId, List<TweetLotCard> cards)
        {
            GameModel.Current.IndicatorController.BeginIndicator();
            var task = Game.Api.TweetLotResultAsync(lotId, cards).OnComplete(t =>
            {
                GameModel.Current.IndicatorController.EndIndicator();
                if (t.Error == null)
                {
                    LotInfo = t.Result.LotInfo;
                    Game.User.UserPoint = t.Result.UserPoint;
                }
            });
            Game.StartTask(task);
            return task;
        }

        public Task<ResetBoxLotResponse> ResetBoxLot(int lotId)
        {
            GameModel.Current.IndicatorController.BeginIndicator();
            var task = Game.Api.ResetBoxLotAsync(lotId).OnComplete(t =>
            {
                GameModel.Current.IndicatorController.EndIndicator();
                if (t.Error == null)
                {
                    LotInfo = t.Result.LotInfo;
                    Game.User.UserPoint = t.Result.UserPoint;
                }
            });
            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// Only LuckyBag, Special and Box return true; every other category, including values not
        /// listed, returns false.
        /// </summary>
        public bool IsLotCategoryRibbon(LotCategory lotCategory)
        {
            switch (lotCategory)
            {
                case LotCategory.Chance:
                    return false;
                case LotCategory.LuckyBag:
                    return true;
                case LotCategory.Special:
                    return true;
                case LotCategory.Box:
                    return true;
                case LotCategory.Gold:
                    return false;
                case LotCategory.Ticket:
                    return false;
                case LotCategory.Lite:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// リザルト開く前の画面更新防止用の、状態を持っておくだけのクラス
        /// </summary>
        public class ResultBuffer
        {
            public KeyValuePair<LotPriceType, int?> beforeUserPoint;
            public int BeforeChanceGaugeDegree { get; set; }
        }
    }
}
