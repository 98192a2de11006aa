/*
 * Shows a paged list of CP purchase and spending logs in an NGUI table, with a running total, page
 * buttons and a close button. Initialize must be called first: it stores the event interface and
 * fills every fixed label. Open creates a pool of row views the first time it runs, then hands the
 * page data to UpdateCpLogTable. UpdateCpLogTable fills the pool through UpdateCpLogList and sets
 * the range text and button states. The page buttons do not change pages here; they only forward
 * to the event interface, which is expected to supply the next page.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System.Linq;

public class CPLogPanelView : MonoBehaviour
{
    /// <summary>
    /// These color codes are passed to NGUIUtility.WrapTextWithColorTag to color the cell text.
    /// </summary>
    const string black = "[2A3B38]";
    const string blue = "[177CC0]";
    const string red = "[FF2222]";

    [SerializeField] private UIPanel uiPanel;
    [SerializeField] private NGUIButton closeButton;
    [SerializeField] private UILabel totalPurchaseCP;
    [SerializeField] private UILabel cpLogTitle;
    [SerializeField] private UILabel cpLogSubTitle;
    [SerializeField] private UILabel cpLogSection;
    [SerializeField] private UITable uiTable;
    [SerializeField] private CPLogRecordView logRecordViewPrefab;
    [SerializeField] private UIScrollView uiScrollView;
    [SerializeField] private UIScrollBar uiScrollBar;
    [SerializeField] private NGUIButton prevButton;
    [SerializeField] private NGUIButton nextButton;
    [SerializeField] private UILabel currentPage;
    // テーブルのヘッダー
    [SerializeField] private UILabel headerItemName;
    [SerializeField] private UILabel headerWorldName;
    [SerializeField] private UILabel headerItemKind;
    [SerializeField] private UILabel headerItemCost;
    [SerializeField] private UILabel headerDateTime;

    private ICPLogEvent eventInterface;
    /// <summary>
    /// The pool of row views is created on the first Open and reused for every later page, so rows
    /// are never destroyed, only hidden.
    /// </summary>
    private List<CPLogRecordView> logViews;

    /// <summary>
    /// 初期化する
    /// </summary>
    /// <param name="eventInterface">イベントインターフェース</param>
    public void Initialize(ICPLogEvent eventInterface)
    {
        this.eventInterface = eventInterface;

        Terms terms = TermDefinition.Instance;

		// ログタイトル
        this.cpLogTitle.text = terms.CPLogTitleText;

        // サブタイトル
        this.cpLogSubTitle.text = terms.CPLogSubTitleText;

		// 累計課金額
        this.totalPurchaseCP.text = string.Empty;

		// 課金履歴
        this.cpLogSection.text = terms.CPLogSectionText;

        // 戻るボタン
        this.closeButton.Text = terms.Back;
        // The close button only deactivates the panel, so the pooled rows and labels survive until
        // the next Open.
        this.closeButton.SetOnClickDelegate(this.OnCloseButton);

		// テーブル初期化
		uiTable.sorting = UITable.Sorting.None;

        // ページ切り替えボタン
        currentPage.text = string.Empty;
        prevButton.Text = "<";
        nextButton.Text = ">";

        // ヘッダー
        headerItemName.text = terms.CPLogTableHeaderItemName;
        headerWorldName.text = terms.CPLogTableHeaderWorldName;
        headerItemKind.text = terms.CPLogTableHeaderItemKind;
        headerItemCost.text = terms.CPLogTableHeaderItemCost;
        headerDateTime.text = terms.CPLogTableHeaderDateTime;

        // ページ切り替えボタンコールバックを登録
        prevButton.SetOnClickDelegate(this.OnPrevButton);
        nextButton.SetOnClickDelegate(this.OnNextButton);
    }

    public void Close()
    {
        Utility.SetActive(this.gameObject, false);
    }

    /// <summary>
    /// パネルを開く
    /// </summary>
    /// <param name="purchaseCP">累計CP</param>
    /// <param name="currentPageIndex">開いたときのページインデックス</param>
    /// <param name="countPerPage">１ページあたりの表示数</param>
    /// <param name="cpLogs">取得したログリスト</param>
    /// <param name="logAllCount">全件数</param>
    public void Open(int purchaseCP, int currentPageIndex, int countPerPage, IEnumerable<CPLog> cpLogs, int logAllCount)
    {
        Utility.SetActive(this.gameObject, true);

        // 初回はここでログViewを複製
        if (null == this.logViews) {
            this.logViews = new List<CPLogRecordView>();

            // 1ページあたりの表示数の2倍の Views を生成
            for (var i = 0; i < countPerPage*2; i++) {
                var view = NGUIUtility.CreateUI<CPLogRecordView>(uiTable.gameObject, logRecordViewPrefab.gameObject);
                // The index becomes a suffix on the object name and picks the row's stripe color.
                view.Initialize(i, this.uiScrollView);
                this.logViews.Add(view);
            }
        }

        Terms terms = TermDefinition.Instance;

        // The total is only set here, so paging through UpdateCpLogTable leaves it unchanged.
        this.totalPurchaseCP.text = string.Format(terms.CPLogTotalPurchaseCPTextFormat, purchaseCP);

        // ページの内容を更新
        UpdateCpLogTable(currentPageIndex, countPerPage, cpLogs, logAllCount);
    }

    /// <summary>
    /// CPログ一覧を更新する
    /// </summary>
    /// <param name="currentPageIndex"></param>
    /// <param name="countPerPage"></param>
    /// <param name="cpLogs"></param>
    public void UpdateCpLogTable(int currentPageIndex, int countPerPage, IEnumerable<CPLog> cpLogs, int logAllCount)
    {
        UpdateCpLogList(cpLogs, logAllCount);

        // The range uses 1-based record numbers. For example, page index 1 with 20 per page, 15
        // logs returned and 35 in total shows "21-35/35"; an empty first page shows "1-0/0".
        this.currentPage.text = string.Format( "{0}-{1}/{2}", currentPageIndex*countPerPage+1, currentPageIndex*countPerPage+cpLogs.Count(), logAllCount);

        // Next is enabled only while records exist beyond this page: index 1 with 20 per page
        // gives 40, which is not below 35, so it is disabled.
        this.nextButton.Button.isEnabled = ((currentPageIndex+1) * countPerPage) < logAllCount;
        this.prevButton.Button.isEnabled = (0 < currentPageIndex);
    }

    private void UpdateCpLogList(IEnumerable<CPLog> cpLogs, int logAllCount)
    {
        Terms terms = TermDefinition.Instance;

        // viewIndex walks the row pool, not the record list, because a record with free CP
        // advances it twice.
        int viewIndex = 0;
        foreach (CPLog cpLog in cpLogs)
        {
            var view = this.logViews[viewIndex];
            Utility.SetActive(view.gameObject, true);

            // The paid and free amounts are summed; a negative sum means CP was spent.
            int cost = cpLog.CpPaid + cpLog.CpFree;

            // 消費(-)の場合、記号をつける
            string name = cost >= 0 ? cpLog.Name : string.Format("{0}{1}", cpLog.Name, NGUIUtility.WrapTextWithColorTag(terms.CPLogCostSymbol, red));
            // Line breaks are removed so each name stays on one line in its row.
            name = name.Replace("\r", string.Empty);
            name = name.Replace("\n", string.Empty);

            // 種別
            string kind = cpLog.CpFree == 0 ? terms.CPLogItemKindSymbolPurchaseCPOnly : terms.CPLogItemKindSymbolWithFreeCP;

            // 金額
            string costText = cost >= 0 ? NGUIUtility.WrapTextWithColorTag(Mathf.Abs(cost).ToString(), blue) : NGUIUtility.WrapTextWithColorTag(Mathf.Abs(cost).ToString(), red);

            // Rows are reused, and this row may have been right-aligned as a breakdown row on an
            // earlier page, so left alignment is set again each time.
            view.SetNameAlignment(NGUIText.Alignment.Left);
            view.UpdateView(
                NGUIUtility.WrapTextWithColorTag(name, black),
                NGUIUtility.WrapTextWithColorTag(cpLog.World, black), 
                NGUIUtility.WrapTextWithColorTag(kind, black),
                costText,
                NGUIUtility.WrapTextWithColorTag(cpLog.Time,  black));

            // 追加CP加算のログは、追加CP項目として表示
            if (cpLog.CpFree != 0) 
            {
                // 表示するのは、名前欄の内訳のみ
                var additionalLogView = this.logViews[++viewIndex];

                string name2 = string.Format(terms.CPLogAdditionalTextFormat, Mathf.Abs(cpLog.CpFree), Mathf.Abs(cpLog.CpPaid));
                additionalLogView.SetNameAlignment(NGUIText.Alignment.Right);
                additionalLogView.UpdateView(NGUIUtility.WrapTextWithColorTag(name2, black), string.Empty, string.Empty, string.Empty, string.Empty);
                Utility.SetActive(additionalLogView.gameObject, true);
            }

            viewIndex++;
        }

        // Rows left over from a longer earlier page are cleared and hidden so no old data stays
        // visible.
        for (; viewIndex < this.logViews.Count; viewIndex++)
        {
            var view = this.logViews[viewIndex];
            view.UpdateView(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            Utility.SetActive(view.gameObject, false);
        }

		// ソート
		uiTable.Reposition ();
		uiScrollView.ResetPosition();
    }

    void OnCloseButton(NGUIButton button)
	{
        Close();
    }

    private void OnNextButton(NGUIButton obj)
    {
        // The panel does not track the page index itself; the handler behind eventInterface
        // decides what to load and show next.
        eventInterface.OnNextButton();
    }

    private void OnPrevButton(NGUIButton obj)
    {
        eventInterface.OnPrevButton();
    }
}
