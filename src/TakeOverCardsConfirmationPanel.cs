/*
 * Lists the cards that will be carried over to a sub world and lets the user go on or go back.
 * SetData fills the scroll list with one item per card ID, alternating the row background colors.
 * It then builds the explanation messages from the sub world that the take-over model returns.
 * Start sets the button texts and handlers. Back dismisses the panel, while Next dismisses it and
 * then runs the action given to SetData.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Card;
using Solleren.TSS.RPC;
using EL;
using EZGUI;
using UnityEngine;

/// <summary>
/// 引き継ぎカード一覧表示用パネルのクラスです。
/// </summary>
public class TakeOverCardsConfirmationPanel : MonoBehaviour
{
    /// <summary>リスト要素用プレハブ</summary>
    [SerializeField]
    private GameObject takeOverCardListItemPrefab;

    /// <summary>カード一覧用のスクロールリスト</summary>
    [SerializeField]
    private UIScrollList takeOverCardsScrollList;

    /// <summary>案内メッセージ</summary>
    [SerializeField]
    private SpriteText takeOverCardsOfWorldMessage;

    /// <summary>切り替え後のサブワールドに引き継がれる確定メッセージ</summary>
    [SerializeField]
    private SpriteText messageText;

    /// <summary>[続ける]ボタン</summary>
    [SerializeField]
    private UIButton nextButton;

    /// <summary>[戻る]ボタン</summary>
    [SerializeField]
    private UIButton backButton;

    /// <summary>「続ける」が押された時の処理</summary>
    private Action _NextFunc;

    /// <summary>
    /// ボタンのセットアップを行います。
    /// </summary>
    public void Start()
    {
        backButton.Text = TermDefinition.Instance.Back;
        nextButton.Text = TermDefinition.Instance.Next;
 
        backButton.SetInputDelegate(OnBackButton);
        nextButton.SetInputDelegate(OnNextButton);
        // The labels of both buttons are switched on explicitly after their texts are set.
        backButton.spriteText.gameObject.SetActive( true );
        nextButton.spriteText.gameObject.SetActive( true );
    }

    /// <summary>
    /// データをセットします
    /// </summary>
    /// <param name="subWorldCardCharacter">サブワールドのキャラクター情報</param>
    /// <param name="cardIds">引き継ぎカードのID</param>
    /// <param name="NextFunc">「続ける」が押された時の処理</param>
    public void SetData(List<CardCharacter> subWorldCardCharacter,
                        IEnumerable<int> cardIds,
                        Action NextFunc)
    {
        // Stored for OnNextButton; it may be null, and in that case Next only closes the panel.
        _NextFunc = NextFunc;
        
        // カードリストのセットアップ
        int dataCounter = 0;
        // 引き継ぎカード一覧表示用のスクロールリストで、指定したインデックス番目のデータが
        // 偶数行か奇数行かを判定する表示カラーリスト
        Color[] backgroundColors = {new Color( 1f, 1f, 1f), new Color(0.85f, 0.85f, 0.85f)}; //白黒交互
        // Old rows are removed before the new ones are added, so calling SetData again replaces
        // the list.
        takeOverCardsScrollList.ClearList( true );
        
        // cardIds is read here and passed again to GetImportantCardsMessage below, so it is
        // enumerated twice.
        foreach ( int cardId in cardIds )
        {
            CardMasterPair cardInfo = GameModel.Current.Card.Cards.GetCardAndMaster( cardId );
            GameObject listItemObj = (GameObject) Instantiate( takeOverCardListItemPrefab );
            TakeOverCardListItem takeOverCardListItem = listItemObj.GetComponent<TakeOverCardListItem>();
            UIListItemContainer container = listItemObj.GetComponent<UIListItemContainer>();

            takeOverCardListItem.SetData( subWorldCardCharacter, cardInfo);
            
            foreach(SimpleSprite item in takeOverCardListItem.BackGrounds)
            {
                    // dataCounter & 1 picks index 0, white, for even rows and index 1, grey, for
                    // odd rows, so rows 0, 1 and 2 come out white, grey, white.
                    item.SetColor( backgroundColors[dataCounter & 1] );
            }

            // After the loop this equals the number of cards listed, which the guide message below
            // uses.
            dataCounter++;
            takeOverCardsScrollList.AddItem( container );
        }

        // 常駐記述の作成
        TakingOverWorldInfo nextWorld = GameModel.Current.TakeOver.GetSubWorld();
        // With no sub world the guide message is cleared, and messageText keeps whatever it had
        // before.
        if ( nextWorld != null )
        {
            takeOverCardsOfWorldMessage.Text = string.Format( TermDefinition.Instance.TakeOverCardsOfSubWorldInfo, nextWorld.WorldName, dataCounter );
            
            string names = GameModel.Current.TakeOver.GetImportantCardsMessage(cardIds, subWorldCardCharacter);
            // The text starts with a color tag; important card names are wrapped in a second color
            // tag and then switched back before the rest.
            messageText.Text = "[#24162A]";
            // The caution line is added only when the returned names string is not empty.
            if(names != string.Empty)
            {

                messageText.Text += string.Format( TermDefinition.Instance.TakeOverImportantCardsCautionMessage, "[#FF3C3C]"+names+"[#24162A]") + "\n";
            }
             messageText.Text += TermDefinition.Instance.TakeOverDeleteCardsCautionMessage;
        }
        else
        {
            takeOverCardsOfWorldMessage.Text = string.Empty;
        }
    }

    /// <summary>
    /// パネルを閉じます。
    /// </summary>
    private void ClosePanel()
    {
        // Closes through the UIPanel on the same object.
        UIPanel panel = GetComponent<UIPanel>();
        panel.Dismiss();
    }

    /// <summary>
    /// [戻る]ボタンが押された際のイベント
    /// </summary>
    private void OnBackButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            ClosePanel();
        }
    }

    /// <summary>
    /// [次へ]ボタンが押された際のイベント
    /// </summary>
    private void OnNextButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The panel is dismissed before the stored action runs.
            ClosePanel();
            if (_NextFunc != null)
            {
                _NextFunc();
            }
        }
    }
}
