/*
 * Drives the box-lot screens. It owns the top, detail, effect, lineup and description views and
 * hands them one PageOpener that switches between them. Initialize must run before Open: it
 * creates the opener and, on its first call only, initializes the child views and instantiates the
 * lineup and description panel from prefabs. Open picks the detail or the top page depending on
 * whether the current lot info holds a box lot, and lot info updates refresh the top view.
 */
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

//ボックスくじの開始画面のビュー。
public class BoxLotView : GameEventDrivenBehavior {
    //ボックスくじの種類選択画面のビュー。
    [SerializeField]
    BoxLotTopView boxLotTopView;
    //ボックスくじの詳細画面のビュー。
    [SerializeField]
    BoxDetailView boxDetailView;
    //ボックスくじの演出のビュー。
    [SerializeField]
    BoxLotEffectView boxLotEffectView;
    //ボックスくじのラインナップのプレハブ。
    [SerializeField]
    GameObject boxLotLineupPrefab;
    //ボックスくじの説明文パネルのプレハブ。
    [SerializeField]
    GameObject boxLotDescriptionPanelPrefab;
    //ボックスくじ開始演出のビュー。
    BoxLotEffectStartView boxLotEffectStartView;
    //ボックスくじのラインナップのビュー。
    BoxLotLineupView boxLotLineupView;
    //ボックスくじの説明文パネルのビュー。
    BoxLotDescriptionPanel boxLotDescriptionPanel;
    [SerializeField]
    private LotView lotView;
    private LotController lotController;
    //画面遷移のストラテジー。
    PageOpener opener;
    //ラインナップのオブジェクトを配置する場所。
    Vector3 boxLotLineupViewPosition = new Vector3(0, 0, -35);
    //ボックスくじの説明文オブジェクトを配置する場所。
    Vector3 boxLotDescriptionPanelPosition = new Vector3(0, 18, -60);

    //初期化されているかどうか。
    public bool IsInitialized { get; private set; }
    //アクティブかどうか。
    public bool Active { get; private set; }

    // スクリプトのインスタンスがロードされた時に呼ばれます。
    private void Awake() {
        IsInitialized = false;
    }

    // Use this for initialization
    void Start() {
        SetGame(GameModel.Current);
    }

    protected override void SubscribeModel(GameModel.ChildModels model) {
        // The model argument is ignored; the handler is attached to the current GameModel's lot,
        // and UnsubscribeModel detaches it from the same place.
        GameModel.Current.Lot.LotInfoUpdated += OnModelUpdated;
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model) {
        GameModel.Current.Lot.LotInfoUpdated -= OnModelUpdated;
    }

    //初期化処理。
    public void Initialize(LotController lotController) {
        
        this.lotController = lotController;

        // The opener and the close handler are set up on every call, while the guarded block below
        // runs only once, so child views keep the opener passed on that first call.
        opener = new PageOpener(this, lotView);

        //バックボタンの処理を上書き
        lotController.LotView.OnCloselotPackages += Close;
        // Registers removal of the handler, so Close is not left attached to the lot view's event.
        this.AddDisposable(lotController.LotView, x => x.OnCloselotPackages -= Close);

        if (!this.IsInitialized) {
            //ボックスくじの選択画面の初期化処理。
            boxLotTopView.Initialize(opener, lotController);
            //ボックスくじの詳細画面の初期化処理。
            boxDetailView.Initialize(opener);
            //ボックスくじ開始演出の初期化処理。
            boxLotEffectStartView = new BoxLotEffectStartView();
            //ボックスくじ開始演出に、必要なものを渡して初期化。
            boxLotEffectStartView.Initialize(opener, boxLotEffectView, lotView);

            //ラインナップが出ていない時は初期化処理。
            if (boxLotLineupView == null) {
                // The lineup is parented to the lot view rather than to this object, so it stays
                // visible when OpenLineup deactivates this object.
                boxLotLineupView = Utility.InstantiateGetComponent<BoxLotLineupView>(lotView.gameObject, boxLotLineupPrefab);
                //ラインナップを表示する位置を調整。
                boxLotLineupView.gameObject.transform.localPosition = boxLotLineupViewPosition;
                //ラインナップの初期化。
                boxLotLineupView.Initialize(opener);
                boxLotLineupView.Close();
            }

            //ボックスくじの説明文パネルが出ていない時は初期化処理。
            if (boxLotDescriptionPanel == null) {
                boxLotDescriptionPanel = Utility.InstantiateGetComponent<BoxLotDescriptionPanel>(gameObject, boxLotDescriptionPanelPrefab);
                //ボックスくじの説明文パネルを配置。
                boxLotDescriptionPanel.gameObject.transform.localPosition = boxLotDescriptionPanelPosition;
                boxLotDescriptionPanel.Close();
            }

            this.IsInitialized = true;
        }
    }

    //開始画面を開く。
    public void Open() {
        if (GameModel.Current.Lot.LotInfo.BoxLotInfo.BoxLot == null) {
            //ボックスくじの当たり結果が存在しない場合は詳細画面を表示。
            opener.OpenDetail();
            //初回かくじである場合には、説明文を表示する
            if (lotController.IsFirstBoxLot) {
                // The flag is cleared before the panel opens, so the description appears
                // automatically only the first time.
                lotController.IsFirstBoxLot = false;
                OpenDescriptionPanel();
            }
        } else {
            //ボックスくじの当たり結果が存在する場合はボックスの種類選択画面を表示。
            opener.OpenTop();
        }
    }

    //ボックスくじ説明文を開く。
    public void OpenDescriptionPanel() {
        boxLotDescriptionPanel.Open("boxlotguide");
    }

    //閉じる。
    public void Close() {
        Active = false;
        // Deactivates this object and all its children, including the child views, which stay
        // inactive until a page is opened.
        Utility.SetActiveRecursively(gameObject, Active);
    }

    //ゲームモデルの更新時に呼ばれるイベントメソッド。
    void OnModelUpdated(LotInfo lotInfo) {
        //現在のくじの情報を表示しているボックスくじ種類選択画面の値を設定しなおし更新。
        boxLotTopView.SetParams();
    }

    //画面遷移のストラテジー。
    public class PageOpener {
        BoxLotView view;
        LotView lotView;

        public PageOpener(BoxLotView view, LotView lotView) {
            this.view = view;
            this.lotView = lotView;
        }

        //ボックスくじの種類選択画面を開く。
        public void OpenTop() {

            //残り回数ゲージの表示状態を確認
            lotView.CheckBoxLotChanceGaugeDisplayState();

            Close();
            view.boxLotTopView.Open();
        }

        //ボックス詳細画面を開く。
        public void OpenDetail() {
            //残り回数ゲージを画面から消す
            lotView.CloseChanceGuage();

            Close();
            view.boxDetailView.Open();
        }

        //開始演出の画面を開く。
        public void OpenChangingBox() {
            view.boxLotEffectStartView.Open();
        }

        //ラインナップの画面を開く（移動先指定なし）。
		public void OpenLineup() {
			// This reads the current box lot's type, so BoxLot must be non-null here.
			OpenLineup(GameModel.Current.Lot.LotInfo.BoxLotInfo.BoxLot.LotType);
		}

        //ラインナップの画面を開く（移動先指定有り）。
        public void OpenLineup(int lotType) {
            // This object is hidden while the lineup is shown, and the callback given to the
            // lineup makes it active again.
            Utility.SetActiveSelf(view.gameObject, false);
            LineupMaster lineupMaster = GameModel.Current.Master.GetLineupMaster(lotType);
            view.boxLotLineupView.Open();
            view.boxLotLineupView.SetParams(lineupMaster, () => {
                Utility.SetActiveSelf(view.gameObject, true);
            });
        }

        //ボックスくじの説明文パネルを開く。
        public void OpenDescriptionPanel() {
            view.OpenDescriptionPanel();
        }

        //閉じる。
        private void Close() {
            // view.Close turns everything off recursively, and then only this object itself is
            // turned back on, so the child view opened next is the only one visible.
            view.Close();
            view.Active = true;
            Utility.SetActiveSelf(view.gameObject, view.Active);
        }
    }
}
