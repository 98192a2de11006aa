/*
 * Wraps the DungeonSearchUnitView on the same GameObject with a unit-edit button and a warning
 * message. Awake finds that component and forwards its close event to the callback given to
 * Initialize; OnDestroy unsubscribes. DisplayUnit enables the button only for an existing unit.
 * Once the search view reports the unlock message, it shows a red warning for a missing unit or
 * empty attack role and hides the area otherwise.
 */
using System;

using Solleren.Extensions;
using Solleren.TSS.Models;
using Solleren.TSS.Manager;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using Solleren.TSS.Constant;

using UnityEngine;
using EZGUI;

/// <summary>
/// ダンジョン出撃（簡略版）におけるUnitビュー
/// </summary>
public	class	DungeonSimpleUnitView : MonoBehaviour
{
  [ SerializeField ]
  private       GameObject          messageArea;

  [ SerializeField ]
  private       SpriteText          emptyMessage;
  
  [ SerializeField ]
  private       UIButton            changeCardSceneButton;

  private DungeonSearchUnitView searchUnitView;

  private Action onCloseDetailAction;

  private void Awake()
  {
		if(messageArea != null)
		{
			Utility.SetActiveRecursively(messageArea, false);
		}

		// Only a DungeonSearchUnitView on this same GameObject is found. Awake runs before
		// Initialize, so the subscription exists before any popup can close.
		searchUnitView = GetComponent<DungeonSearchUnitView>();
		if(searchUnitView != null)
		{
			searchUnitView.OnCloseCardDetail += OnCloseCardDetail;
		}
  }

	private void OnDestroy()
	{
		if(searchUnitView != null)
		{
			searchUnitView.OnCloseCardDetail -= OnCloseCardDetail;
			searchUnitView = null;
		}
	}

	/// <summary>
	/// 初期化処理
	/// </summary>
	public void Initialize(DungeonCardModel cardModel, Action onCloseDetail)
	{
		onCloseDetailAction = onCloseDetail;

		if(searchUnitView != null)
		{
			searchUnitView.Initialize(cardModel);
		}

    changeCardSceneButton.Text = TermDefinition.Instance.UnitEdit;
    changeCardSceneButton.SetInputDelegate(OnTouchChangeCardSceneButton);
  }

	/// <summary>
	/// キャラ編集ボタン押下処理
	/// </summary>
	private void OnTouchChangeCardSceneButton(ref POINTER_INFO ptr)
	{
		// Only a tap acts. Both dungeon flags are set before the scene change so the DungeonDeck
		// scene can read them.
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			var dungeonModel = GameModel.Current.Dungeon;
      dungeonModel.IsOnDungeonDispatchView = true;
      dungeonModel.IsSortieView = true;
			GameModel.Current.SceneChanger.Change("DungeonDeck");
    }
  }

  /// <summary>
  /// 出撃パーティViewの生成
  /// </summary>
  public void CreateSortieSimpleUnit()
  {
    if(searchUnitView != null)
    {
      searchUnitView.CreateSortieSimpleUnit();
    }

    Utility.SetActiveRecursively( messageArea, false );
  }

  /// <summary>
  /// 表示Unitの更新
  /// </summary>
  public void DisplayUnit( Unit unit, int unitIndex )
  {
    if(changeCardSceneButton != null)
    {
		changeCardSceneButton.controlIsEnabled = (unit != null) ? true : false;
    }

		searchUnitView.DisplayUnit(unit, unitIndex, unlockMessage => DisplayMessageArea(unit, unlockMessage));
  }

  private void DisplayMessageArea(Unit unit, string unlockMes)
  {
    // A null unit shows the unlock message from master data instead of the empty-unit text.
    if(unit == null)
    {
      this.emptyMessage.Text = unlockMes;
		this.emptyMessage.SetColor(Constants.RedFontColor);
      Utility.SetActiveRecursively(messageArea, true);
      return;
    }

    if(unit.IsEmpty(CardCharacter.Role.ATTACK))
    {
      this.emptyMessage.Text = TermDefinition.Instance.EmptyUnit;
	  this.emptyMessage.SetColor(Constants.RedFontColor);
      Utility.SetActiveRecursively(messageArea, true);
      return;
    }

    Utility.SetActiveRecursively(messageArea, false);
  }

	/// <summary>
	/// カード詳細のウィンドウを閉じられた時の処理
	/// </summary>
	private void OnCloseCardDetail()
	{
		onCloseDetailAction.TryInvoke();
	}

}
