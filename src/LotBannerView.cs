/*
 * Shows campaign banners for whichever of the special, box and collabo lotteries are running.
 * GetBannerType picks the first banner in that priority order, and GetSecondBannerType picks the
 * next running one not already shown. With no second banner, a single layout is used; otherwise a
 * top and bottom pair is shown. Initialize needs the LotController to build each banner's tap
 * action, which opens the matching lottery page. Open recomputes single versus pair from the
 * current GameModel state and switches the two roots to match.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Asset;
using Solleren.TSS.Models.Lot;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using System;

public class LotBannerView : MonoBehaviour
{
    #region Property
    /// <summary>
    /// バナー表示フラグ
    /// </summary>
    public bool Active
    {
        get;
        private set;
    }
    #endregion

    #region Variable
    /// <summary>
    /// バナーImageの名称: Single
    /// </summary>
    private const string SingleBannerImageName = "lotto_campaignsinglebanner";

    /// <summary>
    /// バナーImageの名称: Top
    /// </summary>
    private const string TopBannerImageName = "lotto_campaigntopbanner";

    /// <summary>
    /// バナーImageの名称: Bottom
    /// </summary>
    private const string BottomBannerImageName = "lotto_campaignbottombanner";

    /// <summary>
    /// シングルバナールート
    /// </summary>
    [SerializeField]
    private GameObject singleRoot;

    /// <summary>
    /// マルチバナールート
    /// </summary>
    [SerializeField]
    private GameObject multiRoot;

    /// <summary>
    /// シングルバナー
    /// </summary>
    [SerializeField]
    private LotBannerImage singleBanner;

    /// <summary>
    /// トップバナー
    /// </summary>
    [SerializeField]
    private LotBannerImage topBanner;

    /// <summary>
    /// ボトムバナー
    /// </summary>
    [SerializeField]
    private LotBannerImage bottomBanner;

    /// <summary>
    /// ルンルンコントローラー
    /// </summary>
    private LotController lotController;
    #endregion

    #region Method
    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize(LotController lotController)
    {
        this.lotController = lotController;

        LotInfo lotInfo = GameModel.Current.Lot.LotInfo;
        bool isSingle = IsBannerSingle();

        if (isSingle)
        {
            singleBanner.BannerType = GetBannerType();
            singleBanner.Initialize(lotController, SingleBannerImageName, lotInfo.ImageUrl1);
            singleBanner.ButtonAction = GetBannerPushAction(singleBanner.BannerType);
        }
        else
        {
            // In the pair layout the top banner shows ImageUrl1 and the bottom shows ImageUrl2.
            // The single banner uses ImageUrl1 only.
            topBanner.Initialize(lotController, TopBannerImageName, lotInfo.ImageUrl1);
            topBanner.BannerType = GetBannerType();
            topBanner.ButtonAction = GetBannerPushAction(topBanner.BannerType);

            bottomBanner.Initialize(lotController, BottomBannerImageName, lotInfo.ImageUrl2);
            // Deriving from the top banner's type keeps the two different. For example, with
            // special and box running, SpecialLot goes on top and BoxLot below.
            bottomBanner.BannerType = this.GetSecondBannerType(this.topBanner.BannerType);
            bottomBanner.ButtonAction = GetBannerPushAction(bottomBanner.BannerType);
        }
    }

    /// <summary>
    /// 画面開く
    /// </summary>
    public void Open()
    {
        // 表示状態更新
        Active = true;
        // Active mirrors the shown state of this object for callers.
        Utility.SetActiveRecursively(gameObject, Active);

        // Only one of the two roots ends up active, and only the banners under it are opened and
        // reload their images.
        bool isSingle = IsBannerSingle();

        // シングルバナー、マルチバナー切り替え
        Utility.SetActiveSelf(this.singleRoot, isSingle);
        Utility.SetActiveSelf(this.multiRoot, !isSingle);

        // バナー更新
        if (isSingle)
        {
            singleBanner.Open();
        }
        else
        {
            topBanner.Open();
            bottomBanner.Open();
        }
    }

    /// <summary>
    /// 画面閉じる
    /// </summary>
    public void Close()
    {
        // 表示状態更新
        Active = false;
        Utility.SetActiveRecursively(gameObject, Active);
    }

    /// <summary>
    /// シングルバナー判定
    /// </summary>
    private bool IsBannerSingle()
    {
        LotBannerType firstType = GetBannerType();
        LotBannerType secondType = GetSecondBannerType(firstType);

        // With none of the three lotteries running, both types are None and this still reports a
        // single banner.
        if (secondType != LotBannerType.None)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 対象バナーの種類を取得
    /// </summary>
    private LotBannerType GetBannerType()
    {
        LotInfo lotInfo = GameModel.Current.Lot.LotInfo;
        // Stays None when no lottery info is present. Otherwise the first non-null of special, box
        // and collabo wins.
        LotBannerType type = LotBannerType.None;

        // 複数のルンルンが走っているのでスペシャルルンルンを優先
        if (lotInfo.SpecialLotInfo != null)
        {
            type = LotBannerType.SpecialLot;
        }
        // スペシャルルンルンが無い場合ボックスルンルンを優先
        else if (lotInfo.BoxLotInfo != null)
        {
            type = LotBannerType.BoxLot;
        }
        // スペシャルルンルンとボックスルンルンが終了している場合はコラボルンルン
        else if (lotInfo.CollaboLotInfo != null)
        {
            type = LotBannerType.CollaboLot;
        }

        return type;
    }

    /// <summary>
    /// 2個目に表示するバナーの種類を取得
    /// </summary>
    private LotBannerType GetSecondBannerType(LotBannerType firstBannerType)
    {
        LotInfo lotInfo = GameModel.Current.Lot.LotInfo;
        // Checks in the same priority but skips the first banner's type, so it returns at most one
        // other running lottery. For example, box and collabo running with box first gives
        // CollaboLot.
        LotBannerType type = LotBannerType.None;

        // SpecialLotがあり、一個目にSpecialLotが表示されていない場合
        if (lotInfo.SpecialLotInfo != null && firstBannerType != LotBannerType.SpecialLot)
        {
            type = LotBannerType.SpecialLot;
        }
        // BoxLotがあり、一個目にBoxLotが表示されていない場合
        else if (lotInfo.BoxLotInfo != null && firstBannerType != LotBannerType.BoxLot)
        {
            type = LotBannerType.BoxLot;
        }
        // CollaboLotがあり、一個目にCollaboLotが表示されていない場合
        else if (lotInfo.CollaboLotInfo != null && firstBannerType != LotBannerType.CollaboLot)
        {
            type = LotBannerType.CollaboLot;
        }

        return type;
    }

    /// <summary>
    /// バナー押下時のアクションを取得
    /// </summary>
    /// <param name="type">バナーの種類</param>
    private Action GetBannerPushAction(LotBannerType type)
    {
        Action action = null;

        // LotView methods are bound when the action is built, so lotController must already be
        // set, as Initialize does first. None leaves the action null.
        switch (type)
        {
            case LotBannerType.SpecialLot:
                action = new Action(this.lotController.LotView.OpenSpecialLotPage);
                break;
            case LotBannerType.BoxLot:
                action = new Action(this.lotController.LotView.OpenBoxLotPage);
                break;
            case LotBannerType.CollaboLot:
                action = new Action(this.lotController.LotView.OpenCollaboLotPage);
                break;
        }

        return action;
    }
    #endregion
}
