/*
 * Builds and drives the scrolling result list shown after a lot draw. Open rebuilds the list in a
 * fixed order: header, optional chance gauge, box-lot remaining counts, a present-box warning, a
 * redraw balloon, a redraw control and one row per drawn card. With five or more cards it repeats
 * the balloon and redraw rows below the cards. Open stores the card rows, point-lot redraw rows,
 * lot type, lot kind and page opener in fields. Later button callbacks read those fields to
 * redraw, sell and redraw, check all cards, or change the box. Initialize must run before Open,
 * because Open hands the controller to the header and redraw items.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Lot;
using Solleren.TSS.Logging;
using Solleren.TSS.Framework;

public class DrawResultListView : MonoBehaviour {
	[SerializeField]
	private CommonUIScrollList list;
	[SerializeField]
	private GameObject headerPrefab;
	[SerializeField]
	private GameObject warningPrefab;
	[SerializeField]
	private GameObject lotLiteRedrawPrefab;
    [SerializeField]
    private GameObject cpLotRedrawPrefab;
    [SerializeField]
	private GameObject cardInfoPrefab;
    [SerializeField]
    private GameObject redrawBalloonPrefab;
    [SerializeField]
    private GameObject chanceGaugePrefab;
    [SerializeField]
    private GameObject boxLotRarityRemainingCardPrefab;
    [SerializeField]
    private GameObject boxLotRedrawListItemPrefab;
    [SerializeField]
    private GameObject boxLotChangeViewPrefab;

	private LotController                 controller;
	/// <summary>
	/// Card rows from the latest Open, in draw order; the redraw and sell handlers read each row's
	/// sell check and card data from here.
	/// </summary>
	private List<DrawResultCardInfoListItem> cardListItem = new List<DrawResultCardInfoListItem>();
	/// <summary>
	/// Point-lot redraw rows from the latest Open. With five or more cards there are two, one above
	/// and one below the cards, and OnCheckAllSellButton keeps both in step.
	/// </summary>
	private List<LotLiteRedrawListItem> lotLiteRedrawItem = new List<LotLiteRedrawListItem>();
    private BoxLotView.PageOpener pageOpener;
    /// <summary>
    /// Set only when Open is told the chance gauge changed, and null otherwise, so
    /// StartChanceGaugeAnimation can test it.
    /// </summary>
    private ChanceLotResultGaugeView chanceGaugeView;
    /// <summary>
    /// Created lazily on the first box change and then reused; Open hides it so a reopened result
    /// list does not show a stale change view.
    /// </summary>
    private BoxLotChangeView boxLotChangeView;
    /// <summary>
    /// Lot type and kind of the current result, kept so redraw callbacks that fire later draw the
    /// same lot again.
    /// </summary>
    private int _lotType;
    private LotKind _lotKind;

    public void Initialize(LotController controller)
    {
        this.controller = controller;
    }

    public void Open
    (
        List<DrawnLotCard> cards,
        int lotType,
		LotKind lotKind,
        UserPoint beforeUserPoint,
        UserTickets beforeTickets,
        bool chanceGaugeChanged,
        BoxLotView.PageOpener opener
    ){

        // Stored before any row is built, because the redraw items created below can call back
        // into handlers that read these fields.
        _lotType = lotType;
        _lotKind = lotKind;
        pageOpener = opener;

		Utility.SetActiveRecursively(gameObject, true);

        if(boxLotChangeView != null) {
            Utility.SetActiveSelf(boxLotChangeView.gameObject, false);
        }

        //以下、ListItemの追加ー＞Redrawボタンの追加ー＞引く枚数分だけカード追加ー＞Redrawボタン・Redrawバルーン表示チェック→再描画
		list.ClearList(true);
        // Clearing both row caches keeps the handlers from acting on rows left over from an
        // earlier draw.
        list.ScrollListTo(0);
        
        cardListItem.Clear();
		lotLiteRedrawItem.Clear();

        // Computed once and passed to every box-lot remaining-count row, so the rows above and
        // below the cards agree.
        bool legendRarity = Solleren.TSS.Models.GameModel.Current.Master.ExistsRarity(Rarity.Legend);

		DrawResultHeaderListItem header = Utility.InstantiateGetComponent<DrawResultHeaderListItem>(null, headerPrefab);
		header.Initialize(controller, lotKind, beforeUserPoint, beforeTickets);
        list.AddItem(header.gameObject);

        if(chanceGaugeChanged) {
            chanceGaugeView = Utility.InstantiateGetComponent<ChanceLotResultGaugeView>(null, chanceGaugePrefab);
            chanceGaugeView.Initialize(Solleren.TSS.Models.GameModel.Current.Lot.BeforeChanceGaugePoint);
            this.list.AddItem(chanceGaugeView.gameObject);
        } else {
            chanceGaugeView = null;
        }

        // The warning text differs by kind: present-box kinds count cards carrying a reward id,
        // ChanceLot always shows its fixed message, and other kinds leave the text empty so no
        // warning row is added.
        string sendBoxwarningText = string.Empty;
        switch(lotKind) {
            case LotKind.ReamLot:
            case LotKind.SpecialLot:
            case LotKind.ReamCollaboLot:
                sendBoxwarningText = GetSendPresendBoxWarningText(cards);
                break;
            case LotKind.BoxLot:
                this.AddBoxLotRarityRemainingCardNumListItem(legendRarity);
                sendBoxwarningText = GetSendPresendBoxWarningText(cards);
                break;
            case LotKind.ChanceLot:
                sendBoxwarningText = "[#FF3C3C]" + TermDefinition.Instance.ChanceLotSendPresentBoxMessage;
                break;
            default:
                break;
        }
        if(!string.IsNullOrEmpty(sendBoxwarningText)) {
            DrawnWarningListItem sendBoxWarning = Utility.InstantiateGetComponent<DrawnWarningListItem>(null, warningPrefab);
            sendBoxWarning.SetText(sendBoxwarningText);
            list.AddItem(sendBoxWarning.gameObject);
        }

        SetRedrawBalloonItem(lotType, lotKind);
        SetRedrawItem(lotType, lotKind);

        // Each drawn card gets one row, added both to the visible list and to cardListItem so the
        // sell handlers can find it.
        for (int i = 0; i < cards.Count; i++)
		{
			DrawResultCardInfoListItem cardInfo = Utility.InstantiateGetComponent<DrawResultCardInfoListItem>(null, cardInfoPrefab);
			cardInfo.SetCardData(cards[i]);
			list.AddItem(cardInfo.gameObject);

			cardListItem.Add(cardInfo);
		}

        // With five or more cards the controls are repeated below the cards. For example, ten
        // cards in a BoxLot give a remaining-count row, balloon check and redraw row both above
        // and below the ten card rows.
        if(cards.Count >= 5) {
            if(lotKind == LotKind.BoxLot) {
                this.AddBoxLotRarityRemainingCardNumListItem(legendRarity);
            }
            SetRedrawBalloonItem(lotType, lotKind);
            SetRedrawItem(lotType, lotKind);
        }
    }

    /// <summary>
    /// Reads the current box from the game model at call time, so each row shows the counts held
    /// when it was built.
    /// </summary>
    private void AddBoxLotRarityRemainingCardNumListItem(bool isExistsLegend) {
        BoxLot boxLot = GameModel.Current.Lot.LotInfo.BoxLotInfo.BoxLot;
        BoxLotDisplayRarityRemainingCardListItem remainingViewItem = Utility.InstantiateGetComponent<BoxLotDisplayRarityRemainingCardListItem>(null, boxLotRarityRemainingCardPrefab);
        remainingViewItem.SetParams(boxLot, isExistsLegend);
        this.list.AddItem(remainingViewItem.gameObject);
    }

    //プレゼントボックスに送られたカードがあればそのことを知らせるメッセージを返す
    private string GetSendPresendBoxWarningText(List<DrawnLotCard> cards) {
        var ret = string.Empty;
        // A card with a non-null RewardId counts as sent to the present box; for example, three
        // such cards out of ten format the message with 3.
        var cs = cards.FindAll(x => x.RewardId != null);
        if(cs != null && cs.Count > 0) {
            ret = string.Format("[#FF3C3C]" + TermDefinition.Instance.LotCardSendPresentBox, cs.Count);
        }
        return ret;
    }

    /// <summary>
    /// Does nothing when no gauge row was built in Open; in that case completed is not invoked
    /// here.
    /// </summary>
    public void StartChanceGaugeAnimation(int increase, int increaseLevel, Action completed) {
        if(chanceGaugeView != null) {
            // The int level is cast straight to the gauge's IncreaseLevel enum, so callers must
            // pass values that enum defines.
            chanceGaugeView.StartIncreaseAnimation(increase, (ChanceLotResultGaugeView.IncreaseLevel)increaseLevel, completed);
        }
    }



    //タイプに応じたRedrawを添付する
    private void SetRedrawItem (int lotType, LotKind lotKind) {

        // Kinds not listed here, such as ChanceLot, get no redraw row.
        switch (lotKind) {
            case LotKind.SingleLot:
            case LotKind.ReamLot:
            case LotKind.SpecialLot:
			case LotKind.CollaboLot:
            case LotKind.ReamCollaboLot:
                CpLotRedrawListItem cpLotRedrawListItem = Utility.InstantiateGetComponent<CpLotRedrawListItem>(null, cpLotRedrawPrefab);
                cpLotRedrawListItem.Initialize(controller, lotType, lotKind);
                list.AddItem(cpLotRedrawListItem.gameObject);
                break;

            case LotKind.LotLite:
                SetRedrawItemForPointLot(controller.GetLotLiteButtonText(), true);
                break;
            case LotKind.CollaboPointLot:
                SetRedrawItemForPointLot(controller.GetPointCollaboLotButtonText(), false);
                break;
            // The box lot row receives the change-lot handler and a callback that closes this
            // result before the result view shows the box-empty notice.
            case LotKind.BoxLot: {
                    var item = Utility.InstantiateGetComponent<BoxLotRedrawListItem>(null, boxLotRedrawListItemPrefab);
                    Action OnOpenBoxGotCardsList = () => {
                        Close();
                        controller.LotResultView.ShowBoxEmptyNotification();
                    };
                    item.Initialize(controller, pageOpener, OnChangeLotButton, OnOpenBoxGotCardsList);
                    this.list.AddItem(item.gameObject);
                    break;
                }

        }
	}

    /// <summary>
    /// Shared by LotLite and CollaboPointLot; LotLite passes true for useOnlyButton and
    /// CollaboPointLot passes false.
    /// </summary>
    private void SetRedrawItemForPointLot(string buttonLabel, bool useOnlyButton) {
        LotLiteRedrawListItem redrawListItem = Utility.InstantiateGetComponent<LotLiteRedrawListItem>(null, lotLiteRedrawPrefab);
        // The three callbacks map the row's plain redraw, sell-and-redraw and check-all actions
        // onto this view's handlers.
        redrawListItem.Initialize(buttonLabel, useOnlyButton, () => OnRedrawButton(), (bool isOnlyCommonSell) => OnSellRedrawButton(isOnlyCommonSell), (bool isCheKAllSell) => OnCheckAllSellButton(isCheKAllSell));

        list.AddItem(redrawListItem.gameObject);
        // Registered so check-all can update every point-lot redraw row.
        lotLiteRedrawItem.Add(redrawListItem);
    }

	//再抽選表示用
	private void SetRedrawBalloonItem (int lotType, LotKind lotKind) {

        LotModel lotModel = Solleren.TSS.Models.GameModel.Current.Lot;
        LotInfo lotInfo = lotModel.LotInfo;
        bool exist = false;
        // Only SingleLot, ReamLot and SpecialLot can show the balloon; every other kind leaves
        // exist false.
        switch (lotKind) {
            case LotKind.SingleLot: {
                    SingleLot info = lotInfo.PermanentLotInfo.FirstOrDefault((info2) => (info2.SingleLot != null) && info2.SingleLot.LotType == lotType).SingleLot;
                    int? drawableLimitCount = info.DrawableLimitCount;
                    // The balloon appears only when a limit is set and is above zero; a null limit
                    // or 0 shows nothing.
                    exist = ((drawableLimitCount != null) && 0 < drawableLimitCount.Value);
                    break;
                }
            case LotKind.ReamLot: {
                    ReamLot info2 = lotInfo.PermanentLotInfo.FirstOrDefault((info) => (info.ReamLot != null) && info.ReamLot.LotType == lotType).ReamLot;
                    int? drawableLimitCount = info2.DrawableLimitCount;
                    exist = ((drawableLimitCount != null) && 0 < drawableLimitCount.Value);
                    break;
                }
            case LotKind.SpecialLot: {
                    SpecialLotInfo info3 = lotModel.GetSpecialLotInfo(lotType);
                    // A special lot also needs its info found and a sale type set before its limit
                    // is checked.
                    exist = ((info3 != null) && (info3.SaleType != null)) && ((info3.DrawableLimitCount != null) && 0 < info3.DrawableLimitCount.Value);
                    break;
                }
        }

        if(exist) {
            DrawAgainBalloonListItem redrawItem = Utility.InstantiateGetComponent<DrawAgainBalloonListItem>(null, redrawBalloonPrefab);
            list.AddItem(redrawItem.gameObject);
            redrawItem.Open(lotType, lotKind);
        }
    }


    public void Close()
    {
        this.controller.LotResultView.Close();
	}


    //RedrawButton・・ガシャを引く
    private void OnRedrawButton() {
        // Any card whose sell check is on triggers a confirmation first, because this plain redraw
        // passes no sell list.
        List<DrawResultCardInfoListItem> sellCard = this.cardListItem.FindAll(x => x.IsSell == true);

        if (sellCard.Count != 0) {
            GameModel.Current.ShowDialog(TermDefinition.Instance.AlreadyCheckCard, null, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, (string s) => {
                this.controller.DrawLot(_lotType, _lotKind);
                GameModel.Current.CloseDialog();

            }), new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, (string s) => {
                GameModel.Current.CloseDialog();

            }), CommonDialogWindow.DialogSize.Auto, CommonDialogWindow.AlignmentType.Center, TermDefinition.Instance.ConfirmationDialogTitle, null);
        }
        else {
            this.controller.DrawLot(this._lotType, this._lotKind);
        }
    }


    //SellAndRedrawButton・・売却チェックのついたカードを売却して、引く
    private void OnSellRedrawButton(bool isSellOnlyCommon) {

        // In common-only mode every Common card is picked whatever its check state; otherwise only
        // checked cards are picked.
        List<DrawResultCardInfoListItem> sellCardList = isSellOnlyCommon ? this.cardListItem.FindAll(x => x.CardMasterData.Rarity == Rarity.Common) : this.cardListItem.FindAll(x => x.IsSell == true);

        // With nothing to sell, a dialog matching the mode is shown and no draw happens.
        if (sellCardList.Count == 0) {
            string commonText = isSellOnlyCommon ? TermDefinition.Instance.NothingCommonCard : TermDefinition.Instance.WillSellCardsCheck;
            GameModel.Current.ShowDialog(commonText, null, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Back, (string s) => {
                GameModel.Current.CloseDialog();
                return;
            }), null, CommonDialogWindow.DialogSize.SmallWide, CommonDialogWindow.AlignmentType.Center, TermDefinition.Instance.ConfirmationDialogTitle, null);
            return;
        }

        int priceSum = 0;
        bool isSellUncommon = false;
        var SellCardIdList = this.getSellCardIdList(sellCardList, out priceSum, out isSellUncommon);

        // Only LotLite and CollaboPointLot show the sell-and-redraw dialog; other kinds stop here
        // after building the sell list.
        switch (this._lotKind) {

            case LotKind.LotLite: {
                    // The uncommon-sale warning appears only for LotLite; CollaboPointLot passes
                    // an empty warning.
                    string warningUnCommonSell = isSellUncommon ? "[#FF3C3C]" + TermDefinition.Instance.WarningSellUnCommon : string.Empty;
                    LiteLotInfo lotLiteInfo = Solleren.TSS.Models.GameModel.Current.Lot.LotInfo.LiteLotInfo;
                    int currentPoint = Solleren.TSS.Models.GameModel.Current.User.UserPoint.Kp;
                    string pointUnit = TermDefinition.Instance.KP;
                    int priceOfOneCard = lotLiteInfo.PriceOfOneCard;
                    int drawingCardCount = lotLiteInfo.DrawingCardCount;
                    int nextNeedPoint = lotLiteInfo.Cost.Kp;//はじめに用意された基本ガシャコスト

                    this.ShowSellAndRedrawConfirmDialog(SellCardIdList, warningUnCommonSell, priceSum, currentPoint, pointUnit, priceOfOneCard, drawingCardCount, nextNeedPoint);

                }
                break;

            case LotKind.CollaboPointLot: {

                    CollaboLotInfo lotInfo = Solleren.TSS.Models.GameModel.Current.Lot.LotInfo.CollaboLotInfo;
                    // A missing collabo point balance or cost counts as 0.
                    int currentPoint = Solleren.TSS.Models.GameModel.Current.User.UserPoint.CollaboPoint ?? 0;
                    string pointUnit = TermDefinition.Instance.CollaboPoint;
                    int priceOfOneCard = lotInfo.PointCollaboLotPrice;
                    int drawingCardCount = lotInfo.PointCollaboLot.DrawingCardCount;
                    int nextNeedPoint = lotInfo.PointCollaboLot.Cost.CollaboPoint ?? 0; //はじめに用意された基本ガシャコスト

                    this.ShowSellAndRedrawConfirmDialog(SellCardIdList, "", priceSum, currentPoint, pointUnit, priceOfOneCard, drawingCardCount, nextNeedPoint);
                }
                break;
        }
    }
	
    //SellAndRedrowボタンの処理
    private void ShowSellAndRedrawConfirmDialog(List<int?> sellCardIdList, string warningUnCommonSell, int priceSum, int currentPoint, string pointUnit, int priceOfOneCard, int drawingCardCount, int nextNeedPoint) {
        //新同意ダイアログ
        string dialogText = string.Empty;
        string dialogText2 = string.Empty;
        string dialogText3 = string.Empty;
        string PositiveButtonText = TermDefinition.Instance.SellAndDraw;

        // Reset to null when points run short, so the dialog's draw call then carries no lot type
        // along with the sell list.
        int? runingOutLotType = this._lotType;

        //引ける枚数を計算する
        if (currentPoint <= priceOfOneCard) {
            dialogText = string.Format(TermDefinition.Instance.RunningOutPointMessage, pointUnit, sellCardIdList.Count, priceSum);
            PositiveButtonText = TermDefinition.Instance.Sell;
            runingOutLotType = null;
        }
        else {
            // The card count is the smallest of drawn plus sold cards, 10, and what the points can
            // buy. For example, 500 points at 30 per card with 5 drawn and 3 sold gives min(8, 10,
            // 16) = 8, a cost of 240 and 260 points left.
            int defaultCost = 10;
            int cardSum = drawingCardCount + sellCardIdList.Count; //最終的に引ける枚数
            int total = currentPoint / priceOfOneCard;//今持ってる料金で何枚引けるかシミュレート

            //小さい方を選ぶ　ret が最小値
            List<int>list = new List<int>();
            list.Add(cardSum);
            list.Add(defaultCost);
            list.Add(total);
            int ret = list.Min();

            // The incoming nextNeedPoint is replaced here by the cost of the chosen count.
            nextNeedPoint = ret * priceOfOneCard;

            dialogText = string.Format(TermDefinition.Instance.SellAndDrawCardConfirm, sellCardIdList.Count, priceSum, nextNeedPoint, pointUnit, ret);
            dialogText3 = "\n[#24162A]" + currentPoint + pointUnit + TermDefinition.Instance.RightArrow + "[#FF3C3C]" + (currentPoint - nextNeedPoint) + pointUnit;
        }
        // Shows the SP balance before and after adding the total sale price of the selected cards.
        dialogText2 = "[#24162A]" + Solleren.TSS.Models.GameModel.Current.User.UserPoint.Sp + TermDefinition.Instance.SP + TermDefinition.Instance.RightArrow + "[#FF3C3C]" + (Solleren.TSS.Models.GameModel.Current.User.UserPoint.Sp + priceSum) + TermDefinition.Instance.SP;

        GameModel.Current.ShowDialog(dialogText + "\n" + warningUnCommonSell + "\n\n\n" + dialogText2 + dialogText3, null, new CommonDialogWindow.ButtonStruct(PositiveButtonText, (string s) => {
            // The sell list is captured by the closure, so later check changes do not alter what
            // this confirmation sends.
            this.controller.DrawLot(runingOutLotType, this._lotKind, sellCardIdList);
            GameModel.Current.CloseDialog();

        }), new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Cancel, (string s) => {
            GameModel.Current.CloseDialog();

        }), CommonDialogWindow.DialogSize.Auto, CommonDialogWindow.AlignmentType.Center, TermDefinition.Instance.ConfirmationDialogTitle, null);

    }



    /// <summary>
    /// Sets the check state on every point-lot redraw row and every card row, so the top and bottom
    /// controls and the cards stay consistent.
    /// </summary>
    private void OnCheckAllSellButton(bool isCheckAll) {

        foreach (LotLiteRedrawListItem item in this.lotLiteRedrawItem) {
            item.SetCheckButtonState(isCheckAll);
        }

        foreach (DrawResultCardInfoListItem item in this.cardListItem) {
            item.IsSell = isCheckAll;
        }
    }

    private void OnChangeLotButton() {
        var closeBtnTxt = TermDefinition.Instance.Close;
        string dialogText = TermDefinition.Instance.BoxLotChangeDialog;
        var boxInfo = GameModel.Current.Lot.LotInfo.BoxLotInfo;

        // A positive change count opens the change view; otherwise a dialog with the limit comment
        // is shown and nothing changes.
        if(boxInfo.BoxChangeCount > 0) {
            if(boxLotChangeView == null) {
                boxLotChangeView = Utility.InstantiateGetComponent<BoxLotChangeView>(this.gameObject, boxLotChangeViewPrefab);
            }
            boxLotChangeView.Open();
            // Choosing a new box opens the changing-box page and then closes this result view.
            boxLotChangeView.SetParams(boxInfo, () => {
                pageOpener.OpenChangingBox();
                this.Close();
            });

        } else {
            GameModel.Current.ShowDialog(TermDefinition.Instance.BoxLotUseLimitOverComment, null, new CommonDialogWindow.ButtonStruct(closeBtnTxt, (string s) => {
                GameModel.Current.CloseDialog();
            }), null, CommonDialogWindow.DialogSize.Auto, CommonDialogWindow.AlignmentType.Center, dialogText, null);
        }
    }

	/// <summary>
	/// Adds up sale prices from the card rarity master and collects drawn card ids. For example,
	/// two Commons at 10 and an Uncommon at 50 give 70 and set isSellUncommon.
	/// </summary>
	private List<int?> getSellCardIdList(List<DrawResultCardInfoListItem> items, out int priceSum, out bool isSellUncommon) {
		priceSum        = 0;
		isSellUncommon = false;
		List<int?> SellCardIdList = new List<int?>();
		foreach (DrawResultCardInfoListItem item in items) {
			// Rows without card master data are skipped and add neither price nor id.
			if (item.CardMasterData == null) {
				continue;
			}

			// The uncommon flag is set before the rarity price lookup, so it stays set even when
			// that rarity then has no price entry.
			if (item.CardMasterData.Rarity == Rarity.Uncommon) {
				isSellUncommon = true;
			}

			var cardRarityMaster = GameModel.Current.Master.SmallMasters.Data.CardRarityMaster.Find(x => x.Rarity == item.CardMasterData.Rarity);
			// A rarity with no price entry is skipped, so the returned list can be shorter than
			// the rows passed in.
			if (cardRarityMaster == null) {
				continue;
			}
			priceSum = priceSum + cardRarityMaster.Price;
			SellCardIdList.Add(item.DrawnLotCardData.DrawnCardId);
		}
		return SellCardIdList;
	}
}
