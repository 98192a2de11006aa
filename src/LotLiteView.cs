/*
 * Shows the lite lot panel with a draw button and a lineup button. Initialize stores the
 * controller, hooks both buttons, writes the fixed titles, and makes the panel close whenever the
 * lot view closes its packages. Lot model updates and Open both run LotInfoUpdate, which can
 * disable the draw button and pulls its caption from the controller. Open also picks a large or a
 * small layout, depending on whether any special, box or collabo lot exists. The lineup button
 * hides the lot packages while the lineup view is shown and restores them when the lineup closes.
 */
using UnityEngine;

using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Lot;
using Solleren.TSS.RPC;

using EZGUI;

/// <summary>
/// ライトくじのView
/// </summary>
public class LotLiteView : GameEventDrivenBehavior
{
    /// <summary>
    /// ライトくじのしょくぶつを、ラインナップから取ってくる
    /// </summary>
    private const int LotLiteLotType = 0;

    /// <summary>
    /// ライトくじのラインナップID
    /// </summary>
    private readonly int LotLiteLineupID;


    #region 画面部品
    /// <summary>
    /// 大きいくじ（ラインナップ）のエリア
    /// </summary>
    [SerializeField]
    private GameObject largeRoot = null;

    /// <summary>
    ///小さいくじのエリア
    /// </summary>
    [SerializeField]
    private GameObject smallRoot = null;

    /// <summary>
    /// ライトくじを1束引くボタン
    /// </summary>
    [SerializeField]
    private CommonUIButton drawLotLiteButton = null;

    /// <summary>
    /// ラインナップボタン
    /// </summary>
    [SerializeField]
    private CommonUIButton lineupButton = null;

    /// <summary>
    ///大きい方のくじのタイトル
    /// </summary>
    [SerializeField]
    private SpriteText largeTitle = null;

    /// <summary>
    /// 小さい方のくじのタイトル
    /// </summary>
    [SerializeField]
    private SpriteText smallTitle = null;

    /// <summary>
    /// ラインナップ情報
    /// </summary>
    [SerializeField]
    private LineupView lineupView = null;

    #endregion


    /// <summary>
    /// 親子参照用のコントローラー
    /// </summary>
    LotController lotController;

    /// <summary>
    /// くじが有効化されているか？
    /// </summary>
    public bool Active { get; private set; }

    /// <summary>
    /// 開始処理
    /// </summary>
    void Start()
    {
        SetGame(GameModel.Current);
    }

    /// <summary>
    /// モデルの監視処理
    /// </summary>
    /// <param name="model">モデル</param>
    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        // Subscribes on the current game's lot model rather than on the passed child models.
        // LotInfoUpdate has no Active check, so updates are processed even while the panel is
        // closed.
        GameModel.Current.Lot.LotInfoUpdated += LotInfoUpdate;
    }

    /// <summary>
    /// モデル監視の除去処理
    /// </summary>
    /// <param name="model">モデル</param>
    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        GameModel.Current.Lot.LotInfoUpdated -= LotInfoUpdate;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="lotController">親子参照用</param>
    public void Initialize(LotController lotController)
    {
        this.lotController = lotController;

        //くじ引きエリア表示時に、ラインナップ情報が表示されていたら、ラインナップ情報を閉じる
        lotController.LotView.OnCloselotPackages += this.Close;
        // Registers the removal of the Close handler as a disposable on this behaviour, so the
        // subscription made on the line above can be undone together with the others.
        this.AddDisposable(lotController.LotView, x => x.OnCloselotPackages -= this.Close);

        this.drawLotLiteButton.SetInputDelegate(OnDrawLotLiteButton);
        this.lineupButton.SetInputDelegate(OnLotLiteLineupButton);

        // The draw caption starts out empty, and LotInfoUpdate fills it from the controller.
        this.drawLotLiteButton.Text = string.Empty;
        this.lineupButton.Text = TermDefinition.Instance.LotLineup;
        this.largeTitle.Text = TermDefinition.Instance.LotLite;
        this.smallTitle.Text = TermDefinition.Instance.LotLite;
    }

    /// <summary>
    /// くじの情報を更新する
    /// </summary>
    /// <param name="info">くじ情報</param>
    private void LotInfoUpdate(LotInfo info)
    {
        //回数制限を超えたらボタンを非表示にする
        if (info.LiteLotInfo.DrawableLimitCount.HasValue
            && info.LiteLotInfo.DrawableLimitCount == 0)
        {
            // Only a remaining count of exactly 0 disables the button, and a null limit leaves the
            // button as it is. This method never re-enables the button.
            this.drawLotLiteButton.controlIsEnabled = false;
        }

        //ボタンテキストの更新
        if (this.lotController != null)
        {
            // Skipped while the controller is still unset, so an update that arrives before
            // Initialize leaves the caption unchanged.
            this.drawLotLiteButton.Text = this.lotController.GetLotLiteButtonText();
        }
    }

    /// <summary>
    /// 開く
    /// </summary>
    public void Open()
    {
        Active = true;

        Utility.SetActiveRecursively(gameObject, Active);

        // Refreshes from the current model right away instead of waiting for the next update
        // event.
        LotInfoUpdate(GameModel.Current.Lot.LotInfo);

        // くじを表示させる際、スペシャルくじ、BOXくじ、コラボくじがひとつも存在しない場合は
        // 全体のラインナップを表示させる
        // その１つでも存在する場合は、小さいライトくじを表示させる
        if (GameModel.Current.Lot.LotInfo.SpecialLotInfo == null
            && GameModel.Current.Lot.LotInfo.BoxLotInfo == null
            && GameModel.Current.Lot.LotInfo.CollaboLotInfo == null)
        {
            // For example, with no special, box or collabo lot, the large lineup area fills the
            // page. If any one of them is non-null, only the small lite area is shown.
            Utility.SetActiveRecursively(this.largeRoot, true);
            Utility.SetActiveRecursively(this.smallRoot, false);
        }
        else
        {
            Utility.SetActiveRecursively(this.largeRoot, false);
            Utility.SetActiveRecursively(this.smallRoot, true);
        }
    }

    /// <summary>
    /// 閉じる
    /// </summary>
    public void Close()
    {
        Active = false;

        Utility.SetActiveRecursively(gameObject, Active);
    }

    /// <summary>
    /// ライトくじを引くボタン押下の挙動
    /// </summary>
    /// <param name="ptr">イベント情報</param>
    private void OnDrawLotLiteButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Reads the lite lot type from the model at the moment of the tap, not from a stored
            // copy.
            lotController.DrawLot(GameModel.Current.Lot.LotInfo.LiteLotInfo.LotType, LotKind.LotLite);
        }
    }

    /// <summary>
    /// ライトくじのラインナップを見る
    /// </summary>
    /// <param name="ptr">情報</param>
    private void OnLotLiteLineupButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            //くじ情報を非表示
            lotController.LotView.HideLotPackages();

            //ラインナップ情報を表示
            lineupView.Open();
            // LotLiteLotType, which is 0, is passed as the lot type for the lineup. The callback
            // shows the lot packages again once the lineup closes.
            lineupView.SetParams(TermDefinition.Instance.LotLite, LotLiteLotType, () =>
            {
                //ラインナップ情報を閉じたときに、くじ情報を表示し直す
                lotController.LotView.HideLotPackages(false);
            });
        }
    }
}
