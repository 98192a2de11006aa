/*
 * Handles one tappable lottery banner. Initialize records the asset bundle and image names and
 * binds the button, Open shows the object and loads that image, and a tap runs ButtonAction if one
 * is set. BannerType is only stored here, for the owning view.
 */
using UnityEngine;
using System;
using Solleren.TSS.Models.Asset;
using Solleren.TSS.Models.Lot;
using Solleren.TSS;
using Solleren.TSS.RPC;
using EZGUI;

public class LotBannerImage : MonoBehaviour
{
    #region Property
    /// <summary>
    /// ボタン押下時のアクション
    /// </summary>
    public Action ButtonAction
    {
        get;
        set;
    }

    /// <summary>
    /// バナーの種類
    /// </summary>
    public LotBannerType BannerType
    {
        get;
        set;
    }
    #endregion

    #region Variable
    /// <summary>
    /// ボタン
    /// </summary>
    [SerializeField]
    private AssetBundleButton button;

    /// <summary>
    /// アセットバンドル名
    /// </summary>
    private string assetBundleName = string.Empty;

    /// <summary>
    /// 画像名
    /// </summary>
    private string imageName = string.Empty;
    #endregion

    #region Method
    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize(LotController lotController, string assetBundleName, string imageName)
    {
        // The names are only kept here. The image itself is loaded on each Open.
        this.assetBundleName = assetBundleName;
        this.imageName = imageName;
        button.Button.SetInputDelegate(this.OnBannerButton);
    }

    /// <summary>
    /// 画面開く
    /// </summary>
    public void Open()
    {
        Utility.SetActiveRecursively(this.gameObject, true);
        // バナー画像表示
        button.LoadImage(assetBundleName, imageName);
    }

    /// <summary>
    /// 画面閉じる
    /// </summary>
    public void Close()
    {
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    /// <summary>
    /// イベントハンドラ: バナー押下
    /// </summary>
    private void OnBannerButton(ref POINTER_INFO ptr)
    {
        // Taps are ignored when ButtonAction is null, as it is for a banner type that maps to no
        // page.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && ButtonAction != null)
        {
            this.ButtonAction();
        }
    }
    #endregion
}
