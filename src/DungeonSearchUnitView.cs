/*
 * Shows up to three card thumbnails for a dungeon unit and opens a card detail popup when one is
 * tapped. Initialize must supply the card model before DisplayUnit runs. DisplayUnit destroys the
 * old thumbnails, builds new ones from the unit's attack-role card ids, waits for the master
 * unit-unlock messages and passes the message for the unit index to an optional callback. Tapping
 * a thumbnail creates a detail panel and raises OnOpenCardDetail; closing that popup raises
 * OnCloseCardDetail.
 */
using System;

using Solleren.Extensions;
using Solleren.TSS.Models;
using Solleren.TSS.Manager;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;

using UnityEngine;

/// <summary>
/// ダンジョン出撃（簡略版）におけるユニット表示の挙動を担当するビュー
/// </summary>
public	class	DungeonSearchUnitView : MonoBehaviour
{
  // Unitの見た目やInput処理を行うPrefab
  //
  [SerializeField]
  private          GameObject      cardThumbnailPrefab;

  private CardDetailPopupView cardPopupView;

  private GameObject cardDetailPanel;

  private CardModelBase cardModel;

	// カード詳細のウィンドウが閉じられた時の通知
  public event Action OnCloseCardDetail;

	// カード詳細のウィンドウが開かれた時の通知
  public event Action OnOpenCardDetail;

  // Unit自身を表す範囲
  //
  [ SerializeField ]
  private          SimpleSprite[]  unitBases = new SimpleSprite[ 3 ];
  /// <summary>
  /// Slot i of unitMembers holds the thumbnail parented under unitBases[i], so the two arrays share
  /// indices.
  /// </summary>
  private          GameObject[]    unitMembers = new GameObject[ 3 ];

  public void Initialize( DungeonCardModel cardModel )
  {
    this.cardModel = cardModel;
  }

  // UnitMemberの生成（カードサムネ表示）
  //
  private void CreateUnitMembers( int?[] cardIds )
  {
    // cardIds must have at least as many entries as unitBases. A slot stays empty when its id is
    // null, when instantiation fails or when the prefab has no CardThumbnailView.
    for( int i = 0; i < unitBases.Length; ++i )
    {
      if( cardIds[ i ] == null )
      {
        continue;
      }

      // カードサムネの生成
      //
      GameObject thumbnail = GameObject.Instantiate( cardThumbnailPrefab ) as GameObject;

      if(thumbnail == null)
      {
        continue;
      }

      CardThumbnailView cardThumbView = thumbnail.gameObject.GetComponent<CardThumbnailView>();

      if(cardThumbView == null)
      {
        continue;
      }

      // サムネのデータをセット
      cardThumbView.SetData( new CardViewModel( cardModel, DeckView.DeckType.DUNGEON ) { Card = cardModel.Cards.GetById( cardIds[ i ].Value ) } );
      // サムネをタッチした処理をセット
      cardThumbView.SetInputDelegate( OnTouchUnitMember );

      thumbnail.transform.parent = unitBases[ i ].transform;
      // The negative z puts the thumbnail just in front of its base sprite.
      thumbnail.transform.localPosition = new Vector3( 0, 0, -0.1f );

      // レイヤーの設定
      Utility.ChangeLayersRecursively( thumbnail.transform, gameObject.layer );
      unitMembers[ i ] = thumbnail;
    }
  }

  // UnitMembersの破棄
  //
  private void DestroyUnitMembers()
  {
    for( int i = 0; i < unitMembers.Length; ++i )
    {
      // Unity's bool conversion is false for both null and already-destroyed objects, so either
      // case is skipped.
      if( unitMembers[ i ] )
      {
        Destroy( unitMembers[ i ] );
        unitMembers[ i ] = null;
      }
    }
  }

  /// <summary>
  /// 表示Unitの更新（ロック中の通知は受けない）
  /// </summary>
  public void DisplayUnit( Unit unit, int unitIndex )
  {
    DisplayUnit(unit, unitIndex, null);
  }

  /// <summary>
  /// 表示Unitの更新
  /// </summary>
  public void DisplayUnit( Unit unit, int unitIndex, Action<string> hasUnlockUnit)
  {
    DestroyUnitMembers();

    if( unit != null )
    {
      CreateUnitMembers(unit.GetCardIds( CardCharacter.Role.ATTACK ) );
    }
		// The callback runs after the unlock messages are available, even when unit is null. This
		// lets a caller show an unlock hint for an empty slot.
		GameModel.Current.Master.AwaitUnitUnlockMessages().OnComplete(_ =>
      {
			var message = GameModel.Current.Master.UnitUnlockMessages.Data[unitIndex].Message;
			hasUnlockUnit.TryInvoke(message);
      });
  }

  /// <summary>
  /// 出撃パーティViewの生成
  /// </summary>
  public void CreateSortieSimpleUnit()
  {
    CloseCardPopupView();
  }

  /// <summary>
  /// カード詳細を閉じるタッチ時の処理
  /// </summary>
  void OnTouchDetailClose()
  {
    CloseCardPopupView();
    OnCloseCardDetail.TryInvoke();
  }

  void OnTouchUnitMember(int cardId)
  {
    // A new panel is made on every tap. If the prefab cannot be loaded, nothing opens and no event
    // fires.
    cardDetailPanel = CreateCardDetailPanelObject();
    if(cardDetailPanel == null)
    {
      return;
    }
    // ダンジョン出撃時に渡された、カード情報を元にカードを召喚する
    var recordResult2 = cardModel.Cards.GetCardAndMaster(cardId);

    var viewStatus = new CardDetailViewStatus(Solleren.TSS.Models.Card.CardDetailType.Dungeon);
    cardPopupView = cardDetailPanel.GetComponent<CardDetailPopupView>();
    cardPopupView.PopupFromSortie(recordResult2, cardModel, null, OnTouchDetailClose, viewStatus);
    OnOpenCardDetail.TryInvoke();
  }

  /// <summary>
  /// カード詳細窓生成
  /// </summary>
  GameObject CreateCardDetailPanelObject()
  {
    var prefab = Resources.Load("Card/Prefabs/CardDetailPanel");
    if(prefab == null)
    {
      return null;
    }

    var panel = Instantiate(prefab) as GameObject;
    // The panel is placed 5 units nearer the camera than this view's parent, so it draws over the
    // unit display.
    panel.transform.position = transform.parent.position + new Vector3(0, 0, -5);
    panel.name = "CardDetailPanel";
    // レイヤー情報をPanel全体には伝えていないようなので、明示的に周りで伝達する
    Utility.ChangeLayersRecursively(panel.transform, gameObject.layer);

    return panel;
  }

	// カード詳細のウィンドウ出てきてる時に閉じるよ
	void CloseCardPopupView()
	{
		if(cardPopupView != null)
		{
			cardPopupView.ClosePopup();
			cardPopupView = null;
		}
	}

}
