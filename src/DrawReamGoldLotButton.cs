/*
 * Drives the draw button for a ream lot. It uses the same sequence as the single gold button:
 * Initialize hooks the tap, SetParams stores the lot and writes the texts, and Open toggles the
 * ticket area. It differs in that it shows no draw-count text, formats the needed tickets with the
 * shared counter wording, and sends LotKind.ReamLot to the controller.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Lot;

/// <summary>
/// ゴールドくじ引くボタン
/// </summary>
public class DrawReamGoldLotButton : MonoBehaviour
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
        button.SetInputDelegate(OnDrawReamGoldLotButton);
    }



    /// <summary>
    /// 開く
    /// </summary>
    /// <param name="info">くじ情報</param>
    public void Open(ReamLot info)
    {

        if (info != null)
        {
            //チケット利用くじの場合
            Utility.SetActiveRecursively(ticketRoot, false);
            // The ticket area appears only for a non-null Ticket above zero. A null info changes
            // nothing.
            if (info.Ticket.HasValue && 0 < info.Ticket.Value)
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

    private ReamLot reamLot;
    public void SetParams(ReamLot reamLot)
    {
        this.reamLot = reamLot;
        if (reamLot != null)
        {
            // Enabled first so that only the limit check below can leave the control disabled.
            button.controlIsEnabled = true;
            // ボタンテキストの差し替え
            if (reamLot.Ticket != null && reamLot.Ticket.Value > 0)
            {
                button.Text = string.Empty;
                this.ticketName.Text = TermDefinition.Instance.ReamGoldLotTicketNameButtonText;
                // The needed ticket count goes through the counter wording rather than an x
                // prefix. The caption is emptied so that only the ticket texts carry the cost.
                this.ticketNeedNum.Text = string.Format(TermDefinition.Instance.Counter, reamLot.NeedTicket);

            }
            else
            {
                // A DrawingCardCount of 0 is treated as 1, so a count of 0 with Cp 1000 formats
                // the caption with 1 and 1000.
                int drawNum = reamLot.DrawingCardCount == 0 ? 1 : reamLot.DrawingCardCount;
                button.Text = string.Format(TermDefinition.Instance.CPReamLotButtonText, drawNum, reamLot.Cost.Cp);

            }

            //回数制限を超えたら、ボタンを非表示にする
            if (reamLot.DrawableLimitCount != null && reamLot.DrawableLimitCount.Value < 1)
            {
                // Disabled only when a limit exists and has reached 0 or below. A null limit keeps
                // the control enabled.
                button.controlIsEnabled = false;
            }

        }


    }

    /// <summary>
    /// グランドゴールドくじを引く
    /// </summary>
    /// <param name="ptr">ポインター情報</param>
    private void OnDrawReamGoldLotButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Uses the lot stored by the most recent SetParams call.
            controller.DrawLot(reamLot.LotType, LotKind.ReamLot);
        }
    }
}
