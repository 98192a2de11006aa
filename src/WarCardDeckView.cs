/*
 * Bottom bar of the war deck screen. It labels its buttons, picks a war or strife title, and
 * routes taps to the deck list, the unit view and a tactics window. Sort and filter taps open
 * dialogs on the DeckView taken from deckViewGameObject, and the return tap saves through the unit
 * view before going back. The tactics button is hidden when the war map offers no tactics, and
 * Initialize must run before any tap because the handlers use the references it sets.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System;
using System.Collections.Generic;
using UnityEngine;

public class WarCardDeckView : MonoBehaviour
{
	[SerializeField] UIButton exitButton;                   // 戻るボタン
	[SerializeField] UIButton sortButton;					// 並び替えボタン
	[SerializeField] UIButton filterButton;					// フィルターボタン
	[SerializeField] GameObject deckViewGameObject;			// DeckViewのGameObject
	[SerializeField] UIPanelManager panelManager;           // ページ切り替え機能
	[SerializeField] SpriteText titleDeck;			        // デッキの画面名
	[SerializeField] UIButton showWarTacticsButton;			// 戦法ボタン
	[SerializeField] UIPanelManager unitSelectPanelManager;	// 選択画面のPanelManager
	[SerializeField] GameObject warTacticsEffectualListViewPrefab;	// 発動中の戦法一覧Prefab

	DeckControllerBase controller;
	private DeckUnitView deckUnitView;
	DeckView deckView;
	GameObject warTacticsEffectualListWindow;

	void OnDestroy()
	{
		// Drops serialized and cached references when the object is destroyed.
		exitButton = null;
		sortButton = null;
		deckViewGameObject = null;
		panelManager = null;
		titleDeck = null;
		deckView = null;
	}

	private void InitializeUI()
	{
		showWarTacticsButton.Text = TermDefinition.Instance.WarTacticsShow;
		exitButton.Text = TermDefinition.Instance.Done;
		sortButton.Text = TermDefinition.Instance.Sort;
		filterButton.Text = TermDefinition.Instance.Filter;
		titleDeck.Text = TermDefinition.Instance.Title_Deck;
		// The DeckView is fetched here, so sort and filter taps work only after Initialize.
		deckView = deckViewGameObject.GetComponent<DeckView>();
	}

	public void Initialize(DeckControllerBase controller, DeckUnitView deckUnitView)
	{
		this.controller = controller;
		this.deckUnitView = deckUnitView;

		// InitializeUI sets a generic deck title, which is then replaced below with the war or
		// strife title.
		this.InitializeUI();

		// 並び替えボタン
		this.sortButton.SetInputDelegate(this.OnPressSortButton);

		// フィルターボタン
		this.filterButton.SetInputDelegate(this.OnPressFilterButton);

		// 画面名変更
		this.titleDeck.Text = this.GetSceneTitleText();

		this.exitButton.SetInputDelegate(this.OnPressReturn);

		// 戦法ボタン
		this.showWarTacticsButton.SetInputDelegate(this.OnShowWarTacticsButton);
		List<WarTactics> warTacticsList = GameModel.Current.War.MapModel.AvailableTactics;
		// A null or empty tactics list hides the button.
		this.showWarTacticsButton.Hide(warTacticsList == null || warTacticsList.Count <= 0);
	}

	private string GetSceneTitleText()
	{
		var tm = TermDefinition.Instance;
		return !GameModel.Current.War.IsStrife ? tm.Title_WarDeck : tm.Title_StrifeDeck;
	}

	/// <summary>
	/// 戦法ボタンタップ
	/// </summary>
	/// <param name="ptr"></param>
	private void OnShowWarTacticsButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// The window is created once and reused on later taps; its close callback dismisses it
			// through the same panel manager that brought it in.
			if (this.warTacticsEffectualListWindow == null)
			{
				this.warTacticsEffectualListWindow = GameObject.Instantiate(warTacticsEffectualListViewPrefab) as GameObject;
            }
			this.unitSelectPanelManager.BringIn(this.warTacticsEffectualListWindow.GetComponent<UIBistateInteractivePanel>());

			this.warTacticsEffectualListWindow.GetComponent<WarTacticsEffectualListWindow>().ShowWarTacticsList(() =>
			{
				this.unitSelectPanelManager.Dismiss();
			});
        }
	}

	/// <summary>
	/// 戻るボタン
	/// </summary>
	/// <param name="ptr"></param>
	private void OnPressReturn(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// 戻る
			this.deckUnitView.CheckAndSave(() =>
			{
				GameModel.Current.SceneChanger.Back();
			}, false);
		}
	}

	/// <summary>
	/// 並び替えボタン
	/// </summary>
	/// <param name="ptr"></param>
	private void OnPressSortButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.deckView.CreateSortDialog(null);
		}
	}

	/// <summary>
	/// フィルターボタン
	/// </summary>
	/// <param name="ptr"></param>
	private void OnPressFilterButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.deckView.CreateFilterDialog(null);
		}
	}
}
