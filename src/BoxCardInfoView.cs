/*
 * Shows one box lottery type as a card with a colored title, a box image chosen by lot type, a
 * lineup button and a grid of remaining-card counts per rarity. Initialize must run first, because
 * SetParams reads the lineup master stored there. Open activates the object and calls SetParams,
 * which builds the rarity columns on its first call and reuses them on later calls. Counts come
 * from the live box in GameModel when that box has the same lot type as this card, otherwise from
 * the master. The balloon shows only in the live case, and OnDestroy destroys the generated
 * columns.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using EZGUI;
using Solleren.TSS;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Lot;
using Solleren.TSS.RPC;
using Json;

public class BoxCardInfoView : MonoBehaviour
{
    #region Enum
    /// <summary>
    /// ボックスの絵の時のUVインデックス
    /// </summary>
    private enum BoxLotImageUVIndex
    {
        Silver,
        Gold,
        Platinum,
    }
    #endregion

    #region variable
    /// <summary>
    /// 画面のタイトル
    /// </summary>
    [SerializeField]
    private SpriteText titleText;

    /// <summary>
    /// レアリティ別の残りカード数のプレハブ
    /// </summary>
    [SerializeField]
    private Prefab boxInfoColumnPrefab;

    /// <summary>
    /// ボックスのレアの残り情報をおく親オブジェクト
    /// </summary>
    [SerializeField]
    private GameObject boxInfoColumnPivotObject;

    /// <summary>
    /// ケースの大きさ、ボックスの大きさで表示するボックスの画像
    /// </summary>
    [SerializeField]
    private SimpleSprite boxImageSprite;

    /// <summary>
    /// ラインナップボタン
    /// </summary>
    [SerializeField]
    private UIButton lineupButton;

    /// <summary>
    /// 吹き出し
    /// </summary>
    [SerializeField]
    private GameObject balloon;

    /// <summary>
    /// 吹き出し上のテキスト
    /// </summary>
    [SerializeField]
    private SpriteText balloonText;

    /// <summary>
    /// ボックス画面のページオープナー
    /// </summary>
    private BoxLotView.PageOpener pageOpener;

    /// <summary>
    /// ここで使用しているラインナップマスター
    /// </summary>
    private LineupMaster boxLotMaster;

    /// <summary>
    /// Filled by GenerateRarityRemainingColumnList. An empty list is how SetParams decides to
    /// generate rather than update, and UpdateRarityRemainingColumnList indexes it by rarity
    /// position.
    /// </summary>
    private List<BoxLotRemainingCardColumn> rarityRemainingColumnList = new List<BoxLotRemainingCardColumn>();
    #endregion

    #region constant
    /// <summary>
    /// 2行で表示する最大数
    /// </summary>
    private readonly int twoRowMaxNum = 4;

    /// <summary>
    /// 表示ラインナップ基準位置X
    /// </summary>
    private readonly float basePosX = -2.0f;

    /// <summary>
    /// 表示ラインナップの間隔
    /// </summary>
    private readonly float intervalX = 45.0f;

    /// <summary>
    /// 表示ラインナップ基準位置Y
    /// </summary>
    private readonly float basePosY = 22.0f;

    /// <summary>
    /// 表示ラインナップ間隔
    /// </summary>
    private readonly float intervalY = -22.0f;

    /// <summary>
    /// 基準位置X
    /// </summary>
    private readonly float fixedPivotPosX = 6.0f;

    /// <summary>
    /// 2行の基準位置Y
    /// </summary>
    private readonly float twoRowPivotPosY = -61.0f;

    /// <summary>
    /// 3行の基準位置Y
    /// </summary>
    private readonly float threeRowPivotPosY = -52.0f;

    /// <summary>
    /// 2列表示を固定
    /// </summary>
    private readonly int fixedColumnNum = 2;
    #endregion

    #region method
    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize(BoxLotView.PageOpener opener, LineupMaster master)
    {
        this.pageOpener = opener;
        this.boxLotMaster = master;

        // ボックスの絵柄を取得
        int index = this.GetIndexByBoxLotType(master.LotType);
        // GetIndexByBoxLotType returns 0 for an unknown lot type, so such a master shows the
        // Silver image.
        this.boxImageSprite.SetUVs(Constants.BoxLotImageUVs[index]);

        this.lineupButton.SetInputDelegate(this.OnLineupButton);

        this.balloonText.Text = TermDefinition.Instance.BoxLotDetailBalloonText;
    }

    /// <summary>
    /// ボックスルンルンのタイプからUVのインデックスを取得する
    /// </summary>
    private int GetIndexByBoxLotType(int boxLotType)
    {
        // Starting at 0 means the default branch only logs, and the Silver index is returned.
        int index = 0;
        switch (boxLotType)
        {
            case (int)BoxLotType.Silver: // 110
                index = (int)BoxLotImageUVIndex.Silver;
                break;
            case (int)BoxLotType.Gold:  // 120
                index = (int)BoxLotImageUVIndex.Gold;
                break;
            case (int)BoxLotType.Platinum: // 130
                index = (int)BoxLotImageUVIndex.Platinum;
                break;
            default:
                CustomDebug.Log("想定していないLotTypeが来ています. " + boxLotType);
                break;
        }
        return index;
    }

    /// <summary>
    /// パラメータをセットする
    /// </summary>
    public void SetParams()
    {
        // 現在のボックスかどうかを判定
        bool isCurrentBox = this.IsCurrentBox();

        // This one list drives the pivot position, the number of columns and their order, so its
        // count and order decide the whole grid.
        List<Rarity> rarityList = GameModel.Current.Master.GetRarityListOfMoreThanSpecified(Rarity.Rare);
        

        this.titleText.Text = GetTitleText();

        // ボックスレアリティ残り数の親オブジェクトの移動
        this.SetPositionPivotObject(rarityList.Count);

        // ボックスレアリティ残りの親オブジェクトが設定済みで無い場合
        if (this.rarityRemainingColumnList.Count <= 0)
        {
            this.GenerateRarityRemainingColumnList(rarityList, isCurrentBox);
        }
        else
        {
            this.UpdateRarityRemainingColumnList(rarityList, isCurrentBox);
        }

        // 吹き出しは選んだボックスでのみ表示
        Utility.SetActiveSelf(this.balloon, isCurrentBox);
    }

    /// <summary>
    /// テキストのタイトルテキストを返す
    /// </summary>
    private string GetTitleText()
    {
        // The color tag is prefixed to the name, so a Gold master yields "[#F5EE80]" followed by
        // its Name.
        string title = string.Format("{0}{1}", this.GetFontColorByBoxLotType(this.boxLotMaster.LotType), this.boxLotMaster.Name);
        return title;
    }

    /// <summary>
    /// 渡したボックスのタイプで色を変える
    /// 色はデザイン設計書より
    /// </summary>
    private string GetFontColorByBoxLotType(int LotType)
    {
        // Unmatched lot types return this empty string, so the title has no color tag.
        string fontColor = string.Empty;

        switch (LotType)
        {
            case (int)BoxLotType.Silver:
                fontColor = "[#C6C7C6]";
                break;
            case (int)BoxLotType.Gold:
                fontColor = "[#F5EE80]";
                break;
            case (int)BoxLotType.Platinum:
                fontColor = "[#FFFFFF]";
                break;
        }

        return fontColor;
    }

    /// <summary>
    /// レアリティ別のラインナップコラムをおく位置を指定する
    /// </summary>
    /// <param name="listCount"></param>
    private void SetPositionPivotObject(int listCount)
    {
        // With fixedColumnNum at 2, four rarities fill two rows and use -61. Five or more need a
        // third row and use -52.
        float posY = listCount <= this.twoRowMaxNum ? this.twoRowPivotPosY : this.threeRowPivotPosY;
        this.boxInfoColumnPivotObject.transform.localPosition = new Vector3(this.fixedPivotPosX, posY, -1.0f);
    }

    /// <summary>
    /// レアリティごとの残りカード数を生成する
    /// 現在のボックスの場合はゲームモデル上のデータを、それ以外の場合はマスターデータを使用する
    /// </summary>
    /// <param name="rarityList"></param>
    private void GenerateRarityRemainingColumnList(List<Rarity> rarityList, bool isOpendCurrentBox)
    {
        // Pairs each rarity with its list position, so the position can drive the grid placement.
        var countList = rarityList.Select((rarity, index) => new { rarity = rarity, index = index });

        foreach (var r in countList)
        {
            // レアリティごとの残りカード数を作成
            BoxLotRemainingCardColumn columnObject = Utility.InstantiateGetComponent<BoxLotRemainingCardColumn>(this.boxInfoColumnPivotObject, this.boxInfoColumnPrefab.gameObject);
            if (isOpendCurrentBox)
            {
                // In the live branch the count is the selected box's remaining cards for that
                // rarity. Otherwise it is the master's card count for that rarity.
                columnObject.SetParam(r.rarity, this.GetCurrentBox().GetRemainingCardCountByRarity(r.rarity));
            }
            else
            {
                columnObject.SetParam(r.rarity, this.boxLotMaster.GetBoxCardCountOfRarity(r.rarity));
            }
            columnObject.transform.localPosition = this.GetPositionForRarityRemainingColumn(r.index);

            rarityRemainingColumnList.Add(columnObject);
        }
    }

    /// <summary>
    /// レアリティごとの残りカード数を更新する
    /// </summary>
    /// <param name="rarityList"></param>
    private void UpdateRarityRemainingColumnList(List<Rarity> rarityList, bool isOpendCurrentBox)
    {
        var countList = rarityList.Select((rarity, index) => new { rarity = rarity, index = index });

        foreach (var r in countList)
        {
            // レアリティごとの残りカード数を更新
            BoxLotRemainingCardColumn columnObject = this.rarityRemainingColumnList[r.index].GetComponent<BoxLotRemainingCardColumn>();
            if (isOpendCurrentBox)
            {
                columnObject.SetParam(r.rarity, this.GetCurrentBox().GetRemainingCardCountByRarity(r.rarity));
            }
            else
            {
                columnObject.SetParam(r.rarity, this.boxLotMaster.GetBoxCardCountOfRarity(r.rarity));
            }
            columnObject.transform.localPosition = this.GetPositionForRarityRemainingColumn(r.index);
        }
    }

    /// <summary>
    /// レアリティの枠を配置する場所を決める
    /// </summary>
    private Vector3 GetPositionForRarityRemainingColumn(int index)
    {
        // Modulo and integer division happen before the float conversion. For example, index 3
        // gives x = 1 and y = 1, so the position is (-2 + 45, 22 - 22) = (43, 0).
        float x = index % fixedColumnNum;
        float y = index / fixedColumnNum;
        Vector3 pos = new Vector3(basePosX + (x * intervalX), basePosY + (y * intervalY), -1.0f);
        return pos;
    }

    /// <summary>
    /// 画面開くアニメーション
    /// </summary>
    public void Open()
    {
        Utility.SetActiveRecursively(gameObject, true);

        // SetParams runs on every open, so counts and the balloon reflect the current GameModel
        // state each time the card is shown.
        this.SetParams();
    }

    /// <summary>
    /// 画面閉じるアニメーション
    /// </summary>
    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }

    /// <summary>
    /// イベントハンドラ: ラインナップボタン
    /// </summary>
    private void OnLineupButton(ref POINTER_INFO ptr)
    {
        // Only taps act, and only after Initialize supplied an opener. The master's lot type tells
        // the opener which lineup to show.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && this.pageOpener != null)
        {
            this.pageOpener.OpenLineup(this.boxLotMaster.LotType);
        }
    }

    /// <summary>
    /// 現在のボックス情報か
    /// </summary>
    private bool IsCurrentBox()
    {
        BoxLot nowBoxLot = this.GetCurrentBox();

        // False when no box has been selected yet, or when the selected box is a different type
        // than this card.
        if (nowBoxLot != null && nowBoxLot.LotType == this.boxLotMaster.LotType)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 現在のBoxの状態を受け取る
    /// </summary>
    /// <returns></returns>
    private BoxLot GetCurrentBox()
    {
        // Dereferences BoxLotInfo without a check, while the BoxLot it returns may be null;
        // IsCurrentBox handles that null.
        return GameModel.Current.Lot.LotInfo.BoxLotInfo.BoxLot;
    }

    /// <summary>
    /// Destroy時に呼んで欲しい処理
    /// </summary>
    private void OnDestroy()
    {
        this.ClearRarityRemainingColumnList();
    }

    /// <summary>
    /// レアリティ残り数のオブジェクトのリスト削除
    /// </summary>
    private void ClearRarityRemainingColumnList()
    {
        // Destroys each column's GameObject, then empties the list, so a later SetParams would
        // generate fresh columns.
        if (rarityRemainingColumnList.Count > 0)
        {
            foreach (BoxLotRemainingCardColumn view in rarityRemainingColumnList)
            {
                Destroy(view.gameObject);
            }
            rarityRemainingColumnList.Clear();
        }
    }
    #endregion
}
