/*
 * Shows the support-card panel inside a card detail popup. SetEventInterface must run before
 * SetData, because SetData goes on to InitializeUI, which asks that interface whether support
 * editing is allowed and wires buttons whose handlers call back into it. InitializeUI then sets
 * the edit button, card-type label, thumbnail and support-ability column from the assist status.
 * The thumbnail and the ability detail view are created on first need and reused on later SetData
 * calls.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using EZGUI;
using UnityEngine;

public class AssistCardInfoView : MonoBehaviour
{
    [SerializeField]
    private Prefab cardThumbnailViewPrefab;         //カードサムネイル(V2)
    [SerializeField]
    private UIButton commonButton;                  //サポートカードの選択/変更/カード情報からの表示
    [SerializeField]
    private UIButton reopenCardDetailButton;        //カード情報を見るボタン
    [SerializeField]
    private SpriteText cardType;                    //表示しているカードがメインかサポートか
    [SerializeField]
    private AssistAbilityColumn assistAbilityColumn;//カードサムネイル上の情報
    [SerializeField]
    private GameObject cardThumbnailBG;             //カードサムネイル背景(V2)
    [SerializeField]
    private GameObject cardAbilityDetailPrefab;     //アビリティ詳細ビューのプレハブ

    /// <summary>
    /// Kept for the ability detail view that opens from the support-ability column.
    /// </summary>
    private CardMasterPair pair;                    //マスターデータ
    /// <summary>
    /// Kept so the thumbnail view model can be built from it together with the shown character.
    /// </summary>
    private CardModelBase cardModel;                //モデルデータ
    private CardThumbnailView cardThumbnailView;    //カードサムネイル(V2)
    private CardAbilityDetailView cardAbilityDetailView;//アビリティ詳細ビュー
    private ICardDetailPopupViewEvent eventInterface;    //呼出し元の情報詳細ポップアップビューのインターフェース
    /// <summary>
    /// Stored here because the edit button's release handler reads it later, after InitializeUI has
    /// returned.
    /// </summary>
    private CardCharacter.AssistStatus assistStatus;    //カードのサポート状態

    /// <summary>
    /// Background positions: Normal (y 45) is used for a main card, and Simple (y 25) is used when
    /// there is no character or for a support card.
    /// </summary>
    private readonly Vector3 thumbnailPosNormal = new Vector3(0, 45, 0);
    private readonly Vector3 thumbnailPosSimple = new Vector3(0, 25, 0);
    /// <summary>
    /// Offsets the thumbnail by -5 on z within its background object.
    /// </summary>
    private readonly Vector3 cardThumbnailPos = new Vector3(0, 0, -5);

    //サムネイルのレイアウトの種類
    private enum thumbnailLayoutType { Normal, Simple };

    //モデルの設定
    public void SetData(CardMasterPair pair, CardModelBase cardModel, CardCharacter showThumbnailCardCharacter
                        , CardCharacter.AssistStatus status)
    {
        this.pair = pair;
        this.cardModel = cardModel;
        InitializeUI(showThumbnailCardCharacter, status);
    }

    /// <summary>
    /// 呼出し元の情報詳細ポップアップビューのインターフェースを利用可能にする
    /// </summary>
    public void SetEventInterface(ICardDetailPopupViewEvent eventInterface)
    {
        this.eventInterface = eventInterface;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    private void InitializeUI(CardCharacter cardCharacter, CardCharacter.AssistStatus status)
    {
        assistStatus = status;
        reopenCardDetailButton.SetInputDelegate(OnReopenCardDetailButton);
        SetCommonAssistButtonSetting(status);
        cardType.Text = GetCardTypeText(status);
        SetCardThumbnail(cardCharacter, status);
        SetAssistAbilityColumn(cardCharacter, status);
    }

    /// <summary>
    /// サポート編集ボタンの設定
    /// </summary>
    private void SetCommonAssistButtonSetting(CardCharacter.AssistStatus status)
    {
        commonButton.Text = GetCommonButtonText(status);
        commonButton.SetInputDelegate(OnCommonButton);
        // The button is enabled only when the calling popup reports that support cards can be
        // edited, so eventInterface must already be set here.
        commonButton.controlIsEnabled = GetCommonButtonEnabled();
    }

    /// <summary>
    /// サポート編集ボタンのテキスト取得
    /// </summary>
    private string GetCommonButtonText(CardCharacter.AssistStatus status)
    {
        var terms = TermDefinition.Instance;
        switch (status)
        {
            case CardCharacter.AssistStatus.ASSIST: return terms.SelectAssistCard;
            case CardCharacter.AssistStatus.MAIN: break;
        }

        return terms.SelectAssistCard;
    }

    /// <summary>
    /// サポート編集ボタンの有効取得
    /// </summary>
    private bool GetCommonButtonEnabled()
    {
        return eventInterface.CanEditAssistCard();
    }

    /// <summary>
    /// サムネイル上に表示するサポートアビリティカラムの設定
    /// </summary>
    private void SetAssistAbilityColumn(CardCharacter cardCharacter, CardCharacter.AssistStatus status)
    {
        // Without a character, or when the status is ASSIST, the column is closed and no click
        // handler is wired.
        if (cardCharacter == null || status == CardCharacter.AssistStatus.ASSIST)
        {
            assistAbilityColumn.Close();
            
            return;
        }

        var terms = TermDefinition.Instance;
        var assistMaster = cardCharacter.GetAssistAbilityMaster();
        var abilityTitle = terms.AssistAbility + terms.Colon;
        // When a master is found, the name gets a colour tag prefix and the level, so name "X" at
        // level 3 becomes the tagged "X Lv3". Without a master, the Nothing term is shown.
        var abilityName = assistMaster == null ? terms.Nothing :
                    "[#E495FF]" + assistMaster.AbilityName + " Lv" + cardCharacter.AssistAbility.AssistAbilityLevel;
        assistAbilityColumn.Open();
        // Clicking the column opens the support ability detail through ShowAssistDetail.
        assistAbilityColumn.Initialize(new System.Action(ShowAssistDetail));
        assistAbilityColumn.SetData(abilityTitle, abilityName);
    }

    /// <summary>
    /// サポートアビリティの表示
    /// </summary>
    private void ShowAssistDetail()
    {
        // Created once as a child of this object and moved to z -15 so it sits in front. Later
        // clicks reuse the same view.
        if (!cardAbilityDetailView)
        {
            cardAbilityDetailView = Utility.InstantiateGetComponent<CardAbilityDetailView>(gameObject, cardAbilityDetailPrefab);
            cardAbilityDetailView.transform.localPosition = VecUtility.SetZ(cardAbilityDetailView.transform.localPosition, -15);
        }

        cardAbilityDetailView.Open();
        // Uses the pair stored by SetData, so this shows valid data only after SetData has run.
        cardAbilityDetailView.SetDetail(pair, CardAbilityDetailView.AbilityDetailViewState.Assist);
    }

    /// <summary>
    /// カードの立ち位置(サポートかメインか)のテキスト取得
    /// </summary>
    private string GetCardTypeText(CardCharacter.AssistStatus type)
    {
        var cardTypeText = string.Empty;
        switch (type)
        {
            case CardCharacter.AssistStatus.ASSIST:
                cardTypeText = TermDefinition.Instance.MainCard;
                break;
            case CardCharacter.AssistStatus.MAIN:
            default:
                cardTypeText = TermDefinition.Instance.AssistCard;
                break;
        }

        return cardTypeText;
    }

    /// <summary>
    /// サムネイルBGのポジション取得
    /// </summary>
    private Vector3 GetThumbnailPos(thumbnailLayoutType type)
    {
        switch (type)
        {
            case thumbnailLayoutType.Normal:
                return thumbnailPosNormal;
            case thumbnailLayoutType.Simple:
                return thumbnailPosSimple;
        }

        // Falls back to the Simple position for any layout without a case.
        return thumbnailPosSimple;
    }

    /// <summary>
    /// カードサムネイルの設定
    /// </summary>
    private void SetCardThumbnail(CardCharacter character, CardCharacter.AssistStatus status)
    {
        // Ensures the thumbnail exists before it is shown or hidden below.
        GenerateCardThumbnail();

        // With no character, the thumbnail and the reopen button are hidden and the background
        // takes the Simple position.
        if (character == null)
        {
            Utility.SetActiveSelf(cardThumbnailView.gameObject, false);
            Utility.SetActiveSelf(reopenCardDetailButton.gameObject, false);
            cardThumbnailBG.transform.localPosition = GetThumbnailPos(thumbnailLayoutType.Simple);
            return;
        }

        Utility.SetActiveSelf(cardThumbnailView.gameObject, true);
        Utility.SetActiveSelf(reopenCardDetailButton.gameObject, true);
        // The view model is built from the stored model for the assist deck, with the shown
        // character set as its card.
        cardThumbnailView.SetData(new CardViewModel(cardModel, DeckView.DeckType.ASSIST_DECK) { Card = character });
        // Statuses other than ASSIST and MAIN leave the background position as it was.
        switch (status)
        {
            case CardCharacter.AssistStatus.ASSIST:
                cardThumbnailBG.transform.localPosition = GetThumbnailPos(thumbnailLayoutType.Simple);
                break;
            case CardCharacter.AssistStatus.MAIN:
                cardThumbnailBG.transform.localPosition = GetThumbnailPos(thumbnailLayoutType.Normal);
                break;
        }
    }

    /// <summary>
    /// カードサムネイルの生成
    /// </summary>
    private void GenerateCardThumbnail()
    {
        // Unity's object bool check, so a destroyed thumbnail is also recreated.
        if (cardThumbnailView) return;

        cardThumbnailView = Utility.InstantiateGetComponent<CardThumbnailView>(cardThumbnailBG, cardThumbnailViewPrefab.gameObject);
        cardThumbnailView.transform.localPosition = cardThumbnailPos;
    }


    /// <summary>
    /// サポートカード選択時のイベント
    /// </summary>
    private void OnCommonButton(ref POINTER_INFO ptr)
    {
        // Acts only on pointer release, so press and drag events do nothing.
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.RELEASE) return;

        switch (assistStatus)
        {
            case CardCharacter.AssistStatus.NONE:
            case CardCharacter.AssistStatus.ASSIST:
                eventInterface.OnChangeSceneToAssistDeck();
                break;
            case CardCharacter.AssistStatus.MAIN:
                eventInterface.OnChangeSceneToAssistDeck();
                break;
        }
    }

    /// <summary>
    /// カード情報を見るボタンのイベント
    /// </summary>
    private void OnReopenCardDetailButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            // Tells the popup this sub-view has closed and asks it to reopen the card detail.
            eventInterface.OnSubViewClosed(CardDetailPopupView.CardDetailSubViewClosedActionType.ReopenCardDetail);
        }
    }
}
