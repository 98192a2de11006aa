/*
 * One row of the resident limited-item list. SetData stores the item and the event target, looks
 * up the item set's master for the title, and fills the remaining-time and end-time labels from
 * the item's end-sale date. It shows one of those two labels according to the display type and
 * starts a one-second timer that keeps the remaining time current until the row's GameObject is
 * destroyed. On tap it re-checks the sale period and asks the event target for either the purchase
 * dialog or the "sale ended" dialog.
 */
using System;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UniRx;
using UnityEngine;

/// <summary>
/// 常設アイテムリストViewのアイテム.
/// </summary>
public class ResidentLimitedItemListItem : NGUIBase
{
    // ボタン.
    /// <summary>
    /// リストボタン.
    /// </summary>
    [SerializeField]
    private NGUIButton listButton;

    // ラベル.
    #region テキストラベル
    /// <summary>
    /// タイトルラベル.
    /// </summary>
    [SerializeField]
    private UILabel titleLabel;
    /// <summary>
    /// 残り時間ラベル.
    /// </summary>
    [SerializeField]
    private UILabel remainTimeLabel;
    /// <summary>
    /// 終売時間ラベル.
    /// </summary>
    [SerializeField]
    private UILabel expirationTimeLabel;
    #endregion

    #region プロパティ
    /// <summary>
    /// 常設アイテムリスト情報.
    /// </summary>
    private ResidentLimitedItem residentLimitedItem;

    /// <summary>
    /// テキスト更新処理Cancelメソッド格納変数.
    /// </summary>
    private IDisposable textUpdater;
    #endregion

    /// <summary>
    /// コントローラー
    /// </summary>
    private IResidentLimitedItemViewEvent eventInterface;

    /// <summary>
    /// 販売終了日時.
    /// </summary>
    private string endSaleDate = string.Empty;
    
    #region Initialize
    /// <summary>
    /// 初期化.
    /// </summary>
    /// <param name="residentLimitedItem">情報.</param>>
    /// <param name="type">タイプ.</param>>
    /// <param name="eventInterface">コントローラー.</param>>
    public void SetData(ResidentLimitedItem residentLimitedItem, Constants.TimeDisplayType type, IResidentLimitedItemViewEvent eventInterface)
    {
        this.residentLimitedItem = residentLimitedItem;
        this.eventInterface = eventInterface;

        // マスターデータ取得.
        LimitedItemSetMaster master = 
            GameModel.Current.Master.GetLimitedItemSetMaster(residentLimitedItem.ItemSetId);

        // ボタン系初期化.
        listButton.SetOnClickDelegate(OnClickListButton);

        // ラベル系初期化.
        endSaleDate = residentLimitedItem.EndSaleDate;
        titleLabel.text = master.Name;
        // Both label getters read endSaleDate, which has to be assigned just above.
        remainTimeLabel.text = GetRemainingTimeString();
        expirationTimeLabel.text = GetExpirationTimeString();

        // 期限と再度表示タイマーを開始する.
        SwitchTimeText(type);
        // Started after the labels are filled; the timer's first tick refreshes the remaining time
        // at once.
        StartTextUpdate();
    }
    #endregion
    
    #region public Method
    /// <summary> 販売期間内か判定. </summary>
    public bool IsInTerm()
    {
        // Compares GameModel.Current.Now with the stored end-sale date through
        // Utility.DateIsInTerm.
        return Utility.DateIsInTerm(GameModel.Current.Now, endSaleDate);
    }

    #endregion

    #region Time Update
    /// <summary>
    /// 残り時間を表示するテキストの更新を開始する.
    /// </summary>
    private void StartTextUpdate()
    {
        // Disposes any earlier subscription so that calling SetData again leaves only one timer
        // running.
        Utility.Try(textUpdater, (u) => { u.Dispose(); });

        // Fires immediately and then once a second.
        IObservable<long> observable = Observable.Timer(TimeSpan.Zero, TimeSpan.FromSeconds(1.0f));
        // Ends the subscription when this row's GameObject is destroyed, so the timer stops with
        // the row.
        observable = observable.TakeUntilDestroy(gameObject);
        textUpdater = observable.Subscribe(_ =>
        {
            remainTimeLabel.text = GetRemainingTimeString();
        });
    }

    /// <summary>
    /// 残り時間の文字列を取得する.
    /// </summary>
    /// <returns>The remaining time string.</returns>
    private string GetRemainingTimeString()
    {
        // 終了時間と現在時刻から差分(残り時間)を算出
        string timeString = Utility.GetRemainingTimeString(endSaleDate, GameModel.Current.Now);

        // Places the formatted remaining time into the localized template.
        string message = string.Format(TermDefinition.Instance.ResidentLimitedItemDisplayRemainingTime ,timeString);
        return message;
    }

    /// <summary>
    /// 終了時間の文字列を取得する.
    /// </summary>
    /// <returns>The expiration time string.</returns>
    private string GetExpirationTimeString()
    {
        // 終了時間を日付+時間の文字列に整形する.
        string timeString = Utility.DateTimeParse(endSaleDate ,"MM/dd HH:mm:ss");

        string message = string.Format(TermDefinition.Instance.ResidentLimitedItemDisplayExpirationTime, timeString);
        return message;
    }
    #endregion

    /// <summary>
    /// 表示状態を切り替える.
    /// </summary>
    /// <param name="current">Current.</param>
    public void SwitchTimeText(Constants.TimeDisplayType current)
    {
        // RemainingTime shows only the countdown label. Every other display type shows only the
        // end-time label.
        switch (current)
        {
        case Constants.TimeDisplayType.RemainingTime:
            Utility.SetActiveSelf(remainTimeLabel.gameObject, true);
            Utility.SetActiveSelf(expirationTimeLabel.gameObject, false);
            break;
        
        default:
            Utility.SetActiveSelf(remainTimeLabel.gameObject, false);
            Utility.SetActiveSelf(expirationTimeLabel.gameObject, true);
            break;
        }
    }
    
    /// <summary>
    /// ListButtonのイベント
    /// </summary>
    /// <param name="button">Button</param>
    public void OnClickListButton(NGUIButton button)
    {
        // The period is checked again at tap time, because the item may have expired after the row
        // was built.
        if (Utility.DateIsInTerm(GameModel.Current.Now, endSaleDate))
        {
            // The master is looked up again by ItemSetId so the dialog gets the set's data.
            LimitedItemSetMaster master = GameModel.Current.Master.GetLimitedItemSetMaster(residentLimitedItem.ItemSetId);
            eventInterface.OpenLimitedListItemDialog(master ,endSaleDate);
        }
        else
        {
            eventInterface.OpenLimitedListItemFinishedDialog(endSaleDate);
        }
    }
}
