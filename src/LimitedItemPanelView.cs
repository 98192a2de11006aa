/*
 * Shows a limited item set in an NGUI panel with accept, decline, buy-CP and tips buttons. Open
 * stores the set, the sale end date and a close callback, then builds the labels, item rows and
 * button handlers. A set with SaleTermMinutes counts as resident. With no end date, a resident set
 * shows a sale-hours notice. With an end date, it shows a countdown that ticks every second and
 * checks the date before each purchase. The buttons open confirmation dialogs that send purchase
 * or decline requests, and Close runs the callback and destroys the panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using UniRx;

using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class LimitedItemPanelView : NGUIBase
{
	[SerializeField]
	private NGUIButton closeButton;
	[SerializeField]
	private NGUIButton declineButton;
	[SerializeField]
	private NGUIButton acceptButton;
	[SerializeField]
	private NGUIButton purchaseButton;
	[SerializeField]
	private NGUIButton tipsButton;
	[SerializeField]
	private UILabel limitedItemLabel;
	[SerializeField]
	private UILabel limitedItemCpLabel;
	[SerializeField]
	private UILabel title;
	[SerializeField]
	private UILabel bonus;
	[SerializeField]
	private UITable limitedItemTable;
	[SerializeField]
	private UIScrollView scrollView;
	[SerializeField]
	private UITable limitedOmakeItemTable;
	[SerializeField]
	private UIScrollView omakeScrollView;
	[SerializeField]
	private UITable limitedSingleItemTable;
	[SerializeField]
	private UIScrollView singleScrollView;

	[SerializeField]
	private Prefab limitedItemPanelListItemPrefab;
	[SerializeField]
	private Prefab cardDetailInfoPrefab;

	[SerializeField]
	private UILabel topBriefLabel;
	[SerializeField]
	private UILabel closeNoticeLabel;
	[SerializeField]
	private GameObject timeLabelGo;
	[SerializeField]
	private UILabel remainTimeLabel;
	[SerializeField]
	private UILabel endDateLabel;
	[SerializeField]
	private GameObject scrollObj;
	[SerializeField]
	private GameObject singleScrollObj;
	[SerializeField]
	private GameObject omakeScrollObj;

	/// <summary>
	/// Called once by Close, just before the panel's GameObject is destroyed. It may be null.
	/// </summary>
	private Action closeAction;
	private LimitedItemSetMaster limitedItemSetMaster;
	/// <summary>
	/// An empty value means there is no end date. CheckInTerm then always passes, and a resident
	/// set shows the hours notice instead of the timer.
	/// </summary>
	private string endSaleDate = string.Empty;
	/// <summary>
	/// Holds the countdown subscription, so a restart can dispose the previous one.
	/// </summary>
	private IDisposable textUpdater;

	// カード情報
	private CardDetailInfoForNGUI cardDetailInfo;

	/// <summary>
	/// Must run before the properties or any button handler are used, because they all read
	/// limitedItemSetMaster.
	/// </summary>
	public void Open(LimitedItemSetMaster master, string endSaleDate, Action closeAction)
	{
		this.closeAction = closeAction;
		this.endSaleDate = endSaleDate;
		this.limitedItemSetMaster = master;

		Initialize(master);
	}

	public bool IsResident
	{
		get
		{
			// The resident decision rests only on whether SaleTermMinutes has a value.
			return limitedItemSetMaster.SaleTermMinutes != null;
		}
	}

	public bool HasBonusItem
	{
		get
		{
			return limitedItemSetMaster.LimitedItemList.Any(x => x.IsBonusItem);
		}
	}

	void Initialize(LimitedItemSetMaster master)
	{
		SetLimitedItemLabel(master.Name, master.RequiredCp);

		this.title.text = TermDefinition.Instance.LimitedItemTitleLabel;
		this.bonus.text = TermDefinition.Instance.LimitedItemBonusLabel;
		this.topBriefLabel.text = TermDefinition.Instance.LimitedItemTopBriefLabel;

		// With bonus items, two lists are shown: the regular list and the bonus list. Without
		// them, one single list is shown.
		if (HasBonusItem)
		{
			this.scrollObj.SetActive(true);
			this.omakeScrollObj.SetActive(true);
			this.singleScrollObj.SetActive(false);
		}
		else
		{
			this.scrollObj.SetActive(false);
			this.omakeScrollObj.SetActive(false);
			this.singleScrollObj.SetActive(true);
		}

		// 常設の場合はセール終了時刻があればタイマーを表示する

		if (IsResident)
		{
			if (string.IsNullOrEmpty(endSaleDate))
			{
				// Integer division truncates, so 90 minutes gives 1 and 59 gives 0.
				var saleHour = master.SaleTermMinutes.Value/60;
				this.closeNoticeLabel.text = "[4B1601]" + string.Format(TermDefinition.Instance.LimitedItemCloseNoticeLabelForResident, saleHour);
			}
			else
			{
				this.closeNoticeLabel.gameObject.SetActiveSelf(false);
				timeLabelGo.SetActiveSelf(true);
				// Sets the text at once. The timer started below fires with zero delay and
				// replaces it with the formatted version.
				this.remainTimeLabel.text = Utility.GetRemainingTimeString(endSaleDate, GameModel.Current.Now);
				this.endDateLabel.text = GetEndDateString(endSaleDate);
				StartTextUpdate();
			}
		}
		else
		{
			this.closeNoticeLabel.text = "[FF3C3C]" + TermDefinition.Instance.LimitedItemCloseNoticeLabel;
		}

		//ボタンの初期化
		this.closeButton.SetOnClickDelegate(this.OnDeclineButton);

		this.declineButton.SetOnClickDelegate(this.OnDeclineButton);
		this.declineButton.Text = TermDefinition.Instance.Close;
		this.acceptButton.SetOnClickDelegate(this.OnAcceptButton);
		this.acceptButton.Text = TermDefinition.Instance.LimitedItemAcceptButtonLabel;
		this.purchaseButton.SetOnClickDelegate(this.OnPurchaseButton);
		this.purchaseButton.Text = TermDefinition.Instance.LimitedItemPurchaseButtonLabel;
		this.tipsButton.SetOnClickDelegate(this.OnTipsButton);
		this.tipsButton.Text = TermDefinition.Instance.LimitedItemTipsButtonLabel;

		// Shows the tips button only when tips exist; OnTipsButton checks again on tap.
		Utility.SetActive(this.tipsButton.gameObject, master.TipsMaster != null);

		if (HasBonusItem)
		{
			// Each list is passed to GenerateLimitedItemList separately, so row indices restart at
			// 0 in each table.
			GenerateLimitedItemList(master.LimitedItemList.Where(x => !x.IsBonusItem).ToList(), limitedItemTable, scrollView);
			GenerateLimitedItemList(master.LimitedItemList.Where(x => x.IsBonusItem == true).ToList(), limitedOmakeItemTable, omakeScrollView);
		}
		else
		{
			GenerateLimitedItemList(master.LimitedItemList, limitedSingleItemTable, singleScrollView);
		}
	}

	public void SetLimitedItemLabel(string nameLabel, int cpLabel)
	{
		this.limitedItemLabel.text = nameLabel;
		this.limitedItemCpLabel.text = cpLabel.ToString() + TermDefinition.Instance.CP;
	}

	// リストアイテムにデータを表示する
	void GenerateLimitedItemList(List<LimitedItem> limitedItems, UITable table, UIScrollView scroll)
	{
		// Pairs each item with its position so that each row receives its index.
		foreach (var limitedItemInfo in limitedItems.Select((value, index) => new { value, index }))
		{
			var item = NGUIUtility.CreateUI<LimitedItemPanelListItem>(table.gameObject, limitedItemPanelListItemPrefab.gameObject);
			item.SetData(limitedItemInfo.value, limitedItemInfo.index, OpenCardDetailInfo);
		}

		// The table is repositioned once, after all rows exist, and then the scroll view returns
		// to its start.
		table.Reposition();
		scroll.ResetPosition();
	}

	// カードの詳細情報
	void OpenCardDetailInfo(int characterNumber, List<Skill> skills)
	{
		//カードの詳細画面を作成
		if (cardDetailInfo == null)
		{
			cardDetailInfo = NGUIRoot.InstantiateGetComponent<CardDetailInfoForNGUI>(cardDetailInfoPrefab.gameObject);
			cardDetailInfo.Initialize(false, false);
			cardDetailInfo.ShowModalScreen(true);
		}

		int? skillLevel = null;
		// The level comes from the first skill only when that skill exists and is not null;
		// otherwise null is passed.
		if(skills != null && 0 < skills.Count && skills[0] != null)
		{
			skillLevel = skills[0].SkillLevel;
		}
		// パラメータセット
		cardDetailInfo.SetParams(characterNumber, false, skillLevel, skills);

		// カード情報表示
		cardDetailInfo.Open(null, false);
	}

	// メッセージを閉じる
	void Close()
	{
		if (closeAction != null)
		{
			this.closeAction();
		}
		// Destroying the GameObject also ends the countdown, through TakeUntilDestroy.
		Destroy(base.gameObject);
	}

	void RequestPurchaseLimitedItem(int itemSetId, Action onSuccess)
	{
		// The indicator ends whether or not the request fails, but onSuccess runs only when there
		// is no error.
		GameModel.Current.IndicatorController.BeginIndicator();
		GameModel.Current.LimitedItem.RequestPurchaseLimitedItem(GameModel.Current.User.SimpleUser.UserId, itemSetId)
		.OnComplete(task =>
		{
			GameModel.Current.IndicatorController.EndIndicator();

			if (task.Error == null && onSuccess != null)
			{
				onSuccess();
			}
		});
	}

	void RequestPurchaseResidentLimitedItem(int itemSetId, Action<bool> onComplete)
	{
		GameModel.Current.IndicatorController.BeginIndicator();
		// Here the indicator ends inside the result callback given to the request. OnComplete only
		// closes the dialog when the task reports an error.
		GameModel.Current.ResidentItem.RequestPurchaseResidentLimitedItem(itemSetId, (success) =>
		{
			GameModel.Current.IndicatorController.EndIndicator();
			if (onComplete != null)
			{
				onComplete(success);
			}
		})
		.OnComplete(task =>
		{
			if (task.Error != null)
			{
				GameModel.Current.CloseDialog();
			}
		});
	}

	void RequestDeclinePurchaseLimitedItem(int limitedItemSetId, Action onSuccess)
	{
		GameModel.Current.IndicatorController.BeginIndicator();
		GameModel.Current.LimitedItem.RequestDeclinePurchaseLimitedItem(GameModel.Current.User.SimpleUser.UserId, limitedItemSetId)
		.OnComplete(task =>
		{
			GameModel.Current.IndicatorController.EndIndicator();

			// On success the caller's action closes the dialog and the panel. On error only the
			// dialog is closed.
			if (task.Error == null)
			{
				if (onSuccess != null)
				{
					onSuccess();
				}
			}
			else
			{
				GameModel.Current.CloseDialog();
			}
		});
	}

	private bool CheckInTerm()
	{
		// Without an end date, the item is treated as always within its term.
		if (string.IsNullOrEmpty(this.endSaleDate))
		{
			return true;
		}

		return Utility.DateIsInTerm(GameModel.Current.Now, this.endSaleDate);
	}

	private void StartTextUpdate()
	{
		// The earlier subscription is disposed first, so a repeated call leaves only one timer
		// running.
		Utility.Try(this.textUpdater, u => u.Dispose());
		// Fires immediately and then every second, and stops when the panel's GameObject is
		// destroyed.
		this.textUpdater = Observable.Timer(TimeSpan.Zero, TimeSpan.FromSeconds(1.0f))
			.TakeUntilDestroy(this.gameObject)
			.Subscribe(_ =>
			{
				this.remainTimeLabel.text = GetRemainTimeString(this.endSaleDate);
			});
	}

	private string GetRemainTimeString(string date)
	{
		var text = Utility.GetRemainingTimeString(date, GameModel.Current.Now);
		var remainTimeText = "[4B1601]" + string.Format(TermDefinition.Instance.ResidentLimitedItemDisplayRemainingTime, text);

		return remainTimeText;
	}

	private string GetEndDateString(string date)
	{
		// Formats the end date with the pattern MM/dd HH:mm:ss for the expiry label.
		var text = Utility.DateTimeParse(date, "MM/dd HH:mm:ss");
		var remainTimeText = "[4B1601]" + string.Format(TermDefinition.Instance.ResidentLimitedItemDisplayExpirationTime, text);

		return remainTimeText;
	}

	#region ボタンアクション＆ダイアログ

	/// スキップボタンを押した時の処理
	public void OnDeclineButton(NGUIButton button)
	{
		if (IsResident)
		{
			if (string.IsNullOrEmpty(endSaleDate))
			{
				ShowDeclineConfirmDialogResident();
			}
			else
			{
				ShowCloseConfirmDialog();
			}
		}
		else
		{
			ShowDeclineConfirmDialogOnce();
		}
	}

	public void OnAcceptButton(NGUIButton button)
	{
		if (IsResident)
		{
			//常設は購入期間でダイアログを変える
			if (string.IsNullOrEmpty(endSaleDate))
			{
				ShowAcceptConfirmDialog(false);
			}
			else
			{
				// With an end date, the term is checked when the button is tapped. If the date has
				// passed, a time-over dialog appears instead, and closing it closes the panel.
				if (CheckInTerm())
				{
					//常設の購入
					ShowAcceptConfirmDialog(true);
				}
				else
				{
					ShowTimeOverDialog(TermDefinition.Instance.ResidentLimitedItemEndDateMessage);
				}
			}
		}
		else
		{
			ShowAcceptConfirmDialog(false);
		}
	}

	// 課金画面へ遷移する
	public void OnPurchaseButton(NGUIButton button)
	{
		// The CP purchase screen opens only while the sale is still within its term.
		if (CheckInTerm())
		{
			GameModel.Current.PurchaseAnywhereController.Open();
		}
		else
		{
			ShowTimeOverDialog(TermDefinition.Instance.ResidentLimitedItemEndDateMessageForCP);
		}
	}

	public void OnTipsButton(NGUIButton button)
	{
		if(limitedItemSetMaster.TipsMaster != null)
		{
			GameModel.Current.Tips.OpenTipsView(limitedItemSetMaster.TipsMaster, TermDefinition.Instance.TipsNoticeForLimitedItem);
		}
	}

	private void ShowAcceptConfirmDialog(bool resident)
	{
		//持っているCPが足りない場合
		if (GameModel.Current.User.UserPoint.Cp < limitedItemSetMaster.RequiredCp)
		{
			GameModel.Current.ChargeItemPopupController.ShopNotEnoughCPPopup(-1, limitedItemSetMaster.RequiredCp);
			return;
		}

		var itemSetId = limitedItemSetMaster.LimitedItemSetId;
		GameModel.Current.ShowDialog(string.Format(TermDefinition.Instance.LimitedItemPurchaseComfirm, limitedItemSetMaster.RequiredCp),
		                             new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Buy, f =>
		{
			if (resident)
			{
				// A false result means the resident purchase did not go through, and the time-over
				// dialog is shown.
				RequestPurchaseResidentLimitedItem(itemSetId, (success) =>
				{
					GameModel.Current.CloseDialog();
					if (success)
					{
						ShowAfterPurchaseConfirmDialog();
					}
					else
					{
						ShowTimeOverDialog(TermDefinition.Instance.ResidentLimitedItemEndDateMessage);
					}
				});
			}
			else
			{
				RequestPurchaseLimitedItem(itemSetId, () =>
				                           {
					GameModel.Current.CloseDialog();
					ShowAfterPurchaseConfirmDialog();
				});
			}
		}), new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, f =>
		{
			GameModel.Current.CloseDialog();
		}));
	}

	private void ShowDeclineConfirmDialogOnce()
	{
		// The first button only closes the dialog and returns to the detail. The second sends the
		// decline and, on success, closes both the dialog and the panel.
		GameModel.Current.Dialog.ShowDialog(TermDefinition.Instance.LimitedItemCloseConfirmOnce, TermDefinition.Instance.LimitedItemBackToDetail, () => {
			GameModel.Current.CloseDialog();
		}, TermDefinition.Instance.Close, () =>
		{
			var itemSetId = limitedItemSetMaster.LimitedItemSetId;
			this.RequestDeclinePurchaseLimitedItem(itemSetId, () =>
			{
				GameModel.Current.CloseDialog();
				Close();
			});
		});
	}

	private void ShowDeclineConfirmDialogResident()
	{
		// Reached only for resident sets without an end date, so SaleTermMinutes has a value here.
		var saleHour = limitedItemSetMaster.SaleTermMinutes.Value/60;
		var message = string.Format(TermDefinition.Instance.LimitedItemCloseConfirmResident, saleHour);
		GameModel.Current.Dialog.ShowAcceptDeclineDialog(message, () =>
		{
			var itemSetId = limitedItemSetMaster.LimitedItemSetId;
			this.RequestDeclinePurchaseLimitedItem(itemSetId, () =>
			{
				GameModel.Current.CloseDialog();
				Close();
			});
		});
	}

	private void ShowCloseConfirmDialog()
	{
		// The raw end date string goes into the message without reformatting.
		var message = string.Format(TermDefinition.Instance.LimitedItemCloseConfirmInTheShop, endSaleDate);

		GameModel.Current.Dialog.ShowAcceptDeclineDialog(message, () =>
		{
			GameModel.Current.CloseDialog();
			Close();
		});
	}

	private void ShowAfterPurchaseConfirmDialog()
	{
		var text = GenerateAfterPurchaseConfirmText();
		// Close is the dismiss action, so closing the result dialog also destroys the panel.
		GameModel.Current.Dialog.ShowCloseDialog(null, text,  Close, CommonDialogWindow.DialogSize.MiddleWide);
	}

	// セール購入完了時のテキストを作る
	private string GenerateAfterPurchaseConfirmText()
	{
		var message = TermDefinition.Instance.LimitedItemAfterPurchaseConfirm;
		string itemConfirmText = string.Empty;

		// Adds one line per item. An item named Potion with quantity 3 adds "Potion x 3" followed
		// by the line break term.
		limitedItemSetMaster.LimitedItemList.ForEach(item => itemConfirmText += string.Format("{0} x {1}", item.ItemName, item.Quantity) + TermDefinition.Instance.LineBreak);

		return message + "\n\n" + itemConfirmText;
	}

	private void ShowTimeOverDialog(string message)
	{
		// The message receives the end date, formatted as MM/dd HH:mm:ss, as its first argument.
		// Dismissing the dialog closes the panel too.
		GameModel.Current.Dialog.ShowCloseDialog(null, string.Format(message, Utility.DateTimeParse(endSaleDate, "MM/dd HH:mm:ss")), () =>
		{
			GameModel.Current.CloseDialog();
			Close();
		});
	}

	#endregion
}
