/*
 * Builds and refreshes the right-hand panel shared by the arena screens: a remaining-matching-time
 * row, a rate row and, only in the BeforeEntry state, an entry-cancel button. Initialize has to
 * run first, because the time row and the cancel button both call through the stored event
 * interface. Each RefreshView stops running coroutines and rewrites both rows. In BeforeEntry it
 * also restarts a one-second coroutine that rewrites the time row while the strife model reports
 * matching time. The rows and the button are created on first use and reused afterwards, so later
 * refreshes only change text and visibility.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;
using static Solleren.TSS.Models.StrifeModel;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;

/// <summary>
/// 各闘技場画面(申込み前 / マッチング / 参加準備完了)で共通の右端のビューのクラスです。
/// </summary>
public class StrifeSideInfoView : MonoBehaviour
{
    /// <summary>戦闘情報列のプレハブ</summary>
    [SerializeField]
    private GameObject strifeColumnItemPrefab;

    /// <summary>エントリーキャンセルボタンのプレハブ</summary>
    [SerializeField]
    private GameObject removeEntryButtonPrefab;

    /// <summary>マッチング残り時間列</summary>
    private StrifeColumnItem matchingColumn;

    /// <summary>レート列</summary>
    private StrifeColumnItem rateColumn;

    /// <summary>エントリーキャンセルボタン</summary>
    private CommonUIButton removeEntryButton;

    /// <summary>画面制御用のインタフェース</summary>
    private IStrifeViewEvent eventInterface;

    //--- レイアウト用定数
    private readonly Vector3 matchingColumnPos = new Vector3(   0f,   80f, -0.1f);
    /// <summary>
    /// Together with matchingColumnPos above, these local positions stack the matching row at y 80,
    /// the rate row at y 22 and the cancel button at y -31, all three at z -0.1.
    /// </summary>
    private readonly Vector3    rateColumnPos  = new Vector3(   0f,   22f, -0.1f);
    private readonly Vector3 removeEntryButtonPos = new Vector3(0f, -31f, -0.1f);

    /// <summary>
    /// Width and height handed to SetSize once, when the cancel button is first created.
    /// </summary>
    private readonly float removeEntryButtonWidth  = 110f;
    private readonly float removeEntryButtonHeight = 55f;

    /// <summary>
    /// 表示するレートの切替モード
    /// </summary>
    public enum ShowRateMode
    {
        /// <summary>個人レート</summary>
        PersonalRate,

        /// <summary>チーム平均レート</summary>
        TeamAverageRate
    }

    /// <summary>
    /// セットアップを行います。画面リフレッシュの前に
    /// 必ず 1 度は呼ばねばなりません。
    /// </summary>
    /// <param name="eventInterface">伝播用インターフェース</param>
    public void Initialize(IStrifeViewEvent eventInterface)
    {
        // Kept for later calls to GetMatchingRemainingTime and DissolveEntry, both of which need
        // it set before RefreshView runs.
        this.eventInterface = eventInterface;
    }

    /// <summary>
    /// ビューのリフレッシュを行います。
    /// </summary>
    /// <param name="strifeState">闘技場状態</param>
    /// <param name="mode">表示レートの切替モード</param>
    /// <param name="rate">表示レート</param>
    public void RefreshView( StrifeModel.StrifeStates strifeState
                           , ShowRateMode mode
                           , int? rate)
    {
        // Stops a countdown left over from an earlier refresh, so at most one coroutine writes the
        // time row, and a refresh in another state ends it.
        StopAllCoroutines();

        SetMatchingColumn( strifeState );
        SetRateColumn( mode, rate );

        //--- エントリーキャンセルボタンの表示制御
        if (strifeState == StrifeModel.StrifeStates.BeforeEntry)
        {
            // The button is created on the first BeforeEntry refresh only; later refreshes just
            // show or hide the same instance.
            if (removeEntryButton == null)
            {
                removeEntryButton = Utility.InstantiateGetComponent<CommonUIButton>( gameObject, removeEntryButtonPrefab );

                removeEntryButton.Text = TermDefinition.Instance.DuelCancelButton;
                removeEntryButton.transform.localPosition = removeEntryButtonPos;
                removeEntryButton.SetSize( removeEntryButtonWidth, removeEntryButtonHeight );
            }
            // Reactivated on every BeforeEntry refresh because a refresh in any other state hides
            // it.
            Utility.SetActiveRecursively( removeEntryButton.gameObject, true);
            removeEntryButton.SetInputDelegate( OnRemoveEntryButton );

            //--- マッチング残り時間の1秒カウントダウン表示
            StartCoroutine( MatchingTimeCountDown() );

        }
        else
        {
            // Outside BeforeEntry the button is hidden only if it already exists; it is never
            // created on this path.
            if (removeEntryButton != null)
            {
                Utility.SetActiveRecursively( removeEntryButton.gameObject, false);
            }
        }
    }

    /// <summary>
    /// マッチング残り時間列のセットアップを行います。
    /// </summary>
    /// <param name="strifeState">闘技場状態</param>
    private void SetMatchingColumn(StrifeModel.StrifeStates strifeState)
    {
        // Created from the shared column prefab the first time and positioned once; later calls
        // only update its texts.
        if (matchingColumn == null)
        {
            matchingColumn = Utility.InstantiateGetComponent<StrifeColumnItem>(gameObject, strifeColumnItemPrefab);
            matchingColumn.transform.localPosition = matchingColumnPos;
        }

        // Outside BeforeEntry the row shows the remaining time from the event interface, formatted
        // by Constants.GetTimeSpanString. In BeforeEntry it shows the NoneTime term, which the
        // countdown started by RefreshView overwrites each second while IsMatchingTime holds.
        string time = strifeState != StrifeModel.StrifeStates.BeforeEntry 
                          ? Constants.GetTimeSpanString( eventInterface.GetMatchingRemainingTime() )
                          : TermDefinition.Instance.NoneTime;

        matchingColumn.SetParams( TermDefinition.Instance.StrifeToMatching, time);
    }

    /// <summary>
    /// レート列のセットアップを行います。
    /// </summary>
    /// <param name="rateMode">表示レートの切替モード</param>
    /// <param name="rate">表示レート</param>
    private void SetRateColumn( ShowRateMode rateMode, int? rate )
    {
        if (rateColumn == null)
        {
            // Made from the same prefab as the matching row and told apart only by its position.
            rateColumn = Utility.InstantiateGetComponent<StrifeColumnItem>(gameObject, strifeColumnItemPrefab);
            rateColumn.transform.localPosition = rateColumnPos;
        }

        var label       = GetRateColumnLabel( rateMode );
        // A null rate shows the Hyphen term; otherwise the number's string form is shown, for
        // example 1520 becomes "1520".
        var rateColumnText = (rate == null)? TermDefinition.Instance.Hyphen
                                   : rate.ToString();

        rateColumn.SetParams( label, rateColumnText );
    }

    /// <summary>
    /// レート列のラベルを取得します。
    /// </summary>
    /// <param name="rateMode">表示レートの切替モード</param>
    /// <returns>ラベル</returns>
    private string GetRateColumnLabel( ShowRateMode rateMode )
    {
        var t = TermDefinition.Instance;

        // Only two enum values are handled, so the empty label is returned only for a value cast
        // outside them.
        switch (rateMode)
        {
            case ShowRateMode.PersonalRate:
                return t.StrifePersonalRate;

            case ShowRateMode.TeamAverageRate:
                return t.StrifeAverageRate;

            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// マッチング残り時間の1秒カウントダウン表示のコルーチンです。
    /// </summary>
    private System.Collections.IEnumerator MatchingTimeCountDown()
    {
        // The condition is checked again after each one-second wait, so the loop ends at the first
        // check after matching time is over and the last written value stays on screen.
        while (GameModel.Current.Strife.IsMatchingTime())
        {
            DisplayMatchingTime();
            yield return new WaitForSeconds( 1f );
        }
    }

    /// <summary>
    /// マッチング残り時間を表示します。
    /// </summary>
    private void DisplayMatchingTime()
    {
        // Only the time text changes; the label set in SetMatchingColumn is kept.
        matchingColumn.Time = Constants.GetTimeSpanString( eventInterface.GetMatchingRemainingTime() );
    }

    /// <summary>
    /// 開きます。
    /// </summary>
    public void Open()
    {
        Utility.SetActiveSelf( gameObject, true );
    }

    /// <summary>
    /// 閉じます。
    /// </summary>
    public void Close()
    {
        Utility.SetActiveSelf( gameObject, false );
    }

    /// <summary>
    /// [エントリーキャンセル]ボタンが押された際のイベント
    /// </summary>
    private void OnRemoveEntryButton(ref POINTER_INFO ptr)
    {
        // Only a tap asks the event interface to dissolve the entry; other pointer events are
        // ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            eventInterface.DissolveEntry();
        }
    }
}
