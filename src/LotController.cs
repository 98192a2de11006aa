/*
 * Runs the lot (gacha) screen. Start builds the LotView, hooks chat open and close, fetches lot
 * info, and then releases the pending scene change. The view calls the public handlers, which
 * resolve a lot group to its category and Lot through GameModel.Current.Lot.LotInfo and choose the
 * draw counts. Each handler then shows either a can't-draw-reason dialog or a confirm dialog, and
 * its callback calls DrawLot, refreshes the view and opens the result list. Selling reuses DrawLot
 * with card ids. Every handler uses the lotView field, so Start must have run first.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;

/// <summary>
/// Derives from ExtendCardController. OnExpandCardComplete and OnClickAfterExpandCardDialogOKButton
/// near the end are the hooks it overrides.
/// </summary>
public class LotController : ExtendCardController {
    #region メンバ

    /// <summary>
    /// ガチャ引き直し初回警告ダイアログ
    /// </summary>
    [SerializeField]
    private GameObject boxLotResetConfirmDialogPrefab;

    /// <summary>
    /// ガチャ全部引く確認ダイアログ
    /// </summary>
    [SerializeField]
    private GameObject boxLotAllDrawConfirmDialogPrefab;

    /// <summary>
    /// 汎用ポップダイアログ
    /// </summary>
    [SerializeField]
    private GameObject dialogPrefab;

    /// <summary>
    /// View
    /// </summary>
    private LotView lotView;

    /// <summary>
    /// Read-only access to the view that Start creates and assigns; it is null until Start has run.
    /// </summary>
    public LotView LotView { get { return this.lotView; } }

    /// <summary>
    /// 初回のボックスくじかどうか（説明文を一度だけ表示する）
    /// </summary>
    public bool IsFirstBoxLot { get; set; } = true;

    #endregion

    #region Unity イベント関数

    /// <summary>
    /// Unity イベント関数
    /// </summary>
    private void Start() {
        // The screen is adjusted before the LotView is instantiated, so the view is built on the
        // adjusted screen.
        GameModel.Current.SceneChanger.AdjustScreen();

        // Create Lot
        this.lotView = NGUIRoot.InstantiateGetComponent<LotView>("NGUI/Lot/Lot");
        // The controller passes itself in, so the view can call the public handlers below when
        // buttons are pressed.
        this.lotView.Initialize(this);

        // マルチタッチ無効化
        NGUIRoot.Instance.AllowMultiTouch = false;

        // チャット開閉終了時処理を登録
        GameModel.Current.ChatOpened += this.OnChatOpened;
        // Both handlers are attached to GameModel.Current rather than to this object. The
        // disposable registered next detaches them when the screen is disposed. Without it, the
        // events would keep calling WipePanel on this controller after the screen is gone.
        GameModel.Current.ChatClosed += this.OnChatClosed;
        // 画面が破棄されたらチャット開閉終了時処理の登録を解除
        this.AddDisposable(() => {
            // The same method groups are removed as were added, so the unsubscribe matches the
            // earlier subscription.
            GameModel.Current.ChatOpened -= this.OnChatOpened;
            GameModel.Current.ChatClosed -= this.OnChatClosed;
        });

        // ガチャ情報を取得して表示を更新する
        GameModel.Current.Lot.GetLotInfo().OnComplete(t => {
            // The view is refreshed only on success. NotifyThatSceneChangeIsReady below runs
            // either way, so a failed fetch never leaves the scene change waiting.
            if (!t.HasError) {
                lotView.Refresh();
            }

            // シーン遷移リクエストを解除する
            GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
        });
    }

    #endregion

    #region 公開関数

    /// <summary>
    /// ガチャを引くボタン押下時コールバック
    /// </summary>
    /// <param name="lotGroupId">ガチャグループID</param>
    public void OnDrawLot(int lotGroupId, bool isContinueLot) {
        // GetLotCategoryLotinfo yields a nullable pair of category (Key) and lot info (Value). A
        // null pair or null info makes the tap do nothing.
        var pair = GameModel.Current.Lot.LotInfo.GetLotCategoryLotinfo(lotGroupId);
        if (pair == null || pair.Value.Value == null) {
            return;
        }

        // The lineup name is required because every dialog below formats it into its message;
        // without a name the draw is dropped silently.
        var lineupMaster = GameModel.Current.Master.GetLineupMaster(lotGroupId);
        if (lineupMaster == null || string.IsNullOrEmpty(lineupMaster.Name)) {
            return;
        }

        // lot is filled by each case below. ticketLotType and ticket are set only by the Gold and
        // Ticket cases and stay null for the others.
        Lot lot = null;
        TicketLotType? ticketLotType = null;
        int? ticket = null;

        // drawableCount is passed as dialogCount and appears only in the button label. drawCount
        // is sent to DrawLot and multiplies the price. They can differ: a Gold continue draw
        // labels 11 while drawCount stays the lot's ContinueDrawableMaxCount.
        int drawCount = 0;
        int drawableCount = 0;

        // 今回抽選可能なガチャのグループ内に、チャンスガチャが存在するかを取得
        var hasChanceLot = GameModel.Current.Lot.LotInfo.HasChanceLot(pair.Value.Key);
        // チャンスガチャ中かどうか
        bool isChanceLot = false;

        // ガチャの種類によってロジックを分ける
        switch (pair.Value.Key) {
        // Chance lots are never drawn from here; the call returns without any dialog.
        case LotCategory.Chance:
            return;
        case LotCategory.LuckyBag:
            var luckyBag = pair.Value.Value as LuckyBagLotInfo;
            if (luckyBag == null) {
                return;
            }

            lot = luckyBag.Lot;
            // Lucky bags pass only when a lot exists, IsRemain is true and
            // ContinueDrawableMaxCount is at most 1. drawCount therefore ends as that value: 1
            // normally, while 0 or less is later rejected by ShowDrawLotConfirmDialog.
            if (lot == null || !lot.IsRemain || lot.ContinueDrawableMaxCount > 1) {
                return;
            }

            drawableCount = 1;
            drawCount = lot.ContinueDrawableMaxCount;
            // 今回チャンスガチャを抽選しているかどうか
            isChanceLot = GameModel.Current.Lot.LotInfo.IsChanceLot(luckyBag.LotGroupId);
            break;

        case LotCategory.Special:
            var specialLot = pair.Value.Value as SpecialLotInfo;
            if (specialLot == null) {
                return;
            }

            lot = specialLot.Lot;
            // Special lots use the same checks as lucky bags: remaining, and a
            // ContinueDrawableMaxCount of at most 1.
            if (lot == null || !lot.IsRemain || lot.ContinueDrawableMaxCount > 1) {
                return;
            }

            drawableCount = 1;
            drawCount = lot.ContinueDrawableMaxCount;
            // 今回チャンスガチャを抽選しているかどうか
            isChanceLot = GameModel.Current.Lot.LotInfo.IsChanceLot(specialLot.LotGroupId);
            break;

        case LotCategory.Box:
            var boxLot = pair.Value.Value as BoxLotInfo;
            if (boxLot == null) {
                return;
            }

            lot = boxLot.Lot;
            if (lot == null || !lot.IsRemain) {
                return;
            }

            // Box lots have no upper limit on ContinueDrawableMaxCount. With isContinueLot and a
            // max of 10, both counts become 10; otherwise both are 1.
            drawableCount = isContinueLot ? lot.ContinueDrawableMaxCount : 1;
            drawCount = isContinueLot ? lot.ContinueDrawableMaxCount : 1;
            // 今回チャンスガチャを抽選しているかどうか
            isChanceLot = GameModel.Current.Lot.LotInfo.IsChanceLot(boxLot.LotGroupId);
            break;

        case LotCategory.Gold:
            var goldLotInfo = pair.Value.Value as GoldLotInfo;
            if (goldLotInfo == null) {
                return;
            }

            // The continue flag picks both the Lot (GetContinueLot or GetLot) and, two lines down,
            // the matching ticket type and ticket count, so all three refer to the same variant.
            lot = isContinueLot ? goldLotInfo.GetContinueLot() : goldLotInfo.GetLot();
            if (lot == null || !lot.IsRemain || lot.ContinueDrawableMaxCount > 1) {
                return;
            }

            ticketLotType = isContinueLot ? goldLotInfo.ContinueTicketLotType : goldLotInfo.TicketLotType;
            ticket = isContinueLot ? goldLotInfo.ContinueGoldTicket : goldLotInfo.GoldTicket;
            // A continue draw labels 11 on the button, but drawCount is the lot's
            // ContinueDrawableMaxCount. The check above already limited that to at most 1.
            drawableCount = isContinueLot ? 11 : 1;
            drawCount = lot.ContinueDrawableMaxCount;
            // 今回チャンスガチャを抽選しているかどうか
            isChanceLot = GameModel.Current.Lot.LotInfo.IsChanceLot(goldLotInfo.LotGroupId);
            break;

        case LotCategory.Ticket:
            var ticketLotInfo = pair.Value.Value as TicketLotInfo;
            if (ticketLotInfo == null) {
                return;
            }

            // Ticket lots follow the Box counting rule but also carry the ticket type and count,
            // which the dialogs and the point buffer use.
            lot = ticketLotInfo.Lot;
            if (lot == null || !lot.IsRemain) {
                return;
            }

            ticketLotType = ticketLotInfo.TicketLotType;
            ticket = ticketLotInfo.Ticket;
            drawableCount = isContinueLot ? lot.ContinueDrawableMaxCount : 1;
            drawCount = isContinueLot ? lot.ContinueDrawableMaxCount : 1;
            // 今回チャンスガチャを抽選しているかどうか
            isChanceLot = GameModel.Current.Lot.LotInfo.IsChanceLot(ticketLotInfo.LotGroupId);
            break;

        case LotCategory.Lite:
            var liteLotInfo = pair.Value.Value as LiteLotInfo;
            if (liteLotInfo == null) {
                return;
            }

            // Lite lots ignore isContinueLot; both counts are always the lot's
            // ContinueDrawableMaxCount.
            lot = liteLotInfo.GetLot();
            if (lot == null || !lot.IsRemain) {
                return;
            }

            drawableCount = lot.ContinueDrawableMaxCount;
            drawCount = lot.ContinueDrawableMaxCount;
            // 今回チャンスガチャを抽選しているかどうか
            isChanceLot = GameModel.Current.Lot.LotInfo.IsChanceLot(liteLotInfo.LotGroupId);
            break;

        default:
            return;
        }

        // 引けない理由が存在する場合はダイアログを表示する
        if (lot.CanNotDrawReason != null) {
            // Any non-null CanNotDrawReason list replaces the confirm flow with an explanation
            // dialog. The ticket type is passed so a ticket shortage can choose its message.
            this.ShowCanNotDrawReasonConfirmDialog(lot, lineupMaster.Name, ticketLotType);
            return;
        }

        // 消費前UserPointのバッファ
        this.BeforeDrawLotUserPointBuffer(lot.LotPriceType, ticket);

        // The point buffer just above is written before this dialog opens, so resultBuffer holds
        // the balance from before any spending even if the user then cancels. The draw callback
        // runs only when the dialog or price type lets it through.
        this.ShowDrawLotConfirmDialog(lot, lineupMaster.Name, drawableCount, drawCount, ticketLotType, hasChanceLot, isChanceLot, () => {
            // On success the view is refreshed, InvalidateCards is called, and the result list
            // opens with the returned cards, tweet message and ids. On error nothing further
            // happens here.
            GameModel.Current.Lot.DrawLot(lot.LotId, drawCount).OnComplete(t => {
                if (!t.HasError) {
                    this.lotView.Refresh();
                    GameModel.Current.InvalidateCards();
                    // リザルト表示
                    this.lotView.OpenLotResultList(t.Result.Card, lot.LotId, lotGroupId, t.Result.TweetMessage, isContinueLot);
                }
            });
        });
    }

    /// <summary>
    /// 売却してガチャを引くボタン押下時コールバック
    /// </summary>
    /// <param name="lotGroupId">ガチャグループID</param>
    public void OnDrawLotAndSellCards(int lotGroupId, List<int?> sellCardIds, int sellSp, bool isContinueLot) {
        // Sell-and-draw runs the same lookups as OnDrawLot and also requires at least one card id
        // to sell; a null or empty list returns.
        var pair = GameModel.Current.Lot.LotInfo.GetLotCategoryLotinfo(lotGroupId);
        if (pair == null || pair.Value.Value == null) {
            return;
        }

        var lineupMaster = GameModel.Current.Master.GetLineupMaster(lotGroupId);
        if (lineupMaster == null || string.IsNullOrEmpty(lineupMaster.Name)) {
            return;
        }

        if (sellCardIds == null || sellCardIds.Count <= 0) {
            return;
        }

        Lot lot = null;

        // ガチャの種類によってロジックを分ける
        switch (pair.Value.Key) {
        // Only Lite lots support selling and drawing together; every other category returns
        // without feedback.
        case LotCategory.Chance:
        case LotCategory.LuckyBag:
        case LotCategory.Special:
        case LotCategory.Box:
        case LotCategory.Gold:
        case LotCategory.Ticket:
            return;
        case LotCategory.Lite:
            var liteLotInfo = pair.Value.Value as LiteLotInfo;
            if (liteLotInfo == null) {
                return;
            }
            // Only a null lot is rejected here. The number of draws is decided later by
            // ShowDrawLotAndSellCardsConfirmDialog from price type, balance and sold card count.
            lot = liteLotInfo.GetLot();
            if (lot == null) {
                return;
            }
            break;
        default:
            return;
        }

        // No ticket count is passed, so a Ticket price type would buffer null; the Kp and Cp types
        // buffer the current balance.
        this.BeforeDrawLotUserPointBuffer(lot.LotPriceType);
        // The callback's drawCount comes from the confirm dialog. The same sellCardIds list goes
        // to DrawLot, so the sale and the draw are requested in one call.
        this.ShowDrawLotAndSellCardsConfirmDialog(lot, lineupMaster.Name, sellCardIds, sellSp, (drawCount) => {
            // 抽選
            GameModel.Current.Lot.DrawLot(lot.LotId, drawCount, sellCardIds).OnComplete(t => {
                // Success is judged by a null Error here, unlike the HasError checks elsewhere in
                // this class.
                if (t.Error == null) {
                    this.lotView.Refresh();
                    GameModel.Current.InvalidateCards();
                    // リザルト表示
                    this.lotView.OpenLotResultList(t.Result.Card, lot.LotId, lotGroupId, t.Result.TweetMessage, isContinueLot);
                }
            });
        });
    }

    /// <summary>
    /// 売却するボタン押下時コールバック
    /// </summary>
    /// <param name="sellCardIds">売却するカードID</param>
    /// <param name="name">売却するガチャカード名</param>
    public void OnSellCards(List<int?> sellCardIds, int sellSp, string name = null) {
        // A sell without a draw is requested through DrawLot with a null lot id, a count of 0 and
        // the card ids. On success the result list is closed after the refresh. A null name
        // selects the exit wording of the confirm dialog.
        this.ShowSellCardsConfirmDialog(sellCardIds, sellSp, name, () => {
            GameModel.Current.Lot.DrawLot(null, 0, sellCardIds).OnComplete(t => {
                if (t.Error == null) {
                    this.lotView.Refresh();
                    this.lotView.CloseLotResultList();
                }
            });
        });
    }

    /// <summary>
    /// ガチャ結果ツイート処理
    /// </summary>
    /// <param name="lotId">ガチャID</param>
    /// <param name="cards">ガチャで得たカード</param>
    /// <param name="onChanceGaugeEffect">チャンスゲージ演出</param>
    /// <param name="onRefreshResultItem">描画変更</param>
    public void OnTweetLotResult(int lotId, List<TweetLotCard> cards, System.Action onChanceGaugeEffect, System.Action onRefreshResultItem) {
        // On success the view is refreshed and the server's ResultMessage is shown under the tweet
        // dialog title with a single close button; on error nothing is shown.
        GameModel.Current.Lot.TweetLotResult(lotId, cards).OnComplete(t => {
            if (!t.HasError) {
                this.lotView.Refresh();

                GameModel.Current.ShowDialog(
                    t.Result.ResultMessage,
                    null,
                    new CommonDialogWindow.ButtonStruct(
                        TermDefinition.Instance.Close,
                        d => {
                            // onRefreshResultItem is called without a null check, so callers must
                            // supply it. onChanceGaugeEffect is optional and runs only after the
                            // dialog has been closed.
                            onRefreshResultItem();
                            GameModel.Current.CloseDialog();
                            if (onChanceGaugeEffect != null) {
                                onChanceGaugeEffect();
                            }
                        },
                        null),
                    null,
                    CommonDialogWindow.DialogSize.Auto,
                    CommonDialogWindow.AlignmentType.Center,
                    TermDefinition.Instance.TweetDialogTitle,
                    null);


            }
        });
    }

    /// <summary>
    /// リセットボタン押下時コールバック
    /// </summary>
    /// <param name="boxLotInfo">BOXガチャ情報</param>
    public void OnResetBoxLot(BoxLotInfo boxLotInfo) {
        // boxLotInfo and its Lot must be non-null because LotId is read before the request. On
        // success the result list is closed, then the view is refreshed.
        GameModel.Current.Lot.ResetBoxLot(boxLotInfo.Lot.LotId).OnComplete(t => {
            if (t.HasError == false) {
                lotView.CloseLotResultList();
                lotView.Refresh();
            }
        });
    }

    /// <summary>
    /// リストを開くボタン押下時コールバック
    /// </summary>
    /// <param name="lotGroupId">ガチャグループID</param>
    public void OnLineupOpen(int lotGroupId) {
        // Hands the lot group id straight to the view, which opens its own lineup list.
        this.lotView.OpenLineup(lotGroupId);
    }

    /// <summary>
    /// リストボタン押下時コールバック
    /// </summary>
    /// <param name="lotGroupId">ガチャグループID</param>
    public void OnLotDetailOpen(int lotGroupId) {
        // Any open web view is closed before the detail page opens. The address joins HtmlBaseURL,
        // the user's TssID and the lot group id as query values.
        GameModel.Current.WebViewController.Close();
        string url = string.Format(
            "{0}/gacha/info.php?TSSID={1}&lot_group_id={2}",
            GameModel.Current.HtmlBaseURL,
            GameModel.Current.User.TssID,
            lotGroupId);

        GameModel.Current.WebViewController.Open(url);
    }

    /// <summary>
    /// リスト閉じるボタン押下時コールバック
    /// </summary>
    public void OnLotDetailClose() {
        GameModel.Current.WebViewController.Close();
    }

    /// <summary>
    /// ガチャタブのソート選択変更時
    /// </summary>
    /// <param name="selectLotCategoryIndex">ガチャの種類の初期インデックス</param>
    public void SelectLotCategoryIndex(int selectLotCategoryIndex) {
        // Changing the category also resets the lot index to 0, so an index chosen in the previous
        // category is not applied to a different list.
        GameModel.Current.Lot.SelectLotCategoryIndex = selectLotCategoryIndex;
        GameModel.Current.Lot.SelectLotIndex = 0;
    }

    /// <summary>
    /// ガチャタブのソート選択変更時
    /// </summary>
    /// <param name="selectLotIndex">ガチャの種類の初期インデックス</param>
    public void SelectLotIndex(int selectLotIndex) {
        // Only the lot index changes; the category selection is left as it is.
        GameModel.Current.Lot.SelectLotIndex = selectLotIndex;
    }

    /// <summary>
    /// 売却の確認ダイアログで売却×を入れたフラグ初期化
    /// </summary>
    public void ResetCheckSell() {
        // Clears IsCheckSellRare on the shared lot model, so whatever reads that flag later sees
        // it as false.
        GameModel.Current.Lot.IsCheckSellRare = false;
    }

    /// <summary>
    /// ガチャ引き直し初回警告ダイアログ
    /// </summary>
    public void ShowBoxLotResetConfirmDialog(BoxLotInfo boxLotInfo) {
        // Creates the reset-warning dialog from the serialized prefab and gives it this
        // controller, so its buttons can call back (for example OnResetBoxLot).
        BoxLotResetConfirmView boxLotResetConfirmView =
            NGUIRoot.InstantiateGetComponent<BoxLotResetConfirmView>(this.boxLotResetConfirmDialogPrefab);
        boxLotResetConfirmView.ShowDialog(this, boxLotInfo);
    }

    /// <summary>
    /// ガチャ全部引く確認ダイアログ
    /// </summary>
    public void ShowBoxLotAllDrawConfirmDialog(BoxLotInfo boxLotInfo) {
        // Creates the draw-all confirmation from its prefab. The view receives this controller and
        // the box info and drives the draw itself.
        BoxLotAllDrawConfirmView boxLotAllDrawConfirmView =
            NGUIRoot.InstantiateGetComponent<BoxLotAllDrawConfirmView>(this.boxLotAllDrawConfirmDialogPrefab);
        boxLotAllDrawConfirmView.ShowDialog(this, boxLotInfo);
    }

    /// <summary>
    /// カード保有上限拡張案内ダイアログ表示
    /// </summary>
    public void ShowCardHolderLimitConfirmDialog() {
        // Shows a single centered close button. The "[000000]" prefix is the NGUI color tag that
        // renders the message in black, the same convention as every dialog in this class.
        DialogView dialogView =
           NGUIRoot.InstantiateGetComponent<DialogView>(this.dialogPrefab);

        // ボタン
        List<DialogView.ButtonStruct> buttonStructList = new List<DialogView.ButtonStruct>();
        buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Center, Constants.ButtonSpriteType.Decline, TermDefinition.Instance.Close));

        dialogView.ShowDialog(buttonStructList, null, "[000000]" + TermDefinition.Instance.CardHolderLimitConfirmMessage, false);
    }
    #endregion

    #region オーバーライド

    /// <summary>
    /// After the card holder is expanded, the result modal is closed and the view redrawn, so the
    /// screen reflects the new state.
    /// </summary>
    protected override void OnExpandCardComplete() {
        // リザルトモーダル閉じる
        this.lotView.CloseLotResultList();
        // 再描画
        this.lotView.Refresh();
    }

    /// <summary>
    /// Intentionally empty: pressing OK after the expansion dialog triggers no extra action on this
    /// screen.
    /// </summary>
    protected override void OnClickAfterExpandCardDialogOKButton() {

    }

    #endregion

    #region 内部関数

    /// <summary>
    /// チャット開始時に呼ばれるコールバック
    /// </summary>
    private void OnChatOpened() {
        // Chat opening calls WipePanel with false, and OnChatClosed calls it with true.
        this.lotView.WipePanel(false);
    }

    /// <summary>
    /// チャット終了時に呼ばれるコールバック
    /// </summary>
    private void OnChatClosed() {
        this.lotView.WipePanel(true);
    }

    /// <summary>
    /// ガチャ引けない理由別確認ダイアログ表示
    /// </summary>
    /// <param name="lot">抽選対象の情報</param>
    /// <param name="name">くじ名</param>
    private void ShowCanNotDrawReasonConfirmDialog(Lot lot, string name, TicketLotType? ticketLotType = null) {
        // Returns quietly on a null lot or a missing or empty reason list. When several reasons
        // exist, only the first one is shown.
        if (lot == null || lot.CanNotDrawReason == null || lot.CanNotDrawReason.Count <= 0) {
            return;
        }

        // 引けない理由が複数ある場合は最初だけ見る
        var reason = lot.CanNotDrawReason[0];
        if (reason == null) {
            return;
        }

        DialogView dialogView = null;
        List<DialogView.ButtonStruct> buttonStructList = null;
        // The outer switch picks the reason, and the inner switches pick price type and ticket
        // type. A reason or type without a case shows no dialog at all.
        switch (lot.CanNotDrawReason[0]) {
        case CanNotDrawReason.PriceShortage:
            switch (lot.LotPriceType) {
            // Free lots cannot be short of price, so they fall through with no dialog.
            case LotPriceType.FreeFirst:
            case LotPriceType.Free:
                // 無料の場合は不足があり得ないので何もしない
                break;

            // A Kp shortage shows a close-only dialog whose message is formatted with the lot
            // name.
            case LotPriceType.Kp:
                dialogView =
                        NGUIRoot.InstantiateGetComponent<DialogView>(this.dialogPrefab);

                // ボタン
                buttonStructList = new List<DialogView.ButtonStruct>();
                buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Center, Constants.ButtonSpriteType.Decline, TermDefinition.Instance.Close));
                // メッセージ
                string msgKp = string.Format(TermDefinition.Instance.CanNotDrawReasonConfirmKpShortage, name);

                dialogView.ShowDialog(
                    buttonStructList,
                    null,
                    "[000000]" + msgKp, false, lot.LotPriceType);
                break;

            case LotPriceType.Cp:
            case LotPriceType.LowCostCp:
                // A Cp shortage is handed to the shop popup with -1 and the lot's price instead of
                // a DialogView.
                GameModel.Current.ChargeItemPopupController.ShopNotEnoughCPPopup(-1, lot.Price);
                break;

            case LotPriceType.Ticket:
                // A ticket shortage needs the ticket type to choose its message; without one,
                // nothing is shown.
                if (!ticketLotType.HasValue) {
                    return;
                }

                switch (ticketLotType.Value) {
                // Gold ticket types show nothing, per the existing note that a higher ticket would
                // have allowed the draw.
                case TicketLotType.Gold:
                case TicketLotType.ContinueGold:
                    // 上位互換のチケットがあれば引けるはずなので、ここに入る可能性はない
                    break;

                case TicketLotType.Knight:
                case TicketLotType.Hero:
                case TicketLotType.Champion:
                // The four ticket kinds share one shortage message. The ticket type is passed to
                // ShowDialog so the dialog can reflect which ticket is short.
                case TicketLotType.Goddess:

                    dialogView =
                        NGUIRoot.InstantiateGetComponent<DialogView>(this.dialogPrefab);

                    // ボタン
                    buttonStructList = new List<DialogView.ButtonStruct>();
                    buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Center, Constants.ButtonSpriteType.Decline, TermDefinition.Instance.Close));
                    // メッセージ
                    string msgTicketShortage = string.Format(TermDefinition.Instance.CanNotDrawReasonConfirmTicketShortage, name);

                    dialogView.ShowDialog(
                        buttonStructList,
                        null,
                        "[000000]" + msgTicketShortage, false, lot.LotPriceType, ticketLotType);
                    break;

                // Dragon crest tickets get their own shortage message but the same single close
                // button.
                case TicketLotType.DragonCrest:
                    dialogView =
                        NGUIRoot.InstantiateGetComponent<DialogView>(this.dialogPrefab);

                    // ボタン
                    buttonStructList = new List<DialogView.ButtonStruct>();
                    buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Center, Constants.ButtonSpriteType.Decline, TermDefinition.Instance.Close));
                    // メッセージ
                    string msgDragonCrestShortage = string.Format(TermDefinition.Instance.CanNotDrawReasonConfirmDragonCrestShortage, name);

                    dialogView.ShowDialog(
                        buttonStructList,
                        null,
                        "[000000]" + msgDragonCrestShortage, false, lot.LotPriceType, ticketLotType);
                    break;
                }
                break;
            }
            break;

        // A full card holder that can still be extended offers three buttons: close, buy one
        // expansion through PurchaseExpandCardHolder(1, 1, false), or switch to the Union scene.
        // The message is formatted with LotInfo.CardMaxCount.
        case CanNotDrawReason.FullCardExtend:
            dialogView =
                        NGUIRoot.InstantiateGetComponent<DialogView>(this.dialogPrefab);

            // ボタン
            buttonStructList = new List<DialogView.ButtonStruct>();
            buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Left, Constants.ButtonSpriteType.Decline, TermDefinition.Instance.Close));
            buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.TopCenter, Constants.ButtonSpriteType.PurchaceCP, TermDefinition.Instance.CardHolderLimitDialogExtend,
                null, () => {
                    // After a purchase made here, OnExpandCardComplete above closes the results
                    // and refreshes the view.
                    PurchaseExpandCardHolder(1, 1, false);
                }));
            buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Right, Constants.ButtonSpriteType.Accept, TermDefinition.Instance.Union, null, () => {
                GameModel.Current.SceneChanger.Change("Union");
            }));

            // メッセージ
            string msgFullCardExtend = string.Format(TermDefinition.Instance.CanNotDrawReasonConfirmFullCard, GameModel.Current.Lot.LotInfo.CardMaxCount);

            dialogView.ShowDialog(
                buttonStructList,
                null,
                "[000000]" + msgFullCardExtend, false, lot.LotPriceType);
            break;


        // A holder at its maximum offers only close and the Union scene, because extending is not
        // offered in this case.
        case CanNotDrawReason.FullCardMax:
            dialogView =
                        NGUIRoot.InstantiateGetComponent<DialogView>(this.dialogPrefab);

            // ボタン
            buttonStructList = new List<DialogView.ButtonStruct>();
            buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Left, Constants.ButtonSpriteType.Decline, TermDefinition.Instance.Close));
            buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Right, Constants.ButtonSpriteType.Accept, TermDefinition.Instance.Union, null, () => {
                GameModel.Current.SceneChanger.Change("Union");
            }));

            // メッセージ
            string msgFullCardMax = string.Format(TermDefinition.Instance.CanNotDrawReasonConfirmFullCard, GameModel.Current.Lot.LotInfo.CardMaxCount);

            dialogView.ShowDialog(
                buttonStructList,
                null,
                "[000000]" + msgFullCardMax, false, lot.LotPriceType);
            break;

        // A full present box shows a fixed message with one close button.
        case CanNotDrawReason.FullPresentBox:
            dialogView =
                        NGUIRoot.InstantiateGetComponent<DialogView>(this.dialogPrefab);

            // ボタン
            buttonStructList = new List<DialogView.ButtonStruct>();
            buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Center, Constants.ButtonSpriteType.Decline, TermDefinition.Instance.Close));

            dialogView.ShowDialog(
                buttonStructList,
                null,
                "[000000]" + TermDefinition.Instance.CanNotDrawReasonConfirmFullPresentBox, false, lot.LotPriceType);
            break;
        }
    }

    /// <summary>
    /// ガチャ抽選確認ダイアログ
    /// </summary>
    /// <param name="lot">抽選対象の情報</param>
    /// <param name="name">くじ名</param>
    /// <param name="dialogCount">ダイアログ表示用引く枚数（通常1, 続けて引く場合11）</param>
    /// <param name="drawCount">抽選枚数</param>
    /// <param name="ticketLotType">チケット種別</param>
    /// <param name="hasChanceLot">チャンスガチャが存在するかどうか</param>
    /// <param name="isChanceLot">現在チャンスガチャ中かどうか</param>
    /// <param name="onDrawLot">抽選処理</param>
    private void ShowDrawLotConfirmDialog(
        Lot lot,
        string name,
        int dialogCount,
        int drawCount,
        TicketLotType? ticketLotType,
        bool hasChanceLot,
        bool isChanceLot,
        System.Action onDrawLot) {
        // Returns without drawing for a null lot, any CanNotDrawReason, or
        // ContinueDrawableMaxCount of 0 or less. A lucky bag whose max is 0 therefore never
        // reaches the draw.
        if (lot == null || lot.CanNotDrawReason != null || lot.ContinueDrawableMaxCount <= 0) {
            return;
        }

        DialogView dialogView = null;
        List<DialogView.ButtonStruct> buttonStructList = null;
        // The red warning is added only when the group has a chance lot and this draw is not one.
        // With hasChanceLot true and isChanceLot false it is added; in every other combination it
        // is empty.
        string msgNonChance = !hasChanceLot || isChanceLot ? string.Empty : "[FF3C3C]" + TermDefinition.Instance.DrawLotConfirmNonChanceLot;

        switch (lot.LotPriceType) {
        // Free, first-free and Kp lots draw at once with no confirmation dialog.
        case LotPriceType.FreeFirst:
        case LotPriceType.Free:
        case LotPriceType.Kp:
            if (onDrawLot != null) {
                onDrawLot();
            }
            break;

        case LotPriceType.Cp:
        case LotPriceType.LowCostCp:
            dialogView =
                NGUIRoot.InstantiateGetComponent<DialogView>(this.dialogPrefab);

            // ボタン
            buttonStructList = new List<DialogView.ButtonStruct>();
            buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Left, Constants.ButtonSpriteType.Decline, TermDefinition.Instance.NotDrawLot));
            // The Cp button label uses dialogCount, and its amount and the message both use
            // lot.Price * drawCount. For example, a price of 300 with drawCount 10 shows 3000.
            buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Right, Constants.ButtonSpriteType.PurchaceCP, string.Format(TermDefinition.Instance.DrawLotCount, dialogCount), lot.Price * drawCount, () => {
                if (onDrawLot != null) {
                    onDrawLot();
                }
            }));

            dialogView.ShowDialog(
                buttonStructList,
                null,
                "[000000]" + string.Format(TermDefinition.Instance.DrawLotConfirmCp, lot.Price * drawCount, name) + msgNonChance + "[000000]" + TermDefinition.Instance.DrawLotConfirmOk, false, lot.LotPriceType);
            break;

        case LotPriceType.Ticket:
            if (!ticketLotType.HasValue) {
                return;
            }

            switch (ticketLotType.Value) {
            case TicketLotType.Gold:
            case TicketLotType.ContinueGold:
                dialogView =
                    NGUIRoot.InstantiateGetComponent<DialogView>(this.dialogPrefab);

                // ボタン
                buttonStructList = new List<DialogView.ButtonStruct>();
                buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Left, Constants.ButtonSpriteType.Decline, TermDefinition.Instance.NotDrawLot));
                // For Gold tickets the button amount is lot.Price, while the message shows
                // lot.Price * drawCount. The ticket type is passed so the dialog can reflect the
                // ticket.
                buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Right, Constants.ButtonSpriteType.PurchaceCP, string.Format(TermDefinition.Instance.DrawLotCount, dialogCount), lot.Price, () => {
                    if (onDrawLot != null) {
                        onDrawLot();
                    }
                }));

                dialogView.ShowDialog(
                    buttonStructList,
                    null,
                    "[000000]" + string.Format(TermDefinition.Instance.DrawLotConfirmGoldTicket, lot.Price * drawCount, name) + msgNonChance + "[000000]" + TermDefinition.Instance.DrawLotConfirmOk, false, lot.LotPriceType, ticketLotType);
                break;

            // Every other ticket kind draws immediately without confirmation.
            case TicketLotType.Knight:
            case TicketLotType.Hero:
            case TicketLotType.Champion:
            case TicketLotType.Goddess:
            case TicketLotType.DragonCrest:
                if (onDrawLot != null) {
                    onDrawLot();
                }
                break;
            }
            break;
        }
    }

    /// <summary>
    /// ガチャ抽選&売る確認ダイアログ
    /// </summary>
    /// <param name="lot">抽選対象の情報</param>
    /// <param name="name">くじ名</param>
    /// <param name="sellCardIds">売却するカードIDリスト</param>
    /// <param name="sellSp">売却で得られるsp数</param>
    /// <param name="onDrawLotAndSellCards">抽選処理</param>
    private void ShowDrawLotAndSellCardsConfirmDialog(Lot lot, string name, List<int?> sellCardIds, int sellSp, System.Action<int> onDrawLotAndSellCards) {
        // Returns quietly when the lot is null or there are no cards to sell.
        if (lot == null || sellCardIds == null || sellCardIds.Count <= 0) {
            return;
        }

        DialogView dialogView = null;
        List<DialogView.ButtonStruct> buttonStructList = null;

        // Shared balance line showing current Sp, an arrow, then Sp plus sellSp in red. For
        // example, Sp 100 and sellSp 40 shows 100 then 140.
        string msg = "[000000]" + GameModel.Current.User.UserPoint.Sp + TermDefinition.Instance.SP + TermDefinition.Instance.RightArrow + "[FF3C3C]" + (GameModel.Current.User.UserPoint.Sp + sellSp).ToString() + TermDefinition.Instance.SP;

        int drawCount = 0;

        switch (lot.LotPriceType) {
        case LotPriceType.FreeFirst:
        case LotPriceType.Free:
            // Free lots draw ContinueDrawableMaxCount times, or once when that value is 0 or less.
            drawCount = lot.ContinueDrawableMaxCount <= 0 ? 1 : lot.ContinueDrawableMaxCount;
            dialogView =
                NGUIRoot.InstantiateGetComponent<DialogView>(this.dialogPrefab);

            // ボタン
            buttonStructList = new List<DialogView.ButtonStruct>();
            buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Left, Constants.ButtonSpriteType.Decline, TermDefinition.Instance.Cancel));
            buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Right, Constants.ButtonSpriteType.Accept, TermDefinition.Instance.SellAndDraw, null, () => {
                if (onDrawLotAndSellCards != null) {
                    onDrawLotAndSellCards(drawCount);
                }
            }));

            dialogView.ShowDialog(
                buttonStructList,
                TermDefinition.Instance.ConfirmationDialogTitle,
                "[000000]" + string.Format(TermDefinition.Instance.DrawLotAndSellCardsConfirmFree, sellCardIds.Count, sellSp) + "\n\n\n\n\n" + msg, false, lot.LotPriceType);

            break;


        case LotPriceType.Kp:
            // A price of 0 or less returns with no dialog, which also keeps the division below
            // from dividing by zero. If Kp cannot cover even one draw, the flow falls back to the
            // sell-only confirmation, passing the lot name.
            if (lot.Price <= 0) { return; }
            if (GameModel.Current.User.UserPoint.Kp < lot.Price) {
                this.OnSellCards(sellCardIds, sellSp, name);
                return;
            }

            // max adds the number of sold cards to the lot's continue maximum, and limit is how
            // many draws Kp affords by integer division. drawCount is the smallest of 10, max and
            // limit. For example, max 3 + 5 = 8 with Kp 2500 and price 300 gives limit 8 and
            // drawCount 8; with Kp 1000 it gives 3.
            var max = lot.ContinueDrawableMaxCount + sellCardIds.Count;
            var limit = GameModel.Current.User.UserPoint.Kp / lot.Price;

            drawCount = Mathf.Min(10, Mathf.Min(max, limit));
            dialogView =
                NGUIRoot.InstantiateGetComponent<DialogView>(this.dialogPrefab);

            // ボタン
            buttonStructList = new List<DialogView.ButtonStruct>();
            buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Left, Constants.ButtonSpriteType.Decline, TermDefinition.Instance.Cancel));
            buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Right, Constants.ButtonSpriteType.Accept, TermDefinition.Instance.SellAndDraw, null, () => {
                if (onDrawLotAndSellCards != null) {
                    onDrawLotAndSellCards(drawCount);
                }
            }));

            // The message also adds a Kp line from the current balance to Kp minus price times
            // drawCount. That difference is never negative because drawCount is at most Kp /
            // Price.
            dialogView.ShowDialog(
                buttonStructList,
                TermDefinition.Instance.ConfirmationDialogTitle,
                "[000000]" + string.Format(TermDefinition.Instance.DrawLotAndSellCardsConfirmKp, sellCardIds.Count, sellSp, lot.Price * drawCount, drawCount) + "\n\n\n\n\n" + msg + "\n[000000]" + GameModel.Current.User.UserPoint.Kp.ToString() + TermDefinition.Instance.KP + TermDefinition.Instance.RightArrow + "[FF3C3C]" + (GameModel.Current.User.UserPoint.Kp - lot.Price * drawCount).ToString() + TermDefinition.Instance.KP, false, lot.LotPriceType);
            break;

        // Cp and ticket lots show no sell-and-draw dialog, so the callback never runs for them.
        case LotPriceType.Cp:
        case LotPriceType.LowCostCp:
        case LotPriceType.Ticket:
            break;
        }
    }

    /// <summary>
    /// カード売却確認ダイアログ
    /// </summary>
    /// <param name="sellCardIds">売却するカードIDリスト</param>
    /// <param name="sellSp">売却で得られるsp数</param>
    /// <param name="name">くじ名</param>
    /// <param name="onSellCards">売却処理</param>
    private void ShowSellCardsConfirmDialog(List<int?> sellCardIds, int sellSp, string name, System.Action onSellCards) {
        // A non-null name shows the Sell button with the lot-name message. A null name shows the
        // SellExit button and exit message, which the existing note ties to CP lots. Both share
        // the Sp before-and-after line.
        string msg = "[000000]" + GameModel.Current.User.UserPoint.Sp + TermDefinition.Instance.SP + TermDefinition.Instance.RightArrow + "[FF3C3C]" + (GameModel.Current.User.UserPoint.Sp + sellSp).ToString() + TermDefinition.Instance.SP;
        if (name != null) {
            var dialogView =
                NGUIRoot.InstantiateGetComponent<DialogView>(this.dialogPrefab);

            // ボタン
            List<DialogView.ButtonStruct> buttonStructList = new List<DialogView.ButtonStruct>();
            buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Left, Constants.ButtonSpriteType.Decline, TermDefinition.Instance.Cancel));
            buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Right, Constants.ButtonSpriteType.Accept, TermDefinition.Instance.Sell, null, () => {
                if (onSellCards != null) {
                    onSellCards();
                }
            }));
            dialogView.ShowDialog(buttonStructList,
                TermDefinition.Instance.ConfirmationDialogTitle,
                "[000000]" + string.Format(TermDefinition.Instance.SellCardsConfirmKp, name, sellCardIds.Count, sellSp) + "\n\n\n\n\n" + msg, false);
        } else {
            // CPガチャ売却するボタン押下確認
            var dialogView =
                NGUIRoot.InstantiateGetComponent<DialogView>(this.dialogPrefab);

            // ボタン
            List<DialogView.ButtonStruct> buttonStructList = new List<DialogView.ButtonStruct>();
            buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Left, Constants.ButtonSpriteType.Decline, TermDefinition.Instance.Cancel));
            buttonStructList.Add(DialogView.CreateButtonStruct(DialogView.ButtonPositionLayout.LayoutPosition.Right, Constants.ButtonSpriteType.Accept, TermDefinition.Instance.SellExit, null, () => {
                if (onSellCards != null) {
                    onSellCards();
                }
            }));
            dialogView.ShowDialog(buttonStructList,
                TermDefinition.Instance.ConfirmationDialogTitle,
                "[000000]" + string.Format(TermDefinition.Instance.SellCardsConfirmExit, sellCardIds.Count, sellSp) + "\n\n\n\n\n" + msg, false);
        }
    }

    /// <summary>
    /// ガチャ抽選処理開始前にユーザー情報をバッファする
    /// </summary>
    /// <param name="lotPriceType">ガチャタイプ</param>
    private void BeforeDrawLotUserPointBuffer(LotPriceType lotPriceType, int? ticket = null) {
        // Records the balance matching the price type: Kp for free, first-free and Kp lots, Cp for
        // both Cp types, the passed ticket count for tickets. Any other type stores null. Each
        // call overwrites resultBuffer.beforeUserPoint with the pair of price type and value.
        int? userPoint = null;
        switch (lotPriceType) {
        case LotPriceType.FreeFirst:
        case LotPriceType.Free:
        case LotPriceType.Kp:
            userPoint = GameModel.Current.User.UserPoint.Kp;
            break;
        case LotPriceType.Cp:
        case LotPriceType.LowCostCp:
            userPoint = GameModel.Current.User.UserPoint.Cp;
            break;
        case LotPriceType.Ticket:
            if (ticket != null) {
                userPoint = ticket;
            }
            break;
        }

        GameModel.Current.Lot.resultBuffer.beforeUserPoint = new KeyValuePair<LotPriceType, int?>(lotPriceType, userPoint);
    }

    #endregion
}
