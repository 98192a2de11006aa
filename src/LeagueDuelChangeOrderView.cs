/*
 * Screen for changing the league duel member order. Initialize wires the back and confirm buttons
 * and resets both child views. SetParams stores the DuelModel, enables confirm only for the
 * leader, and hands the team view a callback that marks the order as changed. The confirm button
 * either saves the order through a confirmation dialog or just leaves when nothing changed.
 * ShowChangeOrderAnnouncementForNonLeader reads this.model, so it must run after SetParams.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

public class LeagueDuelChangeOrderView : MonoBehaviour
{
    [SerializeField]
    private LeagueDuelTeamMemberOrderView teamMemberOrderView;
    [SerializeField]
    private LeagueDuelOpponentsOrderView opponentsOrderView;

    [SerializeField]
    private UIButton backButton;
    [SerializeField]
    private UIButton confirmButton;

    private DuelModel model;

    /// <summary>
    /// Reset to false in Initialize and set to true only by the callback given to
    /// teamMemberOrderView in SetParams; decides whether confirm saves the order or simply leaves.
    /// </summary>
    private bool isConfirmNeeded;

    public void Initialize()
    {
        this.isConfirmNeeded = false;

        this.backButton.Text = TermDefinition.Instance.Back;
        this.backButton.SetInputDelegate( this.OnBackButton );

        this.confirmButton.Text = TermDefinition.Instance.Confirm;
        this.confirmButton.SetInputDelegate(this.OnConfirmButton);

        // 両方の Initialize を子クラスの SetParams で呼ぶようにした場合は
        // 開始時に前の Duel info では行わないようにするなどする必要がある。
        this.teamMemberOrderView.Initialize();
        this.opponentsOrderView.Initialize();
    }

    private void OnBackButton( ref POINTER_INFO ptr )
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("LeagueDuel");
        }
    }

    private void OnConfirmButton( ref POINTER_INFO ptr )
    {
        // Only taps count; any other pointer event on the button is ignored.
        if( ptr.evt != POINTER_INFO.INPUT_EVENT.TAP )
        {
            return;
        }

        if( this.isConfirmNeeded )
        {
            // 決定ボタンを押した
            System.Action action = () =>
            {
                // The indicator stays up until the register call completes; the dialog and the
                // indicator are closed whether or not the call failed, but the scene changes only
                // on success.
                GameModel.Current.IndicatorController.BeginIndicator();
                GameModel.Current.Duel.RegisterLeagueDuelMemberInfo()
                    .OnComplete( (Task<RegisterLeagueDuelMemberInfoResponse> task) =>
                {
                    // 決定してオーダーチェンジからリーグ対戦トップに戻る処理
                    // ペナルティで変更がなかった場合も戻る
                    if ( task.Error == null )
                    {
                        GameModel.Current.SceneChanger.Change("LeagueDuel");
                    }

                    GameModel.Current.CloseDialog();
                    GameModel.Current.IndicatorController.EndIndicator();
                });
            };

            GameModel.Current.ShowConfirmDialog
                ( TermDefinition.Instance.LeagueDuelChangeOrderConfirmMessage, action ); 
        }
        else
        {
            // オーダーチェンジから何もせず戻る処理
            GameModel.Current.SceneChanger.Change( "LeagueDuel" );
        }
    }

    public void SetParams( DuelModel model )
    {
        this.model = model;

        // リーダーでなければ決定ボタンを押せないようにする
        this.confirmButton.controlIsEnabled = model.IsLeader();

        // A later call to Initialize would set the change flag back to false, so Initialize has to
        // come before SetParams.
        this.teamMemberOrderView.SetParams( model, 
            () => { this.isConfirmNeeded = true; } );
        this.opponentsOrderView.SetParams( model );

    }

    /// <summary>
    /// The stored period marks the announcement as seen once per league. For example, if "A" is
    /// stored while the model reports "B", the key is deleted, the dialog shows again, and "B" is
    /// stored.
    /// </summary>
    public void ShowChangeOrderAnnouncementForNonLeader()
    {
        // もしリーグ開催期間が違ったらリーグ開催期間に関する PlayerPrefs をデリートする
        if ( PlayerPrefs.HasKey( "LeagueDuelPeriod" ) 
            && PlayerPrefs.GetString ( "LeagueDuelPeriod" )
            != this.model.LeagueDuel.LeaguePeriod )
        {
            PlayerPrefs.DeleteKey( "LeagueDuelPeriod" );
        }

        // PlayerPrefs への保存がなければ
        if ( !PlayerPrefs.HasKey( "LeagueDuelPeriod" ) )
        {   
            // PlayerPrefs に保存する
            PlayerPrefs.SetString( "LeagueDuelPeriod", this.model.LeagueDuel.LeaguePeriod );
            // フラッシュを呼んで確実に保存を完了させる
            PlayerPrefs.Save();
            // 告知ダイアログを出す
            GameModel.Current.ShowOkDialog(
                TermDefinition.Instance.LeagueDuelChangeOrderNavigationMessageForNonLeader );
        }
    }
}
