/*
 * Drives the gold lot draw button for a single-draw lot. Initialize must run first, because it
 * stores the controller and hooks the tap delegate. SetParams then stores the lot and writes
 * either the ticket texts or a cost caption. Open shows or hides the ticket area using the same
 * ticket check. A tap forwards the stored lot's type to the controller as a single lot draw, so
 * SetParams must have stored a non-null lot before the user can tap.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Lot;

/// <summary>
/// ゴールドくじ引くボタン
/// </summary>
public class DrawGoldLotButton : MonoBehaviour
{

    /// <summary>
    /// くじ引くボタン
    /// </summary>
    [SerializeField]
    private CommonUIButton button = null;

    /// <summary>
    /// くじ引きチケット用エリア
    /// </summary>
    [SerializeField]
    private GameObject ticketRoot = null;

    /// <summary>
    /// くじ引きチケットの枚数テキスト
    /// </summary>
    [SerializeField]
    private EZGUI.SpriteText ticketDrawCount = null;

    /// <summary>
    /// くじ引きチケットの名前テキスト
    /// </summary>
    [SerializeField]
    private EZGUI.SpriteText ticketName = null;

    /// <summary>
    /// くじ引きチケットの必要枚数テキスト
    /// </summary>
    [SerializeField]
    private EZGUI.SpriteText ticketNeedNum = null;

    /// <summary>
    /// 親子参照用のコントローラー
    /// </summary>
    LotController controller;

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="controller">親子参照用</param>
    public void Initialize(LotController controller)
    {
        this.controller = controller;
        button.SetInputDelegate(OnDrawGoldLotButton);
    }

    /// <summary>
    /// 開く
    /// </summary>
    /// <param name="singleLot">1枚回転くじ情報</param>
    public void Open(SingleLot singleLot)
    {
        
        if (singleLot != null)
        {
            //チケット利用くじの場合
            Utility.SetActiveRecursively(ticketRoot, false);
            // Ticket is nullable, and the area shows only when it holds a value above zero, so
            // null or 0 keeps it hidden. A null lot leaves the area as it was.
            if (singleLot.Ticket.HasValue && 0 < singleLot.Ticket.Value)
            {
                Utility.SetActiveRecursively(ticketRoot, true);
            }
            else
            {
                Utility.SetActiveRecursively(ticketRoot, false);
            }

            
        }
    }

    /// <summary>
    /// 閉じる
    /// </summary>
    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }

    private SingleLot singleLot;
    public void SetParams(SingleLot singleLot)
    {
        this.singleLot = singleLot;
        if (singleLot != null)
        {
            // The control is re-enabled on every call, so a lot that was disabled earlier becomes
            // drawable again if the new data carries no exhausted limit.
            button.controlIsEnabled = true;
            // ボタンテキストの差し替え
            if (singleLot.Ticket != null && singleLot.Ticket.Value > 0)
            {
                // Ticket lots clear the caption and use the ticket texts instead. The count text
                // is always formatted with 1, and the need text reads x3 when NeedTicket is 3.
                button.Text = string.Empty;
                this.ticketName.Text = TermDefinition.Instance.GoldLotTicketNameButtonText;
                this.ticketDrawCount.Text = string.Format(TermDefinition.Instance.Counter, 1);
                this.ticketNeedNum.Text = string.Format("x{0}", singleLot.NeedTicket);

            }
            else
            {
                // A DrawingCardCount of 0 counts as one draw, so a count of 0 with Cp 300 formats
                // the caption with 1 and 300.
                int drawNum = singleLot.DrawingCardCount == 0 ? 1 : singleLot.DrawingCardCount;
                button.Text = string.Format(TermDefinition.Instance.GoldLotButtonText, drawNum, singleLot.Cost.Cp);

            }

            //回数制限を超えたら、ボタンを非表示にする
            if (singleLot.DrawableLimitCount != null && singleLot.DrawableLimitCount.Value < 1)
            {
                // A null limit skips this check. A remaining count of 0 or below disables the
                // control but leaves it visible.
                button.controlIsEnabled = false;
            }
           
        }


    }

    /// <summary>
    /// 引くボタンを押した時の挙動
    /// </summary>
    /// <param name="ptr">ポインター情報</param>
    private void OnDrawGoldLotButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Draws as LotKind.SingleLot with the lot stored by SetParams, not with the lot that
            // was passed to Open.
            controller.DrawLot(singleLot.LotType, LotKind.SingleLot);
        }
    }
}
