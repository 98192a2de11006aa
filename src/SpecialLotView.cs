/*
 * Lays out the special lots as either one centered slot or a left and a right slot, depending on
 * how many lots the model holds. Initialize gives the matching item views the controller and their
 * image URLs, but only on its first call, then marks the view inactive. Lot model updates and Open
 * both go through LotInfoUpdate. LotInfoUpdate always pushes the data into the item views and
 * opens or closes the slots only while the view is Active.
 */
using UnityEngine;

using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

using EZGUI;

/// <summary>
/// スペシャルくじ全体View
/// </summary>
public class SpecialLotView : GameEventDrivenBehavior
{
    /// <summary>
    /// くじ1つを表示するアイテム
    /// </summary>
    [SerializeField]
    private SpecialLotItemView specialLotSingleItem = null;

    /// <summary>
    /// くじ2つあるとき、左にあるアイテム
    /// </summary>
    [SerializeField]
    private SpecialLotItemView specialLotLeftItem = null;

    /// <summary>
    /// くじ2つあるとき、右にあるアイテム
    /// </summary>
    [SerializeField]
    private SpecialLotItemView specialLotRightItem = null;

    /// <summary>
    /// くじが有効化されているか？
    /// </summary>
    public bool Active { get; private set; }

    /// <summary>
    /// 初期化済みか
    /// </summary>
    public bool IsInitialized { get; private set; }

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
    /// 各くじ情報を更新する
    /// </summary>
    /// <param name="info">くじ情報</param>
    private void LotInfoUpdate(LotInfo info)
    {
        // Only counts of exactly 1 or 2 are handled. A null list or any other count leaves every
        // slot unchanged.
        if (info.SpecialLotInfo != null)
        {
            // スペシャルを管理するデータが1つの場合
            if (info.SpecialLotInfo.Count == 1)
            {
                if (this.Active)
                {
                    // Open runs before SetParams, so the balloon state and the image are applied
                    // first, and the caption and balloon text follow.
                    specialLotSingleItem.Open(info.SpecialLotInfo[0]);
                    specialLotLeftItem.Close();
                    specialLotRightItem.Close();
                }
                // Runs even when the view is inactive, so the slot already holds current data the
                // next time Open runs.
                specialLotSingleItem.SetParams(info.SpecialLotInfo[0]);
            }
            // スペシャルを管理するデータが2つの場合
            else if (info.SpecialLotInfo.Count == 2)
            {
                if (this.Active)
                {
                    specialLotLeftItem.Open(info.SpecialLotInfo[0]);
                    specialLotRightItem.Open(info.SpecialLotInfo[1]);
                    specialLotSingleItem.Close();
                }
                specialLotLeftItem.SetParams(info.SpecialLotInfo[0]);
                specialLotRightItem.SetParams(info.SpecialLotInfo[1]);
            }
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="lotController">親子参照用</param>
    public void Initialize(LotController lotController)
    {
        // Initialize expects SpecialLotInfo to be non-null, because the list's Count is read on
        // the first call.
        var sp = GameModel.Current.Lot.LotInfo.SpecialLotInfo;

        //くじ引きエリア表示時に、ラインナップ情報が表示されていたら、ラインナップ情報を閉じる
        lotController.LotView.OnCloselotPackages += this.Close;
        this.AddDisposable(lotController.LotView, x => x.OnCloselotPackages -= this.Close);

        // Guarded so that the item views get their image names only once. Later calls skip this
        // block but still add the close handler.
        if (!IsInitialized)
        {
            //1つしかない場合、リストの先頭にある要素のくじ画像名を渡して1つ目のスペシャルくじ欄を初期化する
            //2つある場合は、リストの先頭にある要素のくじ画像名を左のビューに、リストの後ろにある要素のくじ画像名を右のビューに渡して初期化する
            //※表示のたびに画像名を取り直さないように、初期化時に画像名を渡しておく
            if (sp.Count == 1)
            {
                this.specialLotSingleItem.Initialize(lotController, sp[0].ImageUrl);
            }
            else if (sp.Count == 2)
            {
                this.specialLotLeftItem.Initialize(lotController, sp[0].ImageUrl);
                this.specialLotRightItem.Initialize(lotController, sp[1].ImageUrl);
            }
            IsInitialized = true;
        }


        // Stays inactive until Open, so updates that arrive before then only store data.
        this.Active = false;
    }

    /// <summary>
    /// 開く
    /// </summary>
    public void Open()
    {
        this.Active = true;

        Utility.SetActiveRecursively(gameObject, this.Active);

        // Active is set before this call, so the refresh opens the slots that match the current
        // count.
        LotInfoUpdate(GameModel.Current.Lot.LotInfo);

    }

    /// <summary>
    /// 閉じる
    /// </summary>
    public void Close()
    {
        this.Active = false;

        Utility.SetActiveRecursively(gameObject, this.Active);
    }
}
