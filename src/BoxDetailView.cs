/*
 * Builds the box lottery detail page with one BoxCardInfoView per box lot type that has a lineup
 * master, placed side by side. Initialize binds the selection and back buttons, creates the cards
 * and then sets Initialized. Open refreshes every card and then the page header. SetParams
 * switches the header between a first-time state with the selection button and a state that names
 * the selected box and offers a back button. Button taps go to the shared page opener, and the
 * created cards are destroyed along with this object.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Lot;
using EZGUI;
using Json;
using Solleren.TSS.RPC;

public class BoxDetailView : MonoBehaviour
{
    #region Property
    /// <summary>
    /// False from Awake until Initialize finishes, so callers can tell whether the cards have been
    /// built.
    /// </summary>
    public bool Initialized
    {
        get;
        private set;
    }
    #endregion

    #region Variable
    [SerializeField]
    private CommonUIButton boxSelectionButton;

    [SerializeField]
    private CommonUIButton backButton;

    /// <summary>
    /// ボックスカード情報生成するプレハブ
    /// </summary>
    [SerializeField]
    private Prefab boxCardInfoView;

    /// <summary>
    /// ボックスカード情報生成するオブジェクトのpivot
    /// </summary>
    [SerializeField]
    private GameObject boxCardInfoViewPivotPositionObject;

    /// <summary>
    /// プレハブをまとめて管理したリスト
    /// </summary>
    private List<BoxCardInfoView> boxCardInfoViewList = new List<BoxCardInfoView>();

    /// <summary>
    /// 説明
    /// </summary>
    [SerializeField]
    private SpriteText message;

    /// <summary>
    /// 現在のボックスルンルンに対する子オブジェクト
    /// </summary>
    [SerializeField]
    private GameObject currentBoxLot;

    /// <summary>
    /// 文字"現在のルンルン"
    /// </summary>
    [SerializeField]
    private SpriteText currentBoxLotLabel;

    /// <summary>
    /// ボックスルンルンの名前
    /// </summary>
    [SerializeField]
    private SpriteText currentBoxLotName;

    /// <summary>
    /// ボックス画面のページオープナー
    /// </summary>
    private BoxLotView.PageOpener pageOpener;
    #endregion

    #region Method
    /// <summary>
    /// Awake
    /// </summary>
    private void Awake()
    {
        this.Initialized = false;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize(BoxLotView.PageOpener opener)
    {
        this.pageOpener = opener;

        this.boxSelectionButton.SetInputDelegate(this.OnSelectBoxStart);
        this.backButton.SetInputDelegate(this.OnBackButton);

        // マスターデータから情報生成
        this.GenerateBoxLotInfoList();

        this.currentBoxLotLabel.Text = TermDefinition.Instance.BoxLotDetailCurrentBoxLot;
        this.boxSelectionButton.Text = TermDefinition.Instance.BoxLotDetailBoxSelectionButton;
        this.backButton.Text = TermDefinition.Instance.GoToBoxLot;

        this.Initialized = true;
    }

    /// <summary>
    /// 大、小、中などのBoxLot情報生成
    /// </summary>
    private void GenerateBoxLotInfoList()
    {
        int index = 0;
        // Enum.GetValues returns values sorted by their numeric value, so reversing them places
        // the highest-valued lot type first, at index 0.
        System.Array boxLotTypes = System.Enum.GetValues(typeof(BoxLotType));
        System.Array.Reverse(boxLotTypes);

        foreach (int lotType in boxLotTypes)
        {
            LineupMaster master = GameModel.Current.Master.GetLineupMaster(lotType);
            // Types without a lineup master are skipped and do not advance index, so the remaining
            // cards stay packed from the left.
            if (master != null)
            {
                BoxCardInfoView infoView = Utility.InstantiateGetComponent<BoxCardInfoView>(this.boxCardInfoViewPivotPositionObject, this.boxCardInfoView.gameObject);
                infoView.Initialize(this.pageOpener, master);

                infoView.transform.localPosition = this.GetBoxCardInfoViewPos(index);

                this.boxCardInfoViewList.Add(infoView);
                index++;
            }
        }
    }

    /// <summary>
    /// BoxCardInfoを配置する場所を設定する
    /// </summary>
    /// <param name="index">何番目か入れてもらう用</param>
    /// <returns></returns>
    private Vector3 GetBoxCardInfoViewPos(int index)
    {
        float basePosX = -160;
        float intervalX = 160;
        // Indices 0, 1 and 2 land at x = -160, 0 and 160.
        Vector3 pos = new Vector3(basePosX + (intervalX * index), 0.0f, -1.0f);
        return pos;
    }

    /// <summary>
    /// 画面開く
    /// </summary>
    public void Open()
    {
        // 表示
        Utility.SetActiveRecursively(this.gameObject, true);

        // Cards refresh before the header, and both read the same selected box from GameModel.
        this.UpdateParamsBoxCardInfoViewList();

        this.SetParams();
    }

    /// <summary>
    /// BoxCardInfoView含めて基本的な情報を再設定
    /// </summary>
    private void UpdateParamsBoxCardInfoViewList()
    {
        foreach (BoxCardInfoView view in boxCardInfoViewList)
        {
            view.SetParams();
        }
    }

    /// <summary>
    /// パラメータをセットする
    /// </summary>
    public void SetParams()
    {
        // 今選ばれているのはどのボックスルンルンになっているかを判定
        BoxLot nowBox = GameModel.Current.Lot.LotInfo.BoxLotInfo.BoxLot;

        // 既にボックスが登録されていなかった場合は、選択ボタンを表示
        this.boxSelectionButton.gameObject.SetActive(nowBox == null);
        this.currentBoxLot.SetActive(nowBox != null);

        // With no box selected, the back button is hidden and the first-time message is shown,
        // leaving the selection button as the only way forward.
        if (nowBox == null)
        {
            this.backButton.gameObject.SetActive(false);
            this.message.Text = TermDefinition.Instance.BoxLotDetailFirstMessage;
        }
        else
        {
            this.backButton.gameObject.SetActive(true);
            this.message.Text = TermDefinition.Instance.BoxLotDetailNormalMessage;

            // 現在のBoxを選んでいること
            LineupMaster master = GameModel.Current.Master.GetLineupMaster(nowBox.LotType);
            this.currentBoxLotName.Text = master.Name;
        }
    }

    /// <summary>
    /// 画面閉じる
    /// </summary>
    public void Close()
    {
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    /// <summary>
    /// イベントハンドラ: ボックス選択開始ボタン押下
    /// </summary>
    private void OnSelectBoxStart(ref POINTER_INFO ptr)
    {
        // Only taps start the box change, and nothing happens before Initialize has set the
        // opener.
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        if (this.pageOpener == null)
        {
            return;
        }

        this.pageOpener.OpenChangingBox();
    }

    /// <summary>
    /// イベントハンドラ: 戻るボタン押下
    /// </summary>
    private void OnBackButton(ref POINTER_INFO ptr)
    {
        // Uses the same guards as the selection handler. A tap returns to the top page.
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        if (this.pageOpener == null)
        {
            return;
        }

        this.pageOpener.OpenTop();
    }

    /// <summary>
    /// Destroy時に呼んで欲しい処理
    /// </summary>
    private void OnDestroy()
    {
        this.ClearBoxCardInfoViewList();
    }

    /// <summary>
    /// DestroyしてBoxCardInfoのリスト削除
    /// </summary>
    private void ClearBoxCardInfoViewList()
    {
        // Destroys every card created in GenerateBoxLotInfoList, then empties the list.
        if (boxCardInfoViewList.Count > 0)
        {
            foreach (BoxCardInfoView infoView in boxCardInfoViewList)
            {
                Destroy(infoView.gameObject);
            }

            boxCardInfoViewList.Clear();
        }
    }
    #endregion
}
