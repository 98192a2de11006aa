/*
 * Pages through the user's CP log ten entries at a time, caching fetched entries so earlier pages
 * don't hit the server again. The panel calls OnOpenButton, OnNextButton and OnPrevButton through
 * ICPLogEvent. Each shows the indicator and goes through GetCPLog, which serves the page from the
 * cache or requests the next batch after the last cached id. Only a successful fetch moves
 * currentPageIndex and updates the panel. OnOpenButton clears the cache, so reopening starts from
 * page 0 with fresh data.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

public class CPLogController : ICPLogEvent
{
    GameModel game;
    CPLogPanelView cpLogPanelView;

    private const int COUNT_PER_PAGE = 10;
    private const int ACQUISITION_NUM = 10;

    /// <summary>
    /// Cache kept sorted by CpLogId in descending order with no duplicate ids; an entry's index in
    /// it is its row position across pages.
    /// </summary>
    private List<CPLog> cpLogs;
    private int currentPageIndex = 0;
    /// <summary>
    /// Stays -1 until a response carries AllCount; later responses without it keep the last value.
    /// </summary>
    private int cpLogAllCount = -1;
    /// <summary>
    /// Stays -1 until the first successful response.
    /// </summary>
    private int purchaseCP = -1;

    public CPLogController()
    {
        this.game = GameModel.Current;
        this.cpLogs = new List<CPLog>();
    }

    public void OnOpenButton()
    {
        game.IndicatorController.BeginIndicator();
        currentPageIndex = 0;

        cpLogs.Clear();

        if (this.cpLogPanelView == null)
        {
            GameObject prefab = Resources.Load("NGUI/CP/CPLogPanel", typeof(GameObject)) as GameObject;
            this.cpLogPanelView = NGUIRoot.InstantiateGetComponent<CPLogPanelView>(prefab);
            this.cpLogPanelView.Initialize(this);
            this.cpLogPanelView.Close();
        }

        this.GetCPLog(currentPageIndex, ACQUISITION_NUM,
        (purchaseCP, cpLogs, allCount) =>
        {
            this.cpLogPanelView.Open(purchaseCP, currentPageIndex, COUNT_PER_PAGE, cpLogs, allCount);
            NGUIRoot.Instance.RefreshEZGUIColliders(true);
            game.IndicatorController.EndIndicator();
        });
    }

    public void OnNextButton()
    {
        game.IndicatorController.BeginIndicator();
        int nextPageIndex = currentPageIndex + 1;
        this.GetCPLog(nextPageIndex, ACQUISITION_NUM,
        (_, cpLogs, allCount) =>
        {
            // The index moves only on success; a request that fails leaves the current page
            // unchanged.
            currentPageIndex = nextPageIndex;
            this.cpLogPanelView.UpdateCpLogTable(currentPageIndex, COUNT_PER_PAGE, cpLogs, allCount);
            game.IndicatorController.EndIndicator();
        });
    }

    public void OnPrevButton()
    {
        game.IndicatorController.BeginIndicator();
        int prevPageIndex = currentPageIndex - 1;

        // Clamps at page 0, so Prev on the first page shows page 0 again.
        if (prevPageIndex < 0)
        {
            prevPageIndex = 0;
        }

        this.GetCPLog(prevPageIndex, ACQUISITION_NUM,
        (_, cpLogs, allCount) =>
        {
            currentPageIndex = prevPageIndex;
            this.cpLogPanelView.UpdateCpLogTable(currentPageIndex, COUNT_PER_PAGE, cpLogs, allCount);
            game.IndicatorController.EndIndicator();
        });
    }

    private void GetCPLog(int pageIndex, int acquisitionNum, System.Action<int, IEnumerable<CPLog>, int> onComplete)
    {
        // E.g. page 2 covers cache indexes 20 to 29.
        int from = pageIndex * COUNT_PER_PAGE;
        int to = from + COUNT_PER_PAGE - 1;

        // The page is served from the cache whenever its first index is cached, even if fewer than
        // ten entries follow. E.g. with 25 cached entries, page 2 shows indexes 20 to 24.
        if (this.cpLogs.Count > from)
        {
            onComplete(purchaseCP, this.cpLogs.Where((log, index) => index >= from && index <= to), cpLogAllCount);
            return;
        }

        // The last cached entry has the lowest id and acts as the cursor for the next batch; null
        // is sent when the cache is empty.
        int? cpLogId = null;
        if (this.cpLogs != null && this.cpLogs.Count > 0)
        {
            cpLogId = this.cpLogs.Last().CpLogId;
        }

        var currentHtmlBaseURL = GameModel.Current.HtmlBaseURL;
        // The base URL is reset for this request, and the saved value is written back right after
        // StartTask, before the request completes.
        GameModel.Current.ResetHtmlAndAPIBaseURL();
        var task = ApiExtensions.GetCPLogAsync(
            this.game.Api,
            this.game.LoginInfo.FirstOwnerID,
            cpLogId,
            acquisitionNum
        ).OnComplete(t =>
        {
            if (t.Error == null)
            {
                GetCPLogResponse ret = t.Result;

                if (ret.CpLog != null)
                {
                    foreach (var cpLog in ret.CpLog)
                    {
                        // CpLogIdが重複していない
                        if (!this.cpLogs.Any(x => x.CpLogId == cpLog.CpLogId))
                        {
                            this.cpLogs.Add(cpLog);
                        }
                    }

                    int desc = -1;
                    // desc = -1 flips the comparison, so entries are ordered by id from highest to
                    // lowest.
                    this.cpLogs.Sort((a, b) => desc * a.CpLogId.CompareTo(b.CpLogId));
                }

                if (ret.AllCount.HasValue)
                {
                    this.cpLogAllCount = ret.AllCount.Value;
                }
                this.purchaseCP = ret.PurchaseCp;

                // When the response has an error, onComplete is not called.
                onComplete(this.purchaseCP, this.cpLogs.Where((log, index) => index >= from && index <= to), this.cpLogAllCount);
            }
        });
        GameModel.Current.StartTask(task);
        GameModel.Current.HtmlBaseURL = currentHtmlBaseURL;
    }
}
