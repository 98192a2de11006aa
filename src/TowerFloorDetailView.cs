/*
 * Shows one tower floor's details: its name, up to three NPC card thumbnails, a short reward
 * summary, a cleared mark, the key cost and a challenge button. Initialize wires the buttons to
 * the ITowerViewEvent owner and keeps the challenge button's enabled state in step with tower
 * stamina. RefreshView fills the view for a floor and remembers that floor for the button
 * handlers. Thumbnails load asynchronously and are applied by SetImage. Tapping a card opens a
 * detail popup that is created once and reused.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Card;
using Solleren.TSS.RPC;
using UniRx;
using UnityEngine;


public class TowerFloorDetailView : NGUIBase
{
    [SerializeField] private UILabel nameLabel;
    [SerializeField] private UILabel enemyTitleLabel;
    [SerializeField] private UILabel rewardTitleLabel;
    [SerializeField] private UITexture[] npcCardCharacterTexture; //listのインデックスをボタンに割り当てる
    /// <summary>
    /// The per-slot arrays are indexed together and need at least three entries each, since
    /// LoadNpcCardIllust walks slots 0 to 2.
    /// </summary>
    [SerializeField] private NGUIButton[] buttons;
    [SerializeField] private GameObject[] grayBackGround;
    [SerializeField] private GameObject[] imageLoadingIcon;
    [SerializeField] private NGUIButton challengeButton;
    [SerializeField] private UISprite clearSprite;
    [SerializeField] private NGUIButton rewardDetailButton;
    [SerializeField] private UILabel rewardLabel;
    [SerializeField] private UILabel needKeyText;
    [SerializeField] private GameObject cardDetailView;
    [SerializeField] private GameObject troopTitleBg;
    [SerializeField] private GameObject skillBlackListTitleBg;
    
    
    private TowerFloorMaster data;
    private ITowerViewEvent viewEvent;
    
    private CardDetailPopupView detailPopUpView;

    public void Initialize(ITowerViewEvent viewEvent)
    {
        this.viewEvent = viewEvent;
        challengeButton.SetOnClickDelegate(OnChallengeFloor);
        rewardDetailButton.SetOnClickDelegate(OnRewardDetail);
        enemyTitleLabel.text = TermDefinition.Instance.TowerEnemyListTitle;
        rewardTitleLabel.text = TermDefinition.Instance.TowerRewardListTitle;
        rewardDetailButton.Text = TermDefinition.Instance.Detail;
        challengeButton.Text = TermDefinition.Instance.TowerChallenge;
        
        // ObserveEveryValueChanged rechecks Stamina each frame, and AddTo ties the subscription to
        // this component; changes that arrive before RefreshView has set data are ignored.
        GameModel.Current.Tower.ObserveEveryValueChanged(x => x.Stamina).Subscribe(x =>
        {
            if(data == null) return;
            
            var isEnableChallenge = GameModel.Current.Tower.CanChallengeFloor(data);
            challengeButton.Button.isEnabled = isEnableChallenge;

        }).AddTo(this);
    }

    public void RefreshView(TowerFloorMaster data, bool isClear, bool canChallenge)
    {
        this.data = data;

        this.nameLabel.text = data.FloorName;

        // 初期化
        challengeButton.Button.isEnabled = canChallenge;

        // The troop and skill blacklist titles show only when the floor has a troop or a non-empty
        // blacklist.
        troopTitleBg.gameObject.SetActive(data.UserTroop != null);
        skillBlackListTitleBg.gameObject.SetActive(data.TowerSkillBlackList != null && data.TowerSkillBlackList.Count > 0);
        LoadNpcCardIllust(data.NpcCards); // ボスカードリスト
        
        clearSprite.gameObject.SetActive(isClear);

        // 表示するかどうかフラグ用項目設定処理終わり
        // 報酬ラベル用（テキスト内容）
        var s = string.Empty;
        // Example: rewards A, B, C give "A\nB" plus the 他 suffix, one reward gives "A\n", and two
        // give "A\nB"; only the first two names are used.
        var rewardCnt = data.TowerReward.Count;
        // 「最初の二つの報酬」・・・とある
        for (var i = 0; i < rewardCnt; i++)
        {
            var reward = data.TowerReward[i];
            if (i > 1)
            {
                break;
            }
            s += reward.Name;
            s += (i >= 1 ? string.Empty : "\n");  // 改行コードを付与するか、それ以外は空白
        }

        s += (rewardCnt <= 2 ? string.Empty : "他");

        // A cleared floor shows a key cost of 0 and the obtained-reward term in place of the
        // summary.
        var stamina = (isClear == false ? data.NeedStamina : 0);
        rewardLabel.text = (isClear == false ? s : TermDefinition.Instance.TowerRewardObtained);
        needKeyText.text = stamina.ToString();
    }

    /// <summary>
    /// 拡張性を考慮して、list指定
    /// </summary>
    private void LoadNpcCardIllust(List<CardCharacter> cards)
    {
        // とりあえず三枚固定
        for (int i = 0; i < 3; i++)
        {
            // カードを配置していないインデックスかどうかすら分かってない状態なので、nullチェック
            if (i >= cards.Count || cards[i] == null)　       // リストの配列数がそもそも3でなく1、または2の状態を考慮
            {
                grayBackGround[i].SetActive(true); // 開放条件未達成マスは背景を非表示
                npcCardCharacterTexture[i].material = null;
                npcCardCharacterTexture[i].mainTexture = null;
                imageLoadingIcon[i].gameObject.SetActive(false);
                // 編成挑戦不可にしなくてはならないので、clearを入れる                
                buttons[i].SetOnClickDelegate(null);
                continue;
            }
            // index and card are copied on each pass so the async callback and the click handler
            // use this slot rather than the shared loop variable.
            var index = i;
            var towerNPCCardModel = GameModel.Current.TowerNpcCard;
            // The whole list is handed to the NPC card model for each filled slot, so the popup
            // model holds every NPC card of the floor.
            towerNPCCardModel.SetNpcCards(cards);

            var card = cards[i];
            buttons[i].SetOnClickDelegate(b => OnCardTap(card, towerNPCCardModel));

            var cardMaster = GameModel.Current.Master.GetCardMaster(cards[i].CardNumber);

            // A missing card master returns from the whole method, so later slots keep whatever
            // they showed before.
            if (cardMaster == null) return;

            // カードキャラクター画像取得
            var id = new CardThumbnailIndex(cardMaster.CharacterId);            

            GameModel.Current.AssetLoader.GetCardThumbnail(id.Number, delegate(Texture tex)
            {
                // The callback may come after the view is destroyed, when Unity's overloaded ==
                // makes this null; a null texture leaves the slot unchanged.
                if (this == null) return;
                if (tex == null) return;

                SetImage(index, id, tex);
            });
        }
    }

    /// <summary>テクスチャをImageにセットする</summary>
    /// <param name="index">表示位置</param>
    /// <param name="id"> カードを特定する為の情報 include once texture nameNumber</param>
    /// <param name="tex"> texture</param>
    private void SetImage(int index, CardThumbnailIndex id, Texture tex)
    {
        imageLoadingIcon[index].gameObject.SetActive(false);
        // Each image gets a new material; the thumbnail is drawn at 107 by 128 with its uvRect cut
        // from the index's U, V, Width and Height.
        npcCardCharacterTexture[index].material = new Material(Shader.Find("Unlit/Transparent Colored"));
        npcCardCharacterTexture[index].mainTexture = tex;
        npcCardCharacterTexture[index].width = 107;
        npcCardCharacterTexture[index].height = 128;
        npcCardCharacterTexture[index].uvRect = new Rect(id.U, id.V, id.Width, id.Height);
        grayBackGround[index].SetActive(false);
    }

    private void OnChallengeFloor(NGUIButton button)
    {
        // Needs RefreshView to have set data; the floor id goes to the owner, which opens the unit
        // formation view.
        viewEvent.OnShowTowerUnitView(data.FloorId);
    }

    private void OnRewardDetail(NGUIButton button)
    {
        this.viewEvent.OnRewardDetail(data);
    }

    private void OnCardTap(CardCharacter card, TowerNpcCardModel model)
    {
        // The popup is instantiated on the first tap and reused; onBackButtonFunc closes it
        // without destroying it.
        if (detailPopUpView == null)
        {
            detailPopUpView = EZGUIOverlayCamera.InstantiateGetComponent<CardDetailPopupView>(cardDetailView.gameObject);
        }

        var master = GameModel.Current.Master.GetCardMaster(card);

        CardMasterPair item = new CardMasterPair(card, master);
        detailPopUpView.PopupFromSortie(
            item,
            model,
        null,
            this.onBackButtonFunc,
            new CardDetailViewStatus(CardDetailType.TowerNPC));
    }
    
    // 閉じるボタンの復帰先を定義
    private void onBackButtonFunc()
    {
        if (detailPopUpView != null)
        {
            detailPopUpView.ClosePopup();
        }
    }
}
