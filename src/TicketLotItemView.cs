/*
 * Shows one ticket lot slot with the ticket name, the owned count, the draw cost, a draw button
 * and a lineup button. Initialize stores the controller and the lineup view, hooks both buttons,
 * and starts loading the lot box material asynchronously. The loaded material is handed back
 * through the caller's callback together with the lot image. SetParams fills the texts from the
 * lot and places the ticket image to the left of the count text. The draw button sends the
 * displayed ticket name along with the lot type.
 */
using UnityEngine;
using System;

using Solleren.TSS.Models.Lot;
using Solleren.TSS.RPC;

using EZGUI;

/// <summary>
/// チケットくじ箇所ひとつをView
/// </summary>
public class TicketLotItemView : MonoBehaviour
{
    /// <summary>
    /// くじボックスの画像（スペシャルくじみたいな形をしている画像）
    /// </summary>
    [SerializeField]
    private SimpleSprite lotImage = null;

    /// <summary>
    /// くじを引くボタン
    /// </summary>
    [SerializeField]
    private CommonUIButton drawLotButton = null;

    /// <summary>
    /// ラインナップを見るボタン
    /// </summary>
    [SerializeField]
    private CommonUIButton lineupButton = null;

    /// <summary>
    /// チケット名テキスト
    /// </summary>
    [SerializeField]
    private SpriteText ticketName = null;

    /// <summary>
    /// 所持しているチケット枚数テキスト
    /// </summary>
    [SerializeField]
    private SpriteText ticketCount = null;

    /// <summary>
    /// くじを引くのに費やすチケット必要枚数
    /// </summary>
    [SerializeField]
    private SpriteText drawCost = null;

    /// <summary>
    /// チケット画像
    /// </summary>
    [SerializeField]
    private SimpleSprite ticketImage = null;

    /// <summary>
    /// ラインナップ情報
    /// </summary>
    private LineupView lineupView = null;

    /// <summary>
    /// 親子参照用のコントローラー
    /// </summary>
    private LotController lotController;

    /// <summary>
    /// くじ情報
    /// </summary>
    private TicketLotInfo info;


    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="lotController">親参照</param>
    /// <param name="lineupView">ラインナップ情報</param>
    /// <param name="assetBundleName">くじ箱とラインナップボタンの画像が入っているアセットバンドルのファイル名</param>
    /// <param name="txAssetName">くじ箱とラインナップボタンの画像があるフォルダ名</param>
    /// <param name="onCompleteLoadAssetBundle">マテリアル読み込み完了時の処理</param>
    public void Initialize(
        LotController lotController,
        LineupView lineupView,
        string assetBundleName,
        string txAssetName,
        Action<Material, SimpleSprite> onCompleteLoadAssetBundle)
    {

        this.lotController = lotController;
        // The lineup view is supplied by the caller instead of being assigned in the inspector.
        this.lineupView = lineupView;

        //くじを引くボタンとラインナップボタンのアクションを登録する
        this.drawLotButton.SetInputDelegate(OnDrawLotButton);
        this.lineupButton.SetInputDelegate(OnLotLineupButton);

        //material取得は非同期にしないと、重くなるから
        GameSystemManager.Instance.MaterialManager.LoadMaterial(
            assetBundleName, txAssetName, "Unlit/Texture",
                (material) =>
                {
                    // This view does not apply the material itself. The caller's callback receives
                    // it with lotImage once loading completes, which may happen after SetParams
                    // has already run.
                    onCompleteLoadAssetBundle(material, lotImage);
                });

    }

    /// <summary>
    /// チケット名とチケットのくじ情報を元に、ページエレメントに反映させる
    /// </summary>
    /// <param name="name">チケット名</param>
    /// <param name="info">くじ情報</param>
    public void SetParams(string name, TicketLotInfo info)
    {
        this.info = info;

        this.ticketName.Text = name;
        // Reads Ticket.Value directly, so SetParams expects a lot whose Ticket has a value.
        this.ticketCount.Text = string.Format("x{0}", info.Ticket.Value);

        // The cost is formatted as one draw for NeedTicket tickets, so a NeedTicket of 5 passes 1
        // and 5.
        this.drawCost.Text = string.Format(TermDefinition.Instance.TicketLotDrawCost, 1, info.NeedTicket);

        this.drawLotButton.Text = TermDefinition.Instance.DrawLot;
        this.lineupButton.Text = TermDefinition.Instance.LotLineup;

        //チケット画像をチケット枚数テキストの左に配置する
        var imgAfterPos = this.ticketImage.transform.position;
        // The offset is the rendered width of the count text plus half the image width. For
        // example, a count at x 100, a text width of 40 and an image width of 20 put the image at
        // x 100 - 50 = 50.
        var width = this.ticketCount.GetWidth(this.ticketCount.Text) + this.ticketImage.width * 0.5f;
        imgAfterPos.x = this.ticketCount.gameObject.transform.position.x - width;
        this.ticketImage.transform.position = imgAfterPos;
    }

    /// <summary>
    /// くじを引くボタン押下時に呼び出す
    /// </summary>
    /// <param name="ptr">ポインター情報</param>
    private void OnDrawLotButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Draws with the stored lot's type as LotKind.TicketLot and passes the ticket name
            // currently on screen.
            lotController.DrawLotTicket(info.LotType, LotKind.TicketLot, this.ticketName.Text);
        }
    }

    /// <summary>
    /// ラインナップを見るボタン押下時に呼び出す
    /// </summary>
    /// <param name="ptr">ポインター情報</param>
    private void OnLotLineupButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            //くじ情報を非表示
            lotController.LotView.HideLotPackages();

            //ラインナップ情報を表示
            lineupView.Open();
            // Hides the lot packages while the lineup is open. The callback shows them again when
            // the lineup closes.
            lineupView.SetParams(TermDefinition.Instance.Title_TicketLot, info.LotType, () =>
            {
                //ラインナップ情報を閉じたときに、くじ情報を表示し直す
                lotController.LotView.HideLotPackages(false);
            });
        }
    }
}
