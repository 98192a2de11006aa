/*
 * Shows one special lot slot with its image, a balloon, a draw button and a lineup button.
 * Initialize must come first: it stores the controller and the image name, and it hooks both
 * buttons. Open activates the slot, decides whether the balloon is shown, and loads the image.
 * SetParams stores the lot, sets the draw caption, and disables the button with a sale-type
 * message once the draw limit is used up. Both tap handlers read the lot that SetParams stored.
 */
using UnityEngine;

using Solleren.TSS.Models.Lot;
using Solleren.TSS.RPC;

using EZGUI;

/// <summary>
/// スペシャルくじ箇所ひとつをView
/// </summary>
public class SpecialLotItemView : MonoBehaviour
{
    /// <summary>
    /// ラインナップカードのImageパネル
    /// </summary>
    [SerializeField]
    private AssetBundleSprite imageSprite = null;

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
    /// 吹き出し用コントローラ
    /// </summary>
    [SerializeField]
    private SpecialLotBalloon balloon = null;

    /// <summary>
    /// ラインナップ情報
    /// </summary>
    [SerializeField]
    private LineupView lineupView = null;

    /// <summary>
    /// 親子参照用のコントローラー
    /// </summary>
    LotController lotController;

    /// <summary>
    /// くじ情報
    /// </summary>
    private SpecialLotInfo info;

    /// <summary>
    /// くじ画像のURLから取得したくじ画像の名前
    /// </summary>
    string imageName = string.Empty;

    /// <summary>
    /// 親子参照用のコントローラーとラインナップ情報を初期化する
    /// </summary>
    /// <param name="lotController">親子参照用</param>
    /// <param name="imageName">ラインナップカードのImageパネルのImage名</param>
    public void Initialize(LotController lotController, string imageName)
    {
        this.lotController = lotController;
        // The image name is stored once here, so later calls to Open reuse it instead of taking a
        // new one from each lot update.
        this.imageName = imageName;

        this.lineupButton.Text = TermDefinition.Instance.LotLineup;
        this.drawLotButton.SetInputDelegate(OnDrawLotButton);
        this.lineupButton.SetInputDelegate(OnLotLineupButton);
    }

    /// <summary>
    /// 情報を画面に表示する
    /// </summary>
    /// <param name="info">くじ情報</param>
    public void Open(SpecialLotInfo info)
    {
        Utility.SetActiveRecursively(gameObject, true);

        //ボールーンのメッセージを表示するか
        if (HasShowBalloon(info))
        {
            // The balloon's text is set by SetParams and not here, so its content depends on
            // SetParams being called for the same lot.
            balloon.Open();
        }
        else
        {
            // The balloon is closed explicitly because the slot may have shown it for an earlier
            // lot.
            balloon.Close();
        }

        //初期化時に受け取った画像名で画像を取得する
        imageSprite.LoadImage("speciallotto", imageName, null);
    }

    /// <summary>
    /// ボールーンのメッセージを表示するか判定する
    /// ※販売形態が設定されていて、残り回数があるか、一日一回限定販売なら、Trueを返す
    /// </summary>
    /// <param name="info">販売情報</param>
    /// <returns>メッセージを表示するか</returns>
    private bool HasShowBalloon(SpecialLotInfo info)
    {
        // SaleType must be set. For example, with SaleType set and DrawableLimitCount null, 0 <
        // null is false, so the result is true only if the sale type is DailyFixed or Daily. A
        // remaining count of 2 returns true for any set sale type.
        if (info.SaleType != null &&
            (0 < info.DrawableLimitCount
            || info.SaleType == (int)SpecialLotSaleType.DailyFixed
            || info.SaleType == (int)SpecialLotSaleType.Daily))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// くじ情報を閉じる
    /// </summary>
    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }

    /// <summary>
    /// くじ情報をくじアイテムにセットする
    /// </summary>
    /// <param name="info">くじ情報</param>
    public void SetParams(SpecialLotInfo info)
    {
        this.info = info;

        // 毎回ボタンを有効化して、チェックを行う
        drawLotButton.controlIsEnabled = true;

        // 通常設定
        this.drawLotButton.Text = string.Format(TermDefinition.Instance.DrawSpecialLotButtonText, info.Cost.Cp);

        //回数制限を超えていれば、ボタンを無効化して販売形態に応じたテキストを表示する
        if (info.DrawableLimitCount != null && 0 >= info.DrawableLimitCount)
        {
            // A null limit skips this block. A remaining count of 0 or below disables the button
            // and replaces the Cp caption.
            drawLotButton.controlIsEnabled = false;

            if (info.SaleType != null)
            {
                // SaleType is a nullable int, so it is cast to the enum. Values outside the listed
                // cases keep the Cp caption.
                switch ((SpecialLotSaleType)info.SaleType)
                {
                    //全国1回限定
                    case SpecialLotSaleType.Once:
                        drawLotButton.Text = TermDefinition.Instance.SpecialLotPurchaseLimitWorldNumberRestrictions;
                        break;
                    //一日一回限定
                    case SpecialLotSaleType.DailyFixed:
                    case SpecialLotSaleType.Daily:
                        // Both daily types show the reset time, and a missing ResetTime is shown
                        // as 00:00.
                        drawLotButton.Text = string.Format(TermDefinition.Instance.SpecialLotPurchaseLimitOneDaySale, info.ResetTime ?? "00:00");
                        break;
                    //個人1回限定
                    case SpecialLotSaleType.PersonalOne:
                    case SpecialLotSaleType.PersonalOneOmission:
                        drawLotButton.Text = TermDefinition.Instance.SpecialLotPurchaseLimitPrivateNumberRestrictions;
                        break;
                    default:
                        break;
                }
            }
        }

        //吹き出し用のメッセージを指定する
        if (info.SaleType != null)
        {
            // The balloon receives the lot only when a sale type exists, which is the same
            // condition HasShowBalloon requires before it opens the balloon.
            balloon.SetParams(info);
        }
    }

    /// <summary>
    /// くじを引くボタン押下時に呼び出す
    /// </summary>
    /// <param name="ptr">ポインター情報</param>
    private void OnDrawLotButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Draws with the lot type stored by SetParams, as LotKind.SpecialLot.
            lotController.DrawLot(info.LotType, LotKind.SpecialLot);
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
            // Hides the lot packages while the lineup is shown. The callback shows them again when
            // the lineup closes.
            lineupView.SetParams(TermDefinition.Instance.Title_SpecialLot, info.LotType, () =>
            {
                //ラインナップ情報を閉じたときに、くじ情報を表示し直す
                lotController.LotView.HideLotPackages(false);
            });
        }
    }
}
