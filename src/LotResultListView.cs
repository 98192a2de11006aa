/*
 * Builds the scrollable lot result list, picks its rows by the drawn lot's category, and sends row
 * button taps back to the LotController. Open stores the group and rebuilds the rows through
 * SetResultListItem. It also keeps a refresh closure and, when the chance gauge moved, a
 * gauge-effect closure. It then shows the tweet dialog, which runs that effect either at once or
 * from the dialog's close callback. Rows are created under the table and tracked in resultItem so
 * that ClearListItem can destroy them before each rebuild. For Lite lots, card rows and redraw
 * rows share a rare-sell check state that is mirrored in GameModel.Current.Lot.IsCheckSellRare,
 * and the sell handlers collect the marked cards and their total price for the controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniRx;
using Solleren.TSS.Common;
using Unit = UniRx.Unit;
using Solleren.TSS.Constant;
using Solleren.TSS.Master;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// The view starts hidden. Initialize must run before Open, because every redraw, sell, tweet and
/// box callback goes through the stored controller.
/// </summary>
public class LotResultListView : MonoBehaviour
{
	/// <summary>
	/// Every row created under the table, in display order. ClearListItem destroys exactly these,
	/// so a new row must be added here or it survives a rebuild.
	/// </summary>
	private List<Transform> resultItem = new List<Transform>();
	/// <summary>
	/// Card rows only, which also appear in resultItem. The sell handlers and the rare check read
	/// IsSell and rarity from these.
	/// </summary>
	private List<DrawResultCardInfoListItem> cardListItem = new List<DrawResultCardInfoListItem>();
	/// <summary>
	/// Lite redraw rows: the top one and, when there are more than five cards, the bottom one. They
	/// are kept so that a rare-check tap on one can be copied to the others.
	/// </summary>
	private List<LotLiteRedrawListItem> lotLiteRedrawItem = new List<LotLiteRedrawListItem>();

	/// <summary>
	/// Set by Open and read by SetResultListItem and by the redraw and sell handlers. A chance-lot
	/// reopen replaces it with the chance lot's group.
	/// </summary>
	private int lotGroupId;
	/// <summary>
	/// Category of the most recently built list. OnSellExitButton and OnSellRedrawButton only act
	/// while it is Lite.
	/// </summary>
	private LotCategory lotCategory;
	/// <summary>
	/// Target of every redraw, sell, tweet and box dialog request made from this view.
	/// </summary>
	private LotController controller;

	[SerializeField]
	private UIScrollView scrollView;
	[SerializeField]
	private GameObject headerPrefab;
	[SerializeField]
	private GameObject chanceLotGaugePrefab;
	[SerializeField]
	private GameObject cardListPrefabs;
	[SerializeField]
	private UITable table;

	[SerializeField]
	private GameObject warningDialogPrefab; // 注意表記のリストアイテム

	[SerializeField]
	private GameObject cpRedrawPrefab; // CP利用の再抽選リストアイテム

	[SerializeField]
	private GameObject lotLiteRedrawPrefab; // Lot.Lite再抽選リストアイテム

	[SerializeField]
	private GameObject lotTicketRedrawPrefab; // チケット利用の再抽選リストアイテム

	[SerializeField]
	private GameObject boxLotRarityRemainingCardPrefab; // Lot.Box再抽選リストアイテム レアリティ別の残カード枚数表示部分

	[SerializeField]
	private GameObject boxLotRedrawListItemPrefab; // Lot.Box再抽選リストアイテム ラインナップリセットボタン表示部分

	[SerializeField]
	private DisplayCardNamePrefab tweetCardNamePrefab;

	// チャンスゲージの値
	private ChanceLotResultGaugeView chanceGauge;

	[SerializeField]
	private GameObject goldLotBalloon;

	[SerializeField]
	private GameObject continueGoldLotBalloon;

	[SerializeField]
	private GameObject specialLotBalloon;

	[SerializeField]
	private GameObject luckeyBagLotBalloon;

	/// <summary>
	/// チャンスゲージが変化した場合のエフェクト再生完了時に呼ばれるコールバック
	/// </summary>
	private Action onChanceGaugeEffect;

	/// <summary>
	/// 再抽選の通信完了時に呼ばれるコールバック
	/// </summary>
	private Action onRefreshResultListItem;

	/// <summary>
	/// Stores the controller used by all later callbacks and hides the view until Open activates
	/// it.
	/// </summary>
	public void Initialize(LotController controller)
	{
		this.controller = controller;

		gameObject.SetActive(false);
	}

	/// <summary>
	/// 抽選結果の表示
	/// </summary>
	/// <param name="cards">Cards.</param>
	/// <param name="lotId">抽選ID (ツイート内容表示に使用)</param>
	/// <param name="lotGroupId">ロットグループID</param>
	/// <param name="tweetMessage">ツイート本文</param>
    public void Open(List<DrawnLotCard> cards, int lotId, int lotGroupId, string tweetMessage, bool isContinueLot)
	{
		// Stored before SetResultListItem, because that method reads the field to look up the
		// category info and the lineup name.
		this.lotGroupId = lotGroupId;

		// Sampled once here. Both the first build and any later call of the refresh closure use
		// this same value to decide whether the gauge row is built.
		bool chanceGaugeChanged = GameModel.Current.Lot.LotInfo.IsChanceGaugeChanged();

		// The object must be active before the build, because SetResultListItem returns without
		// doing anything while the view is inactive in the hierarchy.
		Utility.SetActive(gameObject, true);
        SetResultListItem(cards, chanceGaugeChanged, isContinueLot);
		// Captures this call's cards and flags so the same rows can be rebuilt. Tweet hands it to
		// OnTweetLotResult.
		onRefreshResultListItem = () =>
		{
			SetResultListItem(cards, chanceGaugeChanged, isContinueLot);
		};

		// ゲージ増減値をリストに追加
		if (chanceGaugeChanged)
		{
			// チャンスガチャ情報
			var chanceLotInfo = GameModel.Current.Lot.LotInfo.ChanceLotInfo;

			// The closure reads the chanceGauge field when it runs, not when it is created, so it
			// uses the gauge row from the latest build. It must be assigned before
			// OpenTweetDialog, which may invoke it immediately.
			onChanceGaugeEffect = new Action(() =>
			{
				// チャンスゲージの値がチャンスガチャ結果表示前と変わっているなら結果表示のゲージ増減表示処理を行う
				int effectTargetValue = 0;
				// Delta with wrap-around at 100. Before 40 and after 70 gives 30. Before 80 and
				// after 30 gives 30 + 100 - 80 = 50. An unchanged value goes to the else branch
				// and gives 100.
				if (chanceLotInfo.ChanceGauge > GameModel.Current.Lot.resultBuffer.BeforeChanceGaugeDegree)
				{
					// チャンスガチャ結果表示前と結果表示後のチャンスゲージの差
					effectTargetValue = chanceLotInfo.ChanceGauge - GameModel.Current.Lot.resultBuffer.BeforeChanceGaugeDegree;
				}
				else
				{
					// チャンスゲージが一周した場合
					effectTargetValue = (chanceLotInfo.ChanceGauge + 100) - GameModel.Current.Lot.resultBuffer.BeforeChanceGaugeDegree;
				}

				// Without an increase level or a built gauge row, no animation plays and
				// ChanceGaugeAnimationComplete is never reached, so the chance-lot follow-up
				// dialog is not offered.
				if (chanceLotInfo.ChanceGaugeIncrease.HasValue == true && chanceGauge != null)
				{
					// ゲージ増減アニメーション
					StartChanceGaugeAnimation(effectTargetValue, chanceLotInfo.ChanceGaugeIncrease, () =>
					{
						ChanceGaugeAnimationComplete(chanceLotInfo);
					}, chanceGauge);
				}
			});
		}
		else
		{
			// Cleared so that a callback left over from an earlier Open cannot fire from this
			// call's tweet dialog.
			onChanceGaugeEffect = null;
		}

		// Must run after onChanceGaugeEffect is set, because when no card can be tweeted it
		// invokes the effect at once.
		OpenTweetDialog(lotId, cards, tweetMessage);

		GameObject closeButton = null;
		// After five frames, looks up an active scene object named PanelCloseButton by name and
		// moves it 4 units further along z. Nothing happens if no such object is found.
		Observable.Return(Unit.Default).DelayFrame(5).Subscribe(_ =>
		{
			closeButton = GameObject.Find("PanelCloseButton");
			if (closeButton != null)
			{
				closeButton.transform.position = new Vector3(closeButton.transform.position.x, closeButton.transform.position.y, closeButton.transform.position.z + 4);
			}
		});
	}

	/// <summary>
	/// リザルトListにItemをセットする
	/// </summary>
	/// <param name="cards">カード情報</param>
	/// <param name="chanceGaugeChanged">チャンスゲージの増減値をリストに追加するかどうか</param>
	private void SetResultListItem(List<DrawnLotCard> cards, bool chanceGaugeChanged, bool isContinueLot)
	{
		// Stops a rebuild while the view is hidden, for example when the refresh closure runs
		// after Close. The existing rows are then left as they are.
		if (gameObject.activeInHierarchy == false)
		{
			return;
		}

		// Itemリストの初期化
		ClearListItem();

		// The pair's key picks the switch case, and its value holds the category-specific info
		// that each case casts. A failed cast returns early and leaves the list cleared and empty.
		var lotCategoryLotInfo = GameModel.Current.Lot.LotInfo.GetLotCategoryLotinfo(lotGroupId);
		Lot lineupLot = null;
		lotCategory = lotCategoryLotInfo.Value.Key;

		// Used by the non-Box headers and redraw rows. Box uses boxCloseAction instead, so that
		// closing can also prompt about an emptied box.
		Action closeAction = () => Close();
		// Redraws the same group with the continue flag this list was opened with. Box and Lite
		// wire their own draw callbacks.
		Action redrawAction = () => controller.OnDrawLot(lotGroupId, isContinueLot);

		string lotName = string.Empty;
		// Falls back to an empty name when there is no lineup master for the group.
		if (GameModel.Current.Master.GetLineupMaster(lotGroupId) != null)
		{
			lotName = GameModel.Current.Master.GetLineupMaster(lotGroupId).Name;
		}

		#region カードリスト部初期化

		DrawResultHeaderListItem headerItem = null;
		// Reset on every build so the gauge effect never animates a row that ClearListItem has
		// destroyed. Only cases with chanceGaugeChanged set it again.
		chanceGauge = null;
		DrawnWarningListItem warningItem = null;
		GameObject discountBalloon = null;

		// Each case adds rows in display order. First the header and the optional gauge, then the
		// category's extra rows (remaining counts, warning, balloon), a redraw row, the cards, and
		// a second redraw row when there are more than five cards. Chance adds only a header, a
		// warning and the cards.
		switch (lotCategory)
		{
			case LotCategory.Box:
				BoxLotInfo boxLotInfo = lotCategoryLotInfo.Value.Value as BoxLotInfo;
				if (boxLotInfo == null)
				{
					return;
				}

				lineupLot = boxLotInfo.Lot;

				// addPointString and warningString are declared in this case, but C# gives the
				// whole switch a single scope, so later cases assign and reuse them.
				string addPointString = string.Empty;
				// Non-empty only when some drawn card has a RewardId. Lite, Ticket and Chance do
				// not build this warning.
				string warningString = GetSendPresendBoxWarningText(cards);

				// 閉じる時にボックスの残りカードを確認する
				Action boxCloseAction = () =>
				{
					// Close runs first, so the reset or all-drawn dialog opens after the result
					// list is already hidden.
					Close();
					ShowBoxEmptyNotification(boxLotInfo);
				};

				headerItem = NGUIUtility.InstantiateGetComponent<DrawResultHeaderListItem>(table.gameObject, headerPrefab);
				// The Box header shows the current CP as the after-value, while the point type and
				// before-value come from resultBuffer.
				headerItem.Initialize(controller, GameModel.Current.Lot.resultBuffer.beforeUserPoint.Key, addPointString, GameModel.Current.User.UserPoint.Cp, GameModel.Current.Lot.resultBuffer.beforeUserPoint.Value, lotName, isContinueLot, boxCloseAction);
				resultItem.Add(headerItem.transform);

				if (chanceGaugeChanged)
				{
					// チャンスガチャ情報
					var chanceLotInfo = GameModel.Current.Lot.LotInfo.ChanceLotInfo;

					// チャンスゲージ
					chanceGauge = NGUIUtility.InstantiateGetComponent<ChanceLotResultGaugeView>(table.gameObject, chanceLotGaugePrefab);
					chanceGauge.Initialize(GameModel.Current.Lot.resultBuffer.BeforeChanceGaugeDegree);
					resultItem.Add(chanceGauge.transform);
				}

				// ボックスガチャ：カードのレアリティ別残り枚数
				AddBoxLotRarityRemainingCardNumListItem(boxLotInfo);

				if (!string.IsNullOrEmpty(warningString))
				{
					warningItem = NGUIUtility.InstantiateGetComponent<DrawnWarningListItem>(table.gameObject, warningDialogPrefab);
					warningItem.SetText(warningString);
					// リストにアイテム追加
					resultItem.Add(warningItem.transform);
				}

				// 再抽選ボタン追加
				BoxLotRedrawListItem boxListItem = NGUIUtility.InstantiateGetComponent<BoxLotRedrawListItem>(table.gameObject, boxLotRedrawListItemPrefab);
				// The row receives the reset handler, the box-aware close, and two draw callbacks
				// that differ only in the continue flag, independent of isContinueLot.
				boxListItem.Initialize(boxLotInfo, () => OnResetBoxButton(lotName, boxLotInfo), boxCloseAction, () => controller.OnDrawLot(lotGroupId, false),
					() => controller.OnDrawLot(lotGroupId, true));
				resultItem.Add(boxListItem.transform);

				// カードを並べていく
				for (int i = 0; i < cards.Count; i++)
				{
					// 新規でItem生成
					DrawResultCardInfoListItem listItem = NGUIUtility.InstantiateGetComponent<DrawResultCardInfoListItem>(table.gameObject, cardListPrefabs);
					listItem.SetCardData(cards[i], lotCategory);

					// Listに追加
					cardListItem.Add(listItem);
					// リストにアイテム追加
					resultItem.Add(listItem.transform);
				}

				// 再抽選ボタン追加
				if (cards.Count > 5)
				{
					BoxLotRedrawListItem boxListItemDown = NGUIUtility.InstantiateGetComponent<BoxLotRedrawListItem>(table.gameObject, boxLotRedrawListItemPrefab);
					boxListItemDown.Initialize(boxLotInfo, () => OnResetBoxButton(lotName, boxLotInfo), boxCloseAction, () => controller.OnDrawLot(lotGroupId, false),
						() => controller.OnDrawLot(lotGroupId, true));
					resultItem.Add(boxListItemDown.transform);
				}
		
				break;
			case LotCategory.Gold:
				{
                        GoldLotInfo goldLotInfo = lotCategoryLotInfo.Value.Value as GoldLotInfo;
						if (goldLotInfo == null)
						{
							return;
						}

						int useMoney = 0;
						string spriteName = string.Empty;
						warningString = GetSendPresendBoxWarningText(cards);
						string lotText = string.Empty;

						// A continue draw uses the continue lineup, and the same flag picks the
						// ticket count and sprite below.
						lineupLot = isContinueLot 
						          ? goldLotInfo.GetContinueLot() 
						          : goldLotInfo.GetLot();


                    // The header amount follows how the previous draw was paid. CP or low-cost CP
                    // shows the current CP. A ticket shows the matching gold ticket count with its
                    // sprite. Any other type leaves 0 and no sprite.
                    if (GameModel.Current.Lot.resultBuffer.beforeUserPoint.Key == LotPriceType.Cp ||
                        GameModel.Current.Lot.resultBuffer.beforeUserPoint.Key == LotPriceType.LowCostCp
                       )
						{
							useMoney = GameModel.Current.User.UserPoint.Cp;
						}
						else if (GameModel.Current.Lot.resultBuffer.beforeUserPoint.Key == LotPriceType.Ticket)
						{
							useMoney = isContinueLot ? goldLotInfo.ContinueGoldTicket : goldLotInfo.GoldTicket;
						
							spriteName = isContinueLot 
							             ? Constants.GetTicketLotSpriteNameForNGUI(TicketLotType.ContinueGold) 
							             : Constants.GetTicketLotSpriteNameForNGUI(TicketLotType.Gold);
						}

						// The literal picked by the continue flag and the lineup price fill the
						// redraw label. Non-ticket lots use the CP wording and ticket lots use the
						// ticket wording.
						string lotNumber = isContinueLot ? "11" : "1";
						lotText = lineupLot.LotPriceType != LotPriceType.Ticket ? string.Format(TermDefinition.Instance.UseCpRedraw, lotNumber, lineupLot.Price.ToString()) :
							string.Format(TermDefinition.Instance.TicketRedraw, lotNumber, lineupLot.Price);

						headerItem = NGUIUtility.InstantiateGetComponent<DrawResultHeaderListItem>(table.gameObject, headerPrefab);
						headerItem.Initialize(controller, GameModel.Current.Lot.resultBuffer.beforeUserPoint.Key, spriteName, useMoney, GameModel.Current.Lot.resultBuffer.beforeUserPoint.Value, lotName, isContinueLot , closeAction);
						resultItem.Add(headerItem.transform);

						if (chanceGaugeChanged)
						{
							// チャンスガチャ情報
							var chanceLotInfo = GameModel.Current.Lot.LotInfo.ChanceLotInfo;

							// チャンスゲージ
							chanceGauge = NGUIUtility.InstantiateGetComponent<ChanceLotResultGaugeView>(table.gameObject, chanceLotGaugePrefab);
							chanceGauge.Initialize(GameModel.Current.Lot.resultBuffer.BeforeChanceGaugeDegree);
							resultItem.Add(chanceGauge.transform);
						}

						if (!string.IsNullOrEmpty(warningString))
						{
							warningItem = NGUIUtility.InstantiateGetComponent<DrawnWarningListItem>(table.gameObject, warningDialogPrefab);
							warningItem.SetText(warningString);
							// リストにアイテム追加
							resultItem.Add(warningItem.transform);
						}
			
						// A discount balloon appears only when the lineup is priced at low-cost
						// CP. The continue variant uses its own prefab and limit count.
						if (lineupLot.LotPriceType == LotPriceType.LowCostCp)
						{
							if (isContinueLot)
							{
								var goldDiscountBalloon = NGUIUtility.InstantiateGetComponent<DiscountContinueGoldLotBalloon>(table.gameObject, continueGoldLotBalloon);
								goldDiscountBalloon.Open();
								goldDiscountBalloon.SetParams(goldLotInfo.ContinueLowCostLimitCount, lineupLot.Price.ToString());
								resultItem.Add(goldDiscountBalloon.transform);
                        discountBalloon = goldDiscountBalloon.gameObject;
							}
							else
							{
								var goldDiscountBalloon = NGUIUtility.InstantiateGetComponent<DiscountGoldLotBalloon>(table.gameObject, goldLotBalloon);
								goldDiscountBalloon.Open();
								goldDiscountBalloon.SetParams(goldLotInfo.LowCostLimitCount, lineupLot.Price.ToString());
								resultItem.Add(goldDiscountBalloon.transform);
                        discountBalloon = goldDiscountBalloon.gameObject;
							}
						}

						// 再抽選ボタン追加
						CpLotRedrawListItem goldListItem = NGUIUtility.InstantiateGetComponent<CpLotRedrawListItem>(table.gameObject, cpRedrawPrefab);
						// Gold redraw buttons are always enabled (second argument true), unlike
						// LuckyBag and Special, which pass isPushButton.
						goldListItem.Initialize(lotText, true, closeAction, redrawAction);
						resultItem.Add(goldListItem.transform);

						// カードを並べていく
						for (int i = 0; i < cards.Count; i++)
						{
							// 新規でItem生成
							DrawResultCardInfoListItem listItem = NGUIUtility.InstantiateGetComponent<DrawResultCardInfoListItem>(table.gameObject, cardListPrefabs);
							listItem.SetCardData(cards[i], lotCategory);

							// Listに追加
							cardListItem.Add(listItem);
							// リストにアイテム追加
							resultItem.Add(listItem.transform);
						}

						// 再抽選ボタン追加
						if (cards.Count > 5)
						{
							CpLotRedrawListItem goldListItemDown = NGUIUtility.InstantiateGetComponent<CpLotRedrawListItem>(table.gameObject, cpRedrawPrefab);
							goldListItemDown.Initialize(lotText, true, closeAction, redrawAction);
							resultItem.Add(goldListItemDown.transform);
						}
					}
				break;
			case LotCategory.Lite:
				{
					// Lot.Liteガチャ
					LiteLotInfo liteLotInfo = lotCategoryLotInfo.Value.Value as LiteLotInfo;
					if (liteLotInfo == null)
					{
						return;
					}

					lineupLot = liteLotInfo.GetLot();
				
					addPointString = string.Empty;
					string rollLotText = string.Empty;

					// The Lite header compares KP: the before-value from resultBuffer against the
					// current KP.
					int? beforeKp = GameModel.Current.Lot.resultBuffer.beforeUserPoint.Value;
					int afterKp = (int)GameModel.Current.User.UserPoint.Kp;
					headerItem = NGUIUtility.InstantiateGetComponent<DrawResultHeaderListItem>(table.gameObject, headerPrefab);
					headerItem.Initialize(controller, GameModel.Current.Lot.resultBuffer.beforeUserPoint.Key, addPointString, afterKp, beforeKp, lotName, isContinueLot, closeAction);
					resultItem.Add(headerItem.transform);

					if (chanceGaugeChanged)
					{
						// チャンスガチャ情報
						var chanceLotInfo = GameModel.Current.Lot.LotInfo.ChanceLotInfo;

						// チャンスゲージ
						chanceGauge = NGUIUtility.InstantiateGetComponent<ChanceLotResultGaugeView>(table.gameObject, chanceLotGaugePrefab);
						chanceGauge.Initialize(GameModel.Current.Lot.resultBuffer.BeforeChanceGaugeDegree);
						resultItem.Add(chanceGauge.transform);
					}

					// A free or default price type gets the free-once label, and KP lots get a
					// count and a total. Any other type leaves the label empty.
					if (lineupLot.LotPriceType == default(LotPriceType) || lineupLot.LotPriceType == LotPriceType.Free)
					{
						rollLotText = TermDefinition.Instance.LotFreeOnce;
					}
					else if (lineupLot.LotPriceType == LotPriceType.Kp)
					{
						// A max count of 0 means a single draw. Price 100 with max 10 shows 10 and
						// 1000; with max 0 it shows 1 and 100.
						var drawLotNum = lineupLot.ContinueDrawableMaxCount == 0 ? 1 : lineupLot.ContinueDrawableMaxCount;
						rollLotText = string.Format(TermDefinition.Instance.LotLiteButtonText, drawLotNum.ToString(),
							(lineupLot.Price * drawLotNum).ToString());
					}

					// liteガチャ再抽選ボタン追加
					LotLiteRedrawListItem liteListItem = NGUIUtility.InstantiateGetComponent<LotLiteRedrawListItem>(table.gameObject, lotLiteRedrawPrefab);
					// Lite redraw rows take this class's four sell and redraw handlers instead of
					// closeAction and redrawAction.
					liteListItem.Initialize(rollLotText, true, lineupLot, OnSellExitButton, OnRedrawButton, OnSellRedrawButton, OnCheckRareSellButton);
					lotLiteRedrawItem.Add(liteListItem);
					resultItem.Add(liteListItem.transform);
				
					// カードを並べていく
					for (int i = 0; i < cards.Count; i++)
					{
						DrawResultCardInfoListItem listItem = NGUIUtility.InstantiateGetComponent<DrawResultCardInfoListItem>(table.gameObject, cardListPrefabs);
						listItem.SetCardData(cards[i], lotCategory);
						cardListItem.Add(listItem);
						resultItem.Add(listItem.transform);
					}

					// 再抽選ボタン追加
					if (cards.Count > 5)
					{						
						LotLiteRedrawListItem liteListItemDown = NGUIUtility.InstantiateGetComponent<LotLiteRedrawListItem>(table.gameObject, lotLiteRedrawPrefab);
						liteListItemDown.Initialize(rollLotText, true, lineupLot, OnSellExitButton, OnRedrawButton, OnSellRedrawButton, OnCheckRareSellButton);
						resultItem.Add(liteListItemDown.transform);
						lotLiteRedrawItem.Add(liteListItemDown);
					}
				
					// Reapplies the stored rare-check flag after a rebuild, so the buttons and
					// card marks match GameModel.Current.Lot.IsCheckSellRare.
					foreach (var item in lotLiteRedrawItem)
					{
						item.SetCheckRareButtonState(GameModel.Current.Lot.IsCheckSellRare);
					}

					foreach (var col in cardListItem)
					{
						// Only rare cards are marked, and only when the flag is on. With the flag
						// off, IsSell is not touched here.
						if (GameModel.Current.Lot.IsCheckSellRare == true && col.CardMasterData.Rarity == Rarity.Rare)
						{
							col.IsSell = GameModel.Current.Lot.IsCheckSellRare;
						}
					}
				}
				break;
			case LotCategory.LuckyBag:
				{	// LuckeyBagガチャ
						LuckyBagLotInfo luckyLotInfo = lotCategoryLotInfo.Value.Value as LuckyBagLotInfo;
						if (luckyLotInfo == null)
						{
							return;
						}

						lineupLot = luckyLotInfo.Lot;

						addPointString = string.Empty;
						warningString = GetSendPresendBoxWarningText(cards);

						// The label is the LuckyBag title, a newline, then the price followed by
						// the CP term.
						var luckyLotText = TermDefinition.Instance.Title_LuckeyBag + "\n" + lineupLot.Price.ToString() + TermDefinition.Instance.CP;

						// 押せる状態かどうか
						bool isPushButton = (luckyLotInfo.Lot.LotPriceType == LotPriceType.Cp &&
								luckyLotInfo.Lot.IsRemain == true) ? true : false;

						lineupLot = luckyLotInfo.Lot;

						headerItem = NGUIUtility.InstantiateGetComponent<DrawResultHeaderListItem>(table.gameObject, headerPrefab);
						headerItem.Initialize(controller, GameModel.Current.Lot.resultBuffer.beforeUserPoint.Key, addPointString, GameModel.Current.User.UserPoint.Cp, GameModel.Current.Lot.resultBuffer.beforeUserPoint.Value, lotName, isContinueLot , closeAction);
						resultItem.Add(headerItem.transform);

						if (chanceGaugeChanged)
						{
							// チャンスガチャ情報
							var chanceLotInfo = GameModel.Current.Lot.LotInfo.ChanceLotInfo;

							// チャンスゲージ
							chanceGauge = NGUIUtility.InstantiateGetComponent<ChanceLotResultGaugeView>(table.gameObject, chanceLotGaugePrefab);
							chanceGauge.Initialize(GameModel.Current.Lot.resultBuffer.BeforeChanceGaugeDegree);
							resultItem.Add(chanceGauge.transform);
						}

						if (!string.IsNullOrEmpty(warningString))
						{
							warningItem = NGUIUtility.InstantiateGetComponent<DrawnWarningListItem>(table.gameObject, warningDialogPrefab);
							warningItem.SetText(warningString);
							// リストにアイテム追加
							resultItem.Add(warningItem.transform);
						}

						// バルーン
						if (isPushButton == true)
						{
							var luckyBagBalloon = NGUIUtility.InstantiateGetComponent<LuckeyBagLotBalloon>(table.gameObject, luckeyBagLotBalloon);
							luckyBagBalloon.Open();
							luckyBagBalloon.SetParams(luckyLotInfo);
							resultItem.Add(luckyBagBalloon.transform);
						discountBalloon = luckyBagBalloon.gameObject;
						}

						// 再抽選ボタン追加
						CpLotRedrawListItem luckyBagListItem = NGUIUtility.InstantiateGetComponent<CpLotRedrawListItem>(table.gameObject, cpRedrawPrefab);
						// isPushButton is true only for a CP-priced lot with IsRemain set. It
						// enables both redraw buttons and also gates the balloon above.
						luckyBagListItem.Initialize(luckyLotText, isPushButton, closeAction, redrawAction);
						resultItem.Add(luckyBagListItem.transform);

						// カードを並べていく
						for (int i = 0; i < cards.Count; i++)
						{
							// 新規でItem生成
							DrawResultCardInfoListItem listItem = NGUIUtility.InstantiateGetComponent<DrawResultCardInfoListItem>(table.gameObject, cardListPrefabs);
							listItem.SetCardData(cards[i], lotCategory);

							// Listに追加
							cardListItem.Add(listItem);
							// リストにアイテム追加
							resultItem.Add(listItem.transform);
						}

						// 再抽選ボタン追加
						if (cards.Count > 5)
						{
							CpLotRedrawListItem luckyBagListItemDown = NGUIUtility.InstantiateGetComponent<CpLotRedrawListItem>(table.gameObject, cpRedrawPrefab);
							luckyBagListItemDown.Initialize(luckyLotText, isPushButton, closeAction, redrawAction);
							resultItem.Add(luckyBagListItemDown.transform);
						}
					}
				break;
			case LotCategory.Special:
				{	// Specialガチャ
						SpecialLotInfo specialLotInfo = lotCategoryLotInfo.Value.Value as SpecialLotInfo;
						if (specialLotInfo == null)
						{
							return;
						}

						lineupLot = specialLotInfo.Lot;

						addPointString = string.Empty;
						warningString = GetSendPresendBoxWarningText(cards);
						bool useSpecialBalloon = false;
						// The balloon appears only when a positive drawable limit count is set.
						// Null or zero hides it.
						if (specialLotInfo.DrawableLimitCount != null && specialLotInfo.DrawableLimitCount > 0)
						{
							useSpecialBalloon = true;
						}

						var lotText = TermDefinition.Instance.Title_SpecialLot + "\n" + lineupLot.Price.ToString() + TermDefinition.Instance.CP;

						// 押せる状態かどうか
						bool isPushButton = (specialLotInfo.Lot.LotPriceType == LotPriceType.Cp &&
										specialLotInfo.Lot.IsRemain == true) ? true : false;

						lineupLot = specialLotInfo.Lot;

						headerItem = NGUIUtility.InstantiateGetComponent<DrawResultHeaderListItem>(table.gameObject, headerPrefab);
						headerItem.Initialize(controller, GameModel.Current.Lot.resultBuffer.beforeUserPoint.Key, addPointString, GameModel.Current.User.UserPoint.Cp, GameModel.Current.Lot.resultBuffer.beforeUserPoint.Value, lotName, isContinueLot, closeAction);
						resultItem.Add(headerItem.transform);

						if (chanceGaugeChanged)
						{
							// チャンスガチャ情報
							var chanceLotInfo = GameModel.Current.Lot.LotInfo.ChanceLotInfo;

							// チャンスゲージ
							chanceGauge = NGUIUtility.InstantiateGetComponent<ChanceLotResultGaugeView>(table.gameObject, chanceLotGaugePrefab);
							chanceGauge.Initialize(GameModel.Current.Lot.resultBuffer.BeforeChanceGaugeDegree);
							resultItem.Add(chanceGauge.transform);
						}

						if (!string.IsNullOrEmpty(warningString))
						{
							warningItem = NGUIUtility.InstantiateGetComponent<DrawnWarningListItem>(table.gameObject, warningDialogPrefab);
							warningItem.SetText(warningString);
							// リストにアイテム追加
							resultItem.Add(warningItem.transform);
						}

						// バルーン
						if (useSpecialBalloon == true)
						{
							var specialBalloon = NGUIUtility.InstantiateGetComponent<SpecialLotBalloon>(table.gameObject, specialLotBalloon);
							specialBalloon.Open();
							specialBalloon.SetParams(specialLotInfo);
							resultItem.Add(specialBalloon.transform);
						discountBalloon = specialBalloon.gameObject;
						}

						// 再抽選ボタン追加
						CpLotRedrawListItem specialListItem = NGUIUtility.InstantiateGetComponent<CpLotRedrawListItem>(table.gameObject, cpRedrawPrefab);
						// Same enable rule as LuckyBag: a CP price type with IsRemain set. The
						// balloon, however, depends on the drawable limit count instead.
						specialListItem.Initialize(lotText, isPushButton, closeAction, redrawAction);
						resultItem.Add(specialListItem.transform);

						// カードを並べていく
						for (int i = 0; i < cards.Count; i++)
						{
							// 新規でItem生成
							DrawResultCardInfoListItem listItem = NGUIUtility.InstantiateGetComponent<DrawResultCardInfoListItem>(table.gameObject, cardListPrefabs);
							listItem.SetCardData(cards[i], lotCategory);

							// Listに追加
							cardListItem.Add(listItem);
							// リストにアイテム追加
							resultItem.Add(listItem.transform);
						}

						// 再抽選ボタン追加
						if (cards.Count > 5)
						{
							CpLotRedrawListItem specialListItemDown = NGUIUtility.InstantiateGetComponent<CpLotRedrawListItem>(table.gameObject, cpRedrawPrefab);
							specialListItemDown.Initialize(lotText, isPushButton, closeAction, redrawAction);
							resultItem.Add(specialListItemDown.transform);
						}
					}
				break;
			case LotCategory.Ticket:
				TicketLotInfo ticketLotInfo = lotCategoryLotInfo.Value.Value as TicketLotInfo;
				if (ticketLotInfo == null)
				{
					return;
				}

				lineupLot = ticketLotInfo.Lot;

				// The Ticket header shows the sprite for this lot's ticket type together with its
				// Ticket count.
				var spriteName1 = Constants.GetTicketLotSpriteNameForNGUI(ticketLotInfo.TicketLotType);

				headerItem = NGUIUtility.InstantiateGetComponent<DrawResultHeaderListItem>(table.gameObject, headerPrefab);
				headerItem.Initialize(controller, GameModel.Current.Lot.resultBuffer.beforeUserPoint.Key, spriteName1, ticketLotInfo.Ticket, GameModel.Current.Lot.resultBuffer.beforeUserPoint.Value, lotName, isContinueLot, closeAction);
				resultItem.Add(headerItem.transform);

				if (chanceGaugeChanged)
				{
					// チャンスガチャ情報
					var chanceLotInfo = GameModel.Current.Lot.LotInfo.ChanceLotInfo;

					// チャンスゲージ
					chanceGauge = NGUIUtility.InstantiateGetComponent<ChanceLotResultGaugeView>(table.gameObject, chanceLotGaugePrefab);
					chanceGauge.Initialize(GameModel.Current.Lot.resultBuffer.BeforeChanceGaugeDegree);
					resultItem.Add(chanceGauge.transform);
				}

				// ここで再抽選ボタン
				TicketLotRedrawItem ticketListItem = NGUIUtility.InstantiateGetComponent<TicketLotRedrawItem>(table.gameObject, lotTicketRedrawPrefab);
				// The ticket row receives the group, controller and lineup and starts its own
				// draws, so redrawAction is not used here.
				ticketListItem.Initialize(lotGroupId, controller, lineupLot, ticketLotInfo.TicketLotType, closeAction);
				resultItem.Add(ticketListItem.transform);

				// カードを並べていく
				for (int i = 0; i < cards.Count; i++)
				{
					// 新規でItem生成
					DrawResultCardInfoListItem listItem = NGUIUtility.InstantiateGetComponent<DrawResultCardInfoListItem>(table.gameObject, cardListPrefabs);
					listItem.SetCardData(cards[i], lotCategory);

					// Listに追加
					cardListItem.Add(listItem);
					// リストにアイテム追加
					resultItem.Add(listItem.transform);
				}

				// 再抽選ボタン追加
				if (cards.Count > 5)
				{
					TicketLotRedrawItem ticketListItemDown = NGUIUtility.InstantiateGetComponent<TicketLotRedrawItem>(table.gameObject, lotTicketRedrawPrefab);
					ticketListItemDown.Initialize(lotGroupId, controller, lineupLot, ticketLotInfo.TicketLotType, closeAction);
					resultItem.Add(ticketListItemDown.transform);
				}

				break;
			case LotCategory.Chance:
				// The header compares the before-value from resultBuffer with the current CP. No
				// gauge, balloon or redraw row is added for this category.
				int? beforeCp4 = GameModel.Current.Lot.resultBuffer.beforeUserPoint.Value;
				int afterCp4 = (int)GameModel.Current.User.UserPoint.Cp;
				headerItem = NGUIUtility.InstantiateGetComponent<DrawResultHeaderListItem>(table.gameObject, headerPrefab);
				headerItem.Initialize(controller, GameModel.Current.Lot.resultBuffer.beforeUserPoint.Key, string.Empty, afterCp4, beforeCp4, lotName, isContinueLot, closeAction);
				resultItem.Add(headerItem.transform);

				// 焼き増し注意メッセージ
				warningItem = NGUIUtility.InstantiateGetComponent<DrawnWarningListItem>(table.gameObject, warningDialogPrefab);
				// The NGUI color-tag prefix is placed in front of the term text. This warning is
				// added every time, not only when a RewardId is present.
				warningItem.SetText("[FF3C3C]" + TermDefinition.Instance.ChanceLotSendPresentBoxMessage);
				resultItem.Add(warningItem.transform);

				for (int i = 0; i < cards.Count; i++)
				{
					// 新規でItem生成
					DrawResultCardInfoListItem listItem = NGUIUtility.InstantiateGetComponent<DrawResultCardInfoListItem>(table.gameObject, cardListPrefabs);
					listItem.SetCardData(cards[i], lotCategory);

					// Listに追加
					cardListItem.Add(listItem);
					// リストにアイテム追加
					resultItem.Add(listItem.transform);
				}
				break;
		}
		#endregion

		// Forces draw calls, lays out the table, scrolls back to the start and marks the panel
		// dirty, so the new rows are positioned and rendered.
		NGUITools.ImmediatelyCreateDrawCalls(scrollView.gameObject);
		table.Reposition();
		scrollView.ResetPosition();
		scrollView.gameObject.GetComponent<UIPanel>().SetDirty();
	}

	/// <summary>
	/// 閉じる
	/// </summary>
	public void Close()
	{
		// 開くたびに売却対象リセット
		controller.ResetCheckSell();

		// Once hidden, SetResultListItem returns early until Open activates the view again.
		Utility.SetActive(gameObject, false);
	}
		
	/// <summary>
	/// ListItemのクリア
	/// </summary>
	private void ClearListItem()
	{

		// Itemリストの初期化
		if (cardListItem != null)
		{
			// Card and Lite redraw entries are components of rows that resultItem also holds, so
			// only the references are dropped here. The objects themselves are destroyed through
			// resultItem.
			cardListItem.Clear();
		}

		// リザルトリストのItemの破棄
		if (resultItem != null)
		{
			foreach (var item in resultItem)
			{
				// Object.Destroy only takes effect at the end of the frame, so each row is
				// detached first to keep it out of the table.Reposition that follows.
				item.parent = null;
				Destroy(item.gameObject);
			}

			resultItem.Clear();
		}

		// ガチャリストの初期化
		if (lotLiteRedrawItem != null)
		{
			lotLiteRedrawItem.Clear();
		}

		// Lays out the now-empty table so old positions do not carry into the next build.
		NGUITools.ImmediatelyCreateDrawCalls(scrollView.gameObject);
		table.Reposition();
		scrollView.ResetPosition();
		scrollView.gameObject.GetComponent<UIPanel>().SetDirty();
	}
		
	/// <summary>
	/// チャンスゲージの増減アニメーションスタート
	/// </summary>
	/// <param name="increase"></param>
	/// <param name="increaseLevel"></param>
	public void StartChanceGaugeAnimation(int increase, ChanceGaugeIncrease? increaseLevel, Action completed, ChanceLotResultGaugeView chanceGauge)
	{
		// Passes the increase, level and completion callback straight on to the given gauge view.
		chanceGauge.StartIncreaseAnimation(increase, increaseLevel, completed);
	}

	/// <summary>
	/// チャンスガチャゲージ増減アニメーション完了時処理
	/// </summary>
	/// <param name="chanceLotInfo"></param>
	private void ChanceGaugeAnimationComplete(ChanceLotInfo chanceLotInfo)
	{
		// 各ガチャのチャンスゲージ演出再生コールバック初期化
		onChanceGaugeEffect = null;

		// Only a chance-lot draw that produced a card offers the follow-up dialog. Otherwise
		// nothing more happens after the animation.
		if (chanceLotInfo.DrawnCard != null)
		{
			var lot = GameModel.Current.Lot;

			// チャンスガチャでカードが出たら、その結果を表示する
			GameModel.Current.ShowDialog(TermDefinition.Instance.ChanceLotMaxMessage, null, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.DrawChanceLot,
				s =>
				{
					// 確認ダイアログを閉じる
					GameModel.Current.CloseDialog();

					// 最終結果
					var cards = new List<DrawnLotCard>();
					cards.Add(chanceLotInfo.DrawnCard);
					// Reopens this view with the single chance card, the chance lot's id and group
					// and the chance tweet message, as a non-continue draw. Open clears the
					// current rows and rebuilds them for the chance group's category.
					Open(cards, chanceLotInfo.Lot.LotId, chanceLotInfo.LotGroupId, lot.LotTweetDialogMessageForChanceLot, false);
				})
			, null, CommonDialogWindow.DialogSize.Middle, CommonDialogWindow.AlignmentType.Center,
			 TermDefinition.Instance.MaxChanceLot, null);
		}
	}

	/// <summary>
	/// 再抽選ボタンをセットする
	/// </summary>
	/// <param name="lot">Lot</param>
	/// <param name="buttonLabel">ボタンのラベルテキスト</param>
	private void SetRedrawItemForKpLot(Lot lot, string buttonLabel, bool useOnlyButton)
	{
		// リストに追加
		LotLiteRedrawListItem liteListItem = NGUIUtility.InstantiateGetComponent<LotLiteRedrawListItem>(table.gameObject, lotLiteRedrawPrefab);
		// Wired the same way as the Lite rows in SetResultListItem. The row is tracked in
		// resultItem, so it is destroyed on clear, and in lotLiteRedrawItem, so the rare check
		// keeps it in sync.
		liteListItem.Initialize(buttonLabel, useOnlyButton, lot, OnSellExitButton, OnRedrawButton, OnSellRedrawButton, OnCheckRareSellButton);
		resultItem.Add(liteListItem.transform);

		lotLiteRedrawItem.Add(liteListItem);
	}

	private void OnRedrawButton()
	{
		// Clears the stored rare-check flag before anything else, so a rebuilt Lite list starts
		// with rare cards unchecked. The flag stays cleared even if the dialog is declined.
		GameModel.Current.Lot.IsCheckSellRare = false;

		// チェックされて、売却予定になっているカード情報を取得
		var checkItems = cardListItem.FindAll(x => x.IsSell == true);

		// 売却する予定のアイテムがあるならダイアログ表示
		if (checkItems.Count != 0)
		{

			// ダイアログの結果が「はい」なら再抽選
			GameModel.Current.ShowDialog(TermDefinition.Instance.AlreadyCheckCard, null,
				new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept,
				s =>
				{
					// Redraws as a non-continue draw, whatever flag this list was opened with.
					controller.OnDrawLot(lotGroupId, false);

					// ダイアログを閉じる
					GameModel.Current.CloseDialog();
				}),
				new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline,
				s =>
				{
					// ダイアログを閉じる
					GameModel.Current.CloseDialog();
				}),
				CommonDialogWindow.DialogSize.Auto, CommonDialogWindow.AlignmentType.Center,
				TermDefinition.Instance.ConfirmationDialogTitle, null);
		}
		else
		{
			// When no card is marked, the redraw goes ahead without a confirmation.
			controller.OnDrawLot(lotGroupId, false);
		}
	}

	/// <summary>
	/// Lot.Lite再抽選ボタンタップ時処理
	/// (戻る)
	/// </summary>
	private void OnSellExitButton()
	{
		// チェックされて、売却予定になっているカード情報を取得
		var checkItems = cardListItem.FindAll(x => x.IsSell == true);

		// チェックされていない場合は、確認ダイアログを表示する
		if (checkItems.Count == 0)
		{
			// With nothing marked, only a notice with a back button appears and nothing is sold.
			var message = TermDefinition.Instance.WillSellCardsCheck;
			GameModel.Current.ShowDialog(message, null,
				new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Back,
				s =>
				{
					// ダイアログを閉じる
					GameModel.Current.CloseDialog();
				}),
				null, CommonDialogWindow.DialogSize.SmallWide, CommonDialogWindow.AlignmentType.Center,
				TermDefinition.Instance.ConfirmationDialogTitle, null);

			return;
		}

		int sumPrice;
		var items = GetSellCardIdList(checkItems, out sumPrice);

		// Selling only happens for Lite lists. No draw follows, and the callback argument is null.
		if (lotCategory == LotCategory.Lite)
		{
			controller.OnSellCards(items, sumPrice, null);
		}
	}

	/// <summary>
	/// Lot.Lite再抽選ボタンタップ時処理
	/// (Liteガチャを売却する)
	/// </summary>
	private void OnSellRedrawButton(Lot liteLot)
	{
		// Unlike OnSellExitButton, only rare cards that are marked count here. Marked cards of
		// other rarities are neither sold nor priced.
		var checkItems = cardListItem.FindAll(x => x.CardMasterData.Rarity == Rarity.Rare && x.IsSell == true);
		if (checkItems.Count == 0)
		{
			GameModel.Current.ShowDialog(TermDefinition.Instance.WillSellCardsCheck, null,
				new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Back,
				s =>
				{
					// ダイアログを閉じる
					GameModel.Current.CloseDialog();
				}),
				null, CommonDialogWindow.DialogSize.SmallWide, CommonDialogWindow.AlignmentType.Center,
				TermDefinition.Instance.ConfirmationDialogTitle, null);

			return;
		}

		int sumPrice;
		var items = GetSellCardIdList(checkItems, out sumPrice);

		// 再抽選
		if (lotCategory == LotCategory.Lite)
		{
			// Drawing and selling go to the controller as one call with the group, the ids and the
			// total price, as a non-continue draw.
			controller.OnDrawLotAndSellCards(lotGroupId, items, sumPrice, false);
		}
	}

	/// <summary>
	/// Lot.Liteガチャ売却 レアチェックボタンのタップ時
	/// </summary>
	/// <param name="isCheck"></param>
	/// <param name="exclusion"></param>
	private void OnCheckRareSellButton(bool isCheck, LotLiteRedrawListItem exclusion)
	{
		// The tapped row arrives as exclusion and is skipped. Every other Lite redraw row is set
		// to match it.
		foreach (var item in lotLiteRedrawItem)
		{
			if (item != exclusion)
			{
				item.SetCheckRareButtonState(isCheck);
			}
		}

		// Only rare card rows change. Other rarities keep their marks, and unchecking clears every
		// rare mark.
		foreach (var item in cardListItem)
		{
			if (item.CardMasterData.Rarity == Rarity.Rare)
			{
				item.IsSell = isCheck;
			}
		}

		// Stored in the model so that SetResultListItem can reapply it after a rebuild.
		GameModel.Current.Lot.IsCheckSellRare = isCheck;
	}

	/// <summary>
	/// リストアイテムの中でチェックが入れられたカードのIDをリストで返す
	/// </summary>
	/// <returns>The sell card identifier list.</returns>
	/// <param name="items">カードリストアイテムリスト</param>
	private List<int?> GetSellCardIdList(List<DrawResultCardInfoListItem> items, out int priceSum)
	{
		// 売却されるカードの値段を計算
		priceSum = 0;

		// サーバへ送る売却対象リスト
		var sellCardsIds = new List<int?>();

		// Rows without card master data, or without a matching rarity entry, are skipped and
		// neither priced nor listed. For example, two rare rows whose rarity price is 50 give
		// priceSum 100 and two ids.
		foreach (var item in items)
		{
			if (item.CardMasterData == null)
			{
				continue;
			}

			var rarity = GameModel.Current.Master.SmallMasters.Data.CardRarityMaster.Find(x => x.Rarity == item.CardMasterData.Rarity);
			if (rarity == null)
			{
				continue;
			}

			priceSum += rarity.Price;
			// The id is the DrawnCardId from the row's drawn card data, collected in a list of
			// nullable ints.
			sellCardsIds.Add(item.DrawnLotCardData.DrawnCardId);
		}
			
		return sellCardsIds;
	}
		
	/// <summary>
	/// 抽選カードに焼き増しが含まれているかどうか
	/// </summary>
	/// <returns></returns>
	private string GetSendPresendBoxWarningText(List<DrawnLotCard> cards)
	{
		string ret = string.Empty;

		// Cards with a RewardId are counted, and the count fills the term's format placeholder
		// behind the NGUI color tag. With no such card, an empty string is returned.
		var sendPresentBoxCards = cards.FindAll(x => x.RewardId.HasValue);
		if (sendPresentBoxCards != null && sendPresentBoxCards.Count > 0)
		{
			ret = string.Format("[FF3C3C]" + TermDefinition.Instance.LotCardSendPresentBox, sendPresentBoxCards.Count);
		}

		return ret;
	}

	/// <summary>
	/// ツイートダイアログを開く
	/// </summary>
	private void OpenTweetDialog(int lotId, List<DrawnLotCard> drawnCards, string LotTweetDialogMessage)
	{
		// ツイート可能なカードを抽出
		var canTweetCards = drawnCards.FindAll(c => c.CanTweet == true);

		// With no tweetable card, no dialog appears and the gauge effect, if any, runs at once.
		if (canTweetCards.Count == 0)
		{
			if (onChanceGaugeEffect != null)
			{
				onChanceGaugeEffect();
			}

			return;
		}
		// カードNo順に並び替え
		canTweetCards.Sort((a, b) => b.CardNumber - a.CardNumber);

		// カード情報Prefabを生成し、ダイアログのListItemに表示する
		var displayCards = new List<EZGUI.IUIListObject>();
		// The comparator subtracts a from b, so the rows come out in descending CardNumber; for
		// example, 12, 7, 3.
		foreach (var card in canTweetCards)
		{
			// Each name item is created from the prefab, and only its UIListItemContainer is
			// handed to the dialog.
			var item = Instantiate(tweetCardNamePrefab);
			item.SetData(card.CardNumber);

			displayCards.Add(item.GetComponent<EZGUI.UIListItemContainer>());
		}

		// ツイートダイアログを開く
		GameModel.Current.ShowDialog(LotTweetDialogMessage, displayCards, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Tweet,
			s => Tweet(lotId, canTweetCards)), null, CommonDialogWindow.DialogSize.Wide, CommonDialogWindow.AlignmentType.Center,
			TermDefinition.Instance.RareCardGet, () =>
			{
				// ツイートダイアログが閉じられたらコールバック実行
				if (onChanceGaugeEffect != null)
				{
					// The effect is tied to the dialog's close callback, and Tweet also hands it
					// to OnTweetLotResult.
					onChanceGaugeEffect();
				}
			});
	}

	/// <summary>
	/// ツイート
	/// </summary>
	private void Tweet(int lotId, List<DrawnLotCard> drawnCards)
	{
		// ダイアログを閉じる
		GameModel.Current.CloseDialog();

		// ツイートのリクエスト用のカード情報を作成
		var tweetCards = new List<TweetLotCard>();
		// Each drawn card becomes a request entry holding its drawn id, card number and reward id.
		foreach (var card in drawnCards)
		{
			var tweetCard = new TweetLotCard(card.DrawnCardId, card.CardNumber, card.RewardId);
			tweetCards.Add(tweetCard);
		}

		// ツイート実行（成功したらonChanceGaugeEffectに登録されたものがコールバックされる）
		controller.OnTweetLotResult(lotId, tweetCards, onChanceGaugeEffect, onRefreshResultListItem);
	}

	/// <summary>
	///  Lot.Box再抽選リストアイテム レアリティ別の残カード枚数表示部分に書きかえるリストアイテムを生成
	/// </summary>
	/// <param name="boxLotInfo"></param>
	private void AddBoxLotRarityRemainingCardNumListItem(BoxLotInfo boxLotInfo)
	{
		BoxLotDisplayRarityRemainingCardListItem boxLotDisplayRarityRemainingCardListItem =
			NGUIUtility.InstantiateGetComponent<BoxLotDisplayRarityRemainingCardListItem>(table.gameObject, boxLotRarityRemainingCardPrefab);
		// The row fills itself from boxLotInfo and is tracked in resultItem, so the next clear
		// destroys it.
		boxLotDisplayRarityRemainingCardListItem.SetParams(boxLotInfo);

		// リストにアイテム追加
		resultItem.Add(boxLotDisplayRarityRemainingCardListItem.transform);
	}

	/// <summary>
	/// ラインナップをリセットする
	/// </summary>
	/// <param name="lotName"></param>
	/// <param name="boxLotInfo"></param>
	private void OnResetBoxButton(string lotName, BoxLotInfo boxLotInfo)
	{
		string boxLotchangeDialog = TermDefinition.Instance.BoxLotChangeDialog;

		// Only the controller's reset confirmation dialog is shown for this box.
		controller.ShowBoxLotResetConfirmDialog(boxLotInfo);
	}

	/// <summary>
	/// Called by the Box close action after Close. It prompts only when resets remain and no cards
	/// are left. For example, ResetLimitCount 2 with 0 cards remaining shows the dialog, while
	/// ResetLimitCount 0 shows nothing.
	/// </summary>
	public void ShowBoxEmptyNotification(BoxLotInfo boxLotInfo)
	{
		// ラインナップをリセットできる
		if (boxLotInfo.ResetLimitCount > 0)
		{
			// ラインナップを引ききっている
			if (boxLotInfo.GetBoxCardsRemainCount() <= 0)
			{
				// A remaining count of zero or below counts as fully drawn.
				controller.ShowBoxLotAllDrawConfirmDialog(boxLotInfo);
			}
		}
	}
}
