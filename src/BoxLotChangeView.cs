/*
 * Runs a confirmation dialog for swapping the selected box of the box lottery. SetParams must be
 * called with the box info and a callback before Open. It clears and rebuilds the per-rarity
 * remaining-count rows, fills the change-count line and the messages, and binds the buttons. Rows
 * use two columns for up to four rarities and three columns above that. Accepting runs the
 * callback and closes the dialog, while declining or the close button only closes it.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Lot;
using Solleren.TSS.RPC;
using Json;
using EZGUI;
using System.Linq;

public class BoxLotChangeView : MonoBehaviour
{
    #region Variable
    /// <summary>
    /// メッセージ
    /// </summary>
    [SerializeField]
    private SpriteText confirmText;

    /// <summary>
    /// Receives the empty or not-empty notice built by MakeWarningText.
    /// </summary>
    [SerializeField]
    private SpriteText warningText;

    /// <summary>
    /// BOXの交換可能回数
    /// </summary>
    [SerializeField]
    private TextPairView changeBoxLimitCountColumn;

    /// <summary>
    /// 背景部分
    /// </summary>
    [SerializeField]
    private CommonPanelBackground background;

    /// <summary>
    /// 下段にある残りボックス交換回数についての説明
    /// </summary>
    [SerializeField]
    private SpriteText bottomColumnDescriptionText;

    /// <summary>
    /// レアリティごとのカードの残り数の親オブジェクト
    /// </summary>
    [SerializeField]
    private GameObject rarityCardLimitBasePosObj;

    /// <summary>
    /// Holds the rows from the last SetParams call. They are destroyed and rebuilt on every call,
    /// so repeated opens do not stack rows.
    /// </summary>
    private List<TextPairView> rarityCardLimitColumnList = new List<TextPairView>();

    /// <summary>
    /// レアリティごとのカードの残り数のプレハブ
    /// </summary>
    [SerializeField]
    private GameObject rarityCardLimitColumnPrefab;

    /// <summary>
    /// ボックスを変えるボタン
    /// </summary>
    [SerializeField]
    private CommonUIButton changeBoxButton;

    /// <summary>
    /// 却下ボタン
    /// </summary>
    [SerializeField]
    private CommonUIButton declineButton;

    // ボックス変更ボタン押下時のアクション
    private System.Action OnChangeBoxAction;
    #endregion

    #region constant
    /// <summary>
    /// 一列に表示する最大数
    /// </summary>
    private readonly int twoColumnMaxNum = 4;

    /// <summary>
    /// レアリティの残り数表示列のX間隔
    /// </summary>
    private readonly float intervalX = 113;

    /// <summary>
    /// レアリティの残り数表示列のX間隔 Max三つの時
    /// </summary>
    private readonly float intervalXForThreeColumn = 90;

    /// <summary>
    /// レアリティの残り数表示列のY間隔
    /// </summary>
    private readonly float intervalY = -30;

    /// <summary>
    /// レアリティの残り数表示列の始点X
    /// </summary>
    private readonly float basePosX = -52;

    /// <summary>
    /// レアリティの残り数表示列の始点X
    /// </summary>
    private readonly float basePosXForThreeColumn = -80;

    /// <summary>
    /// レアリティの残り数表示列の始点Y
    /// </summary>
    private readonly float basePosY = -5;

    /// <summary>
    /// 固定の二
    /// </summary>
    private readonly int twoColumn = 2;

    /// <summary>
    /// 固定の三
    /// </summary>
    private readonly int threeColumn = 3;
    #endregion

    #region Method
    /// <summary>
    /// 初期化
    /// </summary>
    private void Start()
    {
        // Start runs once, when the dialog first becomes active. The close button is bound only
        // here, while the accept and decline buttons are rebound on every SetParams.
        this.background.Title = TermDefinition.Instance.BoxLotChangeDialog;
        this.background.CloseButton.SetInputDelegate(this.OnCloseButton);
    }

    /// <summary>
    /// パラメータ設定
    /// </summary>
    public void SetParams(BoxLotInfo boxInfo, System.Action onChangeBoxBtn)
    {
        // リストのクリア
        this.ClearRarityCardColumnList();

        // boxInfo and its BoxLot must be non-null, since both messages and the remaining counts
        // read the box directly.
        BoxLot boxLot = boxInfo.BoxLot;

        // Invoked on accept without a null check, so SetParams must receive a callback.
        this.OnChangeBoxAction = onChangeBoxBtn;

        // メッセージ
        this.confirmText.Text = this.MakeConfirmText(boxLot);
        this.warningText.Text = this.MakeWarningText(boxLot);

        // テキストセット
        string description = TermDefinition.Instance.BoxLotChangeBoxDialogUseLimitCountDescriptionText;
        // The remaining number of box changes is shown as plain digits, with no formatting.
        string count = boxInfo.BoxChangeCount.ToString();
        this.changeBoxLimitCountColumn.SetParams(description, count);

        this.bottomColumnDescriptionText.Text = TermDefinition.Instance.BoxLotChangeBoxDialogLimitCardCountDescriptionText;

        // Uses the same rarity query as the detail card view, so the dialog lists the same
        // rarities.
        List<Rarity> rarityList = GameModel.Current.Master.GetRarityListOfMoreThanSpecified(Rarity.Rare);
        this.GenerateRarityCardList(rarityList, boxLot);

        this.changeBoxButton.Text = TermDefinition.Instance.Accept;
        this.changeBoxButton.SetInputDelegate(this.OnChangeBoxButton);

        this.declineButton.Text = TermDefinition.Instance.Decline;
        this.declineButton.SetInputDelegate(this.OnCloseButton);
    }

    /// <summary>
    /// レアリティごとの残りカード列の情報削除
    /// </summary>
    private void ClearRarityCardColumnList()
    {
        foreach (TextPairView pair in rarityCardLimitColumnList)
        {
            Destroy(pair.gameObject);
        }
        rarityCardLimitColumnList.Clear();
    }

    /// <summary>
    /// レアリティごとの残りカード列を生成する（3列式か2列式かを判定）
    /// </summary>
    /// <param name="rarityList"></param>
    /// <param name="boxLot"></param>
    private void GenerateRarityCardList(List<Rarity> rarityList, BoxLot boxLot)
    {
        // Four rarities keep two columns in two rows. Five switch to three columns, giving a row
        // of three and a row of two.
        bool isThreeColumn = rarityList.Count > twoColumnMaxNum;

        // 渡したレア度の数
        var countList = rarityList.Select((rarity, index) => new { rarity = rarity, index = index });

        foreach (var r in countList)
        {
            string rareString = Constants.GetRarityText(TermDefinition.Instance, r.rarity);
            string remainCount = boxLot.GetRemainingCardCountByRarity(r.rarity).ToString();

            TextPairView pairView = Utility.InstantiateGetComponent<TextPairView>(this.rarityCardLimitBasePosObj, this.rarityCardLimitColumnPrefab);
            pairView.SetParams(rareString, remainCount);

            // 列の枚数によって横の位置を変えてください
            pairView.transform.localPosition = this.GetRarityColumnPosition(r.index, isThreeColumn);

            rarityCardLimitColumnList.Add(pairView);
        }
    }

    /// <summary>
    /// レアリティの列の位置を返す
    /// </summary>
    /// <param name="isThreeColumn">三列かどうか</param>
    /// <returns></returns>
    private Vector3 GetRarityColumnPosition(int index, bool isThreeColumn)
    {
        int col = !isThreeColumn ? this.twoColumn : this.threeColumn;

        // 始点を取得
        float basePosX = !isThreeColumn ? this.basePosX : this.basePosXForThreeColumn;

        // 列の間隔
        float interVal = !isThreeColumn ? this.intervalX : this.intervalXForThreeColumn;

        // Index 4 in three-column mode gives x = 1 and y = 1, placing the row at (-80 + 90, -5 -
        // 30) = (10, -35). In two-column mode it gives x = 0 and y = 2, placing it at (-52, -65).
        int x = index % col;
        int y = index / col;

        // 位置を返す
        Vector3 pos = new Vector3(basePosX + (interVal * x), basePosY + (intervalY * y), -1.0f);
        return pos;
    }

    /// <summary>
    /// 画面開く
    /// </summary>
    public void Open()
    {
        Utility.SetActiveRecursively(this.gameObject, true);
    }

    /// <summary>
    /// 画面閉じる
    /// </summary>
    public void Close()
    {
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    /// <summary>
    /// イベントハンドラ: 閉じるボタン押下
    /// </summary>
    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        // Shared by the background's close button and the decline button.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.Close();
        }
    }

    /// <summary>
    /// イベントハンドラ: ボックス変更ボタン押下
    /// </summary>
    private void OnChangeBoxButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The callback runs before Close, so it executes while the dialog is still active.
            this.OnChangeBoxAction();

            this.Close();
        }
    }

    /// <summary>
    /// 確認テキストを色付きで作成する
    /// </summary>
    /// <param name="boxLot"></param>
    /// <returns></returns>
    private string MakeConfirmText(BoxLot boxLot)
    {
        // The sprite text reads the leading color tag. Any warning goes on a new line with its own
        // tag.
        string text = "[#24162A]" + TermDefinition.Instance.BoxLotConfirmChange;

        // Only a non-empty Gold or Platinum box adds the warning that names the box. Silver and
        // empty boxes get the plain confirmation.
        if (!boxLot.IsEmpty())
        {
            // GoldとPlatinumの場合は警告
            if (boxLot.LotType == (int)BoxLotType.Gold || boxLot.LotType == (int)BoxLotType.Platinum)
            {
                string boxName = boxLot.Master.Name;
                // WarningSelectionBoxRarity is a format string whose {0} receives the box's master
                // name.
                text += "\n[#FF3C3C]" + string.Format(TermDefinition.Instance.WarningSelectionBoxRarity, boxName);
            }
        }

        return text;
    }

    /// <summary>
    /// 警告テキストを色付きで作成する
    /// </summary>
    /// <param name="boxLot"></param>
    /// <returns></returns>
    private string MakeWarningText(BoxLot boxLot)
    {
        string text = "[#FF3C3C]";

        // 空かtermに基づいて出し分け
        if (boxLot.IsEmpty())
        {
            text += TermDefinition.Instance.BoxLotBoxEmptyNotification;
        }
        else
        {
            text += TermDefinition.Instance.BoxLotBoxNotEmptyMessage;
        }

        return text;
    }
    #endregion
}
