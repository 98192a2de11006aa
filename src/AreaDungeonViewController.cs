/*
 * Owns the dungeon side panels and tracks which one is showing through a StateType value.
 * CreateView first polls the open view, once per task step, on whether it may close. If it may,
 * CreateView closes that view, loads or reuses the requested one and marks it Created; otherwise
 * it marks DoNotOpened. Callers then run PrePareToOpen and Open, and later Close, each acting on
 * the last accepted viewType. Views report back through OnOpened and OnClosed, which move the
 * state one enum member forward, and Initialize must run before any of these.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Solleren.IteratorTasks;

public class AreaDungeonViewController : AreaDungeonViewEventInterface
{
	public enum AreaDungeonViewType
	{
		None,
		ChangeFloorView,
		BoostView,
		ZoomView,
		DeckView,
		RewardView,
		DungeonSelectionView,
	}

	public enum ClosingStateType
	{
		CanBeClosed,
		CannotBeClosed,
		CheckWhetherCanBeClosed,
	}

	private const string PrefabFolderPath = "Dungeon/Prefabs/SidePanel/";
	private const string ChangeFloorViewPrefabName = "AreaDungeonChangeFloorView";
	private const string BoostViewPrefabName = "AreaDungeonBoostView";
	private const string ZoomViewPrefabName = "AreaDungeonZoomView";
	private const string DeckViewPrefabName = "AreaDungeonDeckView";
	private const string CurrentSearchUnitViewPrefabName = "AreaDungeonCurrentSearchUnitPanel";
	private const string RewardViewPrefabName = "AreaDungeonRewardView";
	private const string DungeonSelectionViewPrefabName = "AreaDungeonDungeonSelectionView";

	private AreaDungeonChangeFloorView changeFloorView;
	private AreaDungeonBoostView boostView;
	private AreaDungeonZoomView zoomView;
	private AreaDungeonDeckView deckView;
	private AreaDungeonCurrentSearchUnitView searchUnitView;
	private AreaDungeonRewardView rewardView;
	private AreaDungeonDungeonSelectionView dungeonSelectionView;


	private AreaDungeonView workingView;
	private AreaDungeonViewController.AreaDungeonViewType viewType;
	private AreaDungeonViewController.StateType stateType;
	private IAreaDungeonAction actionInterface;
	private IAreaDungeonInformation infoInterface;
	private bool isInitialized;
	/// <summary>
	/// Reset to CheckWhetherCanBeClosed at the start of every check, so the polling loop runs at
	/// least once.
	/// </summary>
	private ClosingStateType viewClosingStatus = ClosingStateType.CheckWhetherCanBeClosed;

	/// <summary>
	/// Member order is part of the logic. GetNextState adds one, so each view's Created, Opening,
	/// Opened, Closing and Closed entries must stay adjacent and in this order.
	/// </summary>
	private enum StateType
	{
		None,
		Initialized,
		Finished,
        CheckToClose,
		DoNotOpened,
		DoNotClose,

		ChangeFloorViewCreated,
		ChangeFloorViewOpening,
		ChangeFloorViewOpened,
		ChangeFloorViewClosing,
		ChangeFloorViewClosed,

		SearchResultViewCreated,
		SearchResultViewOpening,
		SearchResultViewOpened,
		SearchResultViewClosing,
		SearchResultViewClosed,

		BoostViewCreated,
		BoostViewOpening,
		BoostViewOpened,
		BoostViewClosing,
		BoostViewClosed,

		ZoomViewCreated,
		ZoomViewOpening,
		ZoomViewOpened,
		ZoomViewClosing,
		ZoomViewClosed,

		DeckViewCreated,
		DeckViewOpening,
		DeckViewOpened,
		DeckViewClosing,
		DeckViewClosed,

		RewardViewCreated,
		RewardViewOpening,
		RewardViewOpened,
		RewardViewClosing,
		RewardViewClosed,

		DungeonSelectionViewCreated,
		DungeonSelectionViewOpening,
		DungeonSelectionViewOpened,
		DungeonSelectionViewClosing,
		DungeonSelectionViewClosed,
	}

	public AreaDungeonViewController()
	{
		ChangeState(StateType.None);
		ClearWorkingView();
	}

	/// <summary>
	/// Called from AreaDungeonView.Open while the state is that view's Opening entry, so the step
	/// forward lands on Opened. The opened view becomes the one asked about closing.
	/// </summary>
	void AreaDungeonViewEventInterface.OnOpened(AreaDungeonView view)
	{
		CustomDebug.Log("OnOpened");
		workingView = view;
		StateType nextState = GetNextState();
		ChangeState(nextState);
	}

	/// <summary>
	/// Called from AreaDungeonView.Close. After Close has set a Closing entry, this moves it to
	/// Closed; from any other state it moves to whatever member follows.
	/// </summary>
	void AreaDungeonViewEventInterface.OnClosed(AreaDungeonView view)
	{
		CustomDebug.Log("OnClosed");
		ClearWorkingView();
		StateType nextState = GetNextState();
		ChangeState(nextState);
	}

	/// <summary>
	/// True only in a view's Opened entry. CheckToClose, the Closing entries and the search result
	/// states all count as not opened.
	/// </summary>
	public bool IsOpened
	{
		get
		{
			switch (stateType)
			{
				case StateType.ChangeFloorViewOpened:
				case StateType.BoostViewOpened:
				case StateType.ZoomViewOpened:
				case StateType.DeckViewOpened:
				case StateType.RewardViewOpened:
				case StateType.DungeonSelectionViewOpened:
					return true;
				default:
					return false;
			}
		}
	}

	public bool IsCreated
	{
		get
		{
			switch (stateType)
			{
				case StateType.ChangeFloorViewCreated:
				case StateType.BoostViewCreated:
				case StateType.ZoomViewCreated:
				case StateType.DeckViewCreated:
				case StateType.RewardViewCreated:
				case StateType.DungeonSelectionViewCreated:
					return true;
				default:
					return false;
			}
		}
	}

	public bool IsClosing
	{
		get
		{
			switch (stateType)
			{
				case StateType.ChangeFloorViewClosing:
				case StateType.BoostViewClosing:
				case StateType.ZoomViewClosing:
				case StateType.DeckViewClosing:
				case StateType.RewardViewClosing:
				case StateType.DungeonSelectionViewClosing:
					return true;
				default:
					return false;
			}
		}
	}

	public bool DoNotOpened
	{
		get
		{
			return stateType == StateType.DoNotOpened;
		}
	}

	public bool IsOpenedChangeFloorView
	{
		get
		{
			return stateType == StateType.ChangeFloorViewOpened;
		}
	}

	public bool IsOpenedBoostView
	{
		get
		{
			return stateType == StateType.BoostViewOpened;
		}
	}

	public bool IsOpenedZoomView
	{
		get
		{
			return stateType == StateType.ZoomViewOpened;
		}
	}

	/// <summary>
	/// Shares the DeckViewOpened state with IsOpenedSearchUnitView. The two are told apart only by
	/// which cached view field is non-null, and Close leaves those fields set.
	/// </summary>
	public bool IsOpenedDeckView
	{
		get
		{
			return stateType == StateType.DeckViewOpened && deckView != null;
		}
	}

	public bool IsOpenedSearchUnitView
	{
		get
		{
			return stateType == StateType.DeckViewOpened && searchUnitView != null;
		}
	}

	public bool IsOpenedRewardView
	{
		get
		{
			return stateType == StateType.RewardViewOpened;
		}
	}

	public bool IsOpenedDungeonSelectionView
	{
		get
		{
			return stateType == StateType.DungeonSelectionViewOpened;
		}
	}

	/// <summary>
	/// Sets the flag that CreateView, PrePareToOpen, Open and Close check before doing anything.
	/// </summary>
	public void Initialize(IAreaDungeonAction actionInterface, IAreaDungeonInformation infoInterface)
	{
		this.actionInterface = actionInterface;
		this.infoInterface = infoInterface;

		ClearWorkingView();
		ChangeState(StateType.Initialized);
		isInitialized = true;
	}

	/// <summary>
	/// Closes the working view and destroys every cached panel. It ends in Finished, overriding
	/// whatever state the OnClosed callback left.
	/// </summary>
	public void Terminate()
	{
		if (workingView != null)
		{
			workingView.Close();
		}

		ReleaseAreaDungeonView();

		ClearWorkingView();

		ChangeState(StateType.Finished);
	}

	/// <summary>
	/// These bare tests use Unity's object truth check, which is also false for an object already
	/// destroyed.
	/// </summary>
	private void ReleaseAreaDungeonView()
	{
		if (changeFloorView)
		{
			changeFloorView.Release();
			changeFloorView = null;
		}

		if (boostView)
		{
			boostView.Release();
			boostView = null;
		}

		if (zoomView)
		{
			zoomView.Release();
			zoomView = null;
		}

		if (deckView)
		{
			deckView.Release();
			deckView = null;
		}

		if (searchUnitView)
		{
			searchUnitView.Release();
			searchUnitView = null;
		}

		if (rewardView)
		{
			rewardView.Release();
			rewardView = null;
		}

		if (dungeonSelectionView)
		{
			dungeonSelectionView.Release();
			dungeonSelectionView = null;
		}
	}

	/// <summary>
	/// Returns before the outcome is known, because the close check runs as a task over later
	/// steps. Callers must wait for IsCreated or DoNotOpened before calling PrePareToOpen and Open.
	/// </summary>
	public void CreateView(AreaDungeonViewController.AreaDungeonViewType viewType)
	{
		if (!isInitialized)
		{
			CustomDebug.Log("AreaDungeonViewController must be initialized!");
			return;
		}

		// create process
		Task<bool> t = new Task<bool>((result) => AskWhetherCanBeClosedProcess(viewType, result));
		t = t.OnComplete((task) =>
			{
				if (task.Result)
				{
					// ForceClose runs before viewType is overwritten, so that Close marks the old
					// view as Closing and not the new one.
					if (workingView != null)
					{
						ForceClose();
					}

					this.viewType = viewType;
					switch (viewType)
					{
						case AreaDungeonViewController.AreaDungeonViewType.ChangeFloorView:
							// Panels are loaded from Resources once and then reused. A second
							// CreateView of the same type only calls Initialize again.
							if (!changeFloorView)
							{
								string resourcePath = PrefabFolderPath + ChangeFloorViewPrefabName;
								GameObject prefab = Resources.Load(resourcePath) as GameObject;
								changeFloorView = NGUIUtility.PushFrontChildWidget<AreaDungeonChangeFloorView>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), prefab);
							}

							changeFloorView.Initialize(this, actionInterface, infoInterface);
							ChangeState(StateType.ChangeFloorViewCreated);
							break;
						case AreaDungeonViewController.AreaDungeonViewType.BoostView:
							if (!boostView)
							{
								string resourcePath = PrefabFolderPath + BoostViewPrefabName;
								GameObject prefab = Resources.Load(resourcePath) as GameObject;
								boostView = NGUIUtility.PushFrontChildWidget<AreaDungeonBoostView>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), prefab);
							}

							boostView.Initialize(this, actionInterface, infoInterface);
							ChangeState(StateType.BoostViewCreated);
							break;
						case AreaDungeonViewController.AreaDungeonViewType.ZoomView:
							if (!zoomView)
							{
								string resourcePath = PrefabFolderPath + ZoomViewPrefabName;
								GameObject prefab = Resources.Load(resourcePath) as GameObject;
								zoomView = NGUIUtility.PushFrontChildWidget<AreaDungeonZoomView>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), prefab);
							}

							zoomView.Initialize(this, actionInterface, infoInterface);
							ChangeState(StateType.ZoomViewCreated);
							break;
						case AreaDungeonViewController.AreaDungeonViewType.DeckView:
							// While a search is running, the deck slot shows the search unit
							// panel, created through the overlay camera instead of the NGUI root.
							// Either way the state becomes DeckViewCreated.
							if (infoInterface.IsSearching())
							{
								if (!searchUnitView)
								{
									string resourcePath = PrefabFolderPath + CurrentSearchUnitViewPrefabName;
									searchUnitView = EZGUIOverlayCamera.InstantiateGetComponent<AreaDungeonCurrentSearchUnitView>(resourcePath, true);
								}

								searchUnitView.Initialize(this, actionInterface, infoInterface);
							}
							else
							{
								if (!deckView)
								{
									string resourcePath = PrefabFolderPath + DeckViewPrefabName;
									GameObject prefab = Resources.Load(resourcePath) as GameObject;
									deckView = NGUIUtility.PushFrontChildWidget<AreaDungeonDeckView>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), prefab);
								}

								deckView.Initialize(this, actionInterface, infoInterface);
							}
							ChangeState(StateType.DeckViewCreated);
							break;
						case AreaDungeonViewController.AreaDungeonViewType.RewardView:
							if (!rewardView)
							{
								string resourcePath = PrefabFolderPath + RewardViewPrefabName;
								GameObject prefab = Resources.Load(resourcePath) as GameObject;
								rewardView = NGUIUtility.PushFrontChildWidget<AreaDungeonRewardView>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), prefab);
							}

							rewardView.Initialize(this, actionInterface, infoInterface);
							ChangeState(StateType.RewardViewCreated);
							break;
						case AreaDungeonViewController.AreaDungeonViewType.DungeonSelectionView:
							if (!dungeonSelectionView)
							{
								string resourcePath = PrefabFolderPath + DungeonSelectionViewPrefabName;
								GameObject prefab = Resources.Load(resourcePath) as GameObject;
								dungeonSelectionView = NGUIUtility.PushFrontChildWidget<AreaDungeonDungeonSelectionView>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), prefab);
							}

							dungeonSelectionView.Initialize(this, actionInterface, infoInterface);
							ChangeState(StateType.DungeonSelectionViewCreated);
							break;
						default:
							CustomDebug.Log("Unknown ViewType at CreateView: " + viewType.ToString());
							break;
					}
				}
				else
				{
					// The open view refused to close, so nothing is created and viewType keeps its
					// old value.
					ChangeState(StateType.DoNotOpened);
				}
			});

		Solleren.TSS.Models.GameModel.Current.StartTask(t);
	}

	/// <summary>
	/// Expects CreateView to have completed for the current viewType, since the matching field is
	/// used without a null check.
	/// </summary>
	public void PrePareToOpen()
	{
		if (!isInitialized)
		{
			CustomDebug.Log("AreaDungeonViewController must be initialized!");
			return;
		}

		switch (viewType)
		{
			case AreaDungeonViewController.AreaDungeonViewType.ChangeFloorView:
				changeFloorView.PrePareToOpen();
				break;
			case AreaDungeonViewController.AreaDungeonViewType.BoostView:
				boostView.PrePareToOpen();
				break;
			case AreaDungeonViewController.AreaDungeonViewType.ZoomView:
				zoomView.PrePareToOpen();
				break;
			case AreaDungeonViewController.AreaDungeonViewType.DeckView:
				// Must make the same IsSearching choice that CreateView made, or it reaches the
				// other panel field, which may never have been created.
				if (infoInterface != null && infoInterface.IsSearching())
				{
					searchUnitView.PrePareToOpen();
				}
				else
				{
					deckView.PrePareToOpen();
				}
				break;
			case AreaDungeonViewController.AreaDungeonViewType.RewardView:
				rewardView.PrePareToOpen();
				break;
			case AreaDungeonViewController.AreaDungeonViewType.DungeonSelectionView:
				dungeonSelectionView.PrePareToOpen();
				break;
			default:
				CustomDebug.Log("Unknown ViewType at PrePareToOpen: " + viewType.ToString());
				break;
		}
	}

	public void Open()
	{
		if (!isInitialized)
		{
			CustomDebug.Log("AreaDungeonViewController must be initialized!");
			return;
		}

		switch (viewType)
		{
			case AreaDungeonViewController.AreaDungeonViewType.ChangeFloorView:
				// The Opening state is set before view.Open because the view's OnOpened callback
				// advances it by one to Opened.
				ChangeState(StateType.ChangeFloorViewOpening);
				changeFloorView.Open();
				break;
			case AreaDungeonViewController.AreaDungeonViewType.BoostView:
				ChangeState(StateType.BoostViewOpening);
				boostView.Open();
				break;
			case AreaDungeonViewController.AreaDungeonViewType.ZoomView:
				ChangeState(StateType.ZoomViewOpening);
				zoomView.Open();
				break;
			case AreaDungeonViewController.AreaDungeonViewType.DeckView:
				ChangeState(StateType.DeckViewOpening);
				if (infoInterface != null && infoInterface.IsSearching())
				{
					searchUnitView.Open();
				}
				else
				{
					deckView.Open();
				}
				break;
			case AreaDungeonViewController.AreaDungeonViewType.RewardView:
				ChangeState(StateType.RewardViewOpening);
				rewardView.Open();
				break;
			case AreaDungeonViewController.AreaDungeonViewType.DungeonSelectionView:
				ChangeState(StateType.DungeonSelectionViewOpening);
				dungeonSelectionView.Open();
				break;
			default:
				CustomDebug.Log("Unknown ViewType at Open: " + viewType.ToString());
				break;
		}
	}

	public void Close()
	{
		if (!isInitialized)
		{
			CustomDebug.Log("AreaDungeonViewController must be initialized!");
			return;
		}

		// Marks the Closing entry for the last created type. If there is no working view, nothing
		// advances it and the state stays Closing.
		switch (viewType)
		{
			case AreaDungeonViewController.AreaDungeonViewType.ChangeFloorView:
				ChangeState(StateType.ChangeFloorViewClosing);
				break;
			case AreaDungeonViewController.AreaDungeonViewType.BoostView:
				ChangeState(StateType.BoostViewClosing);
				break;
			case AreaDungeonViewController.AreaDungeonViewType.ZoomView:
				ChangeState(StateType.ZoomViewClosing);
				break;
			case AreaDungeonViewController.AreaDungeonViewType.DeckView:
				ChangeState(StateType.DeckViewClosing);
				break;
			case AreaDungeonViewController.AreaDungeonViewType.RewardView:
				ChangeState(StateType.RewardViewClosing);
				break;
			case AreaDungeonViewController.AreaDungeonViewType.DungeonSelectionView:
				ChangeState(StateType.DungeonSelectionViewClosing);
				break;
			default:
				CustomDebug.Log("Unknown ViewType at Close: " + viewType.ToString());
				break;
		}

		if (workingView != null)
		{
			workingView.Close();
		}
	}

	/// <summary>
	/// Close may already advance the state through the OnClosed callback, so the extra step here
	/// runs only while the state is still Closing.
	/// </summary>
	public void ForceClose()
	{
		Close();
		// Cleared here as well because the view reports OnClosed only when it holds a controller,
		// so otherwise workingView could stay set.
		ClearWorkingView();
		if (IsClosing)
		{
			StateType nextState = GetNextState();
			ChangeState(nextState);
		}
	}

	/// <summary>
	/// Sets DoNotClose, which none of the Is properties count as opened, created or closing.
	/// </summary>
	public void DoNotClose()
	{
		ChangeState(StateType.DoNotClose);
	}

	/// <summary>
	/// With no working view there is nothing to keep open, so closing is always allowed.
	/// </summary>
	public ClosingStateType CheckWhetherCanBeClosedProcess(AreaDungeonViewController.AreaDungeonViewType nextViewType)
	{
		if (workingView == null)
		{
			return ClosingStateType.CanBeClosed;
		}
		return workingView.CheckWhetherCanBeClosedProcess(nextViewType);
	}

	public void CheckedWhetherCanBeClosedProcess()
	{
		if (workingView != null)
		{
			workingView.CheckedWhetherCanBeClosedProcess();
		}
	}

	/// <summary>
	/// Asks the working view once per step until it gives a final answer. For example, the answers
	/// CheckWhetherCanBeClosed, CheckWhetherCanBeClosed, CanBeClosed take three steps and report
	/// true, while CannotBeClosed reports false. The view is then told that the check has ended,
	/// and result receives the outcome that CreateView reads as task.Result.
	/// </summary>
	public System.Collections.IEnumerator AskWhetherCanBeClosedProcess(AreaDungeonViewController.AreaDungeonViewType nextViewType, System.Action<bool> result)
	{
		// CheckToClose makes IsOpened false while the check runs, even though the old view is
		// still showing.
		ChangeState(StateType.CheckToClose);

		viewClosingStatus = ClosingStateType.CheckWhetherCanBeClosed;
		while (viewClosingStatus == ClosingStateType.CheckWhetherCanBeClosed)
		{
			viewClosingStatus = CheckWhetherCanBeClosedProcess(nextViewType);
			// ReSharper disable once ConfusingErrorFlow
			yield return null;
		}

		bool isSuccess = (viewClosingStatus == ClosingStateType.CanBeClosed);
		CheckedWhetherCanBeClosedProcess();

		if (result != null)
		{
			result(isSuccess);
		}
	}

	private void ClearWorkingView()
	{
		workingView = null;
	}

	private void ChangeState(StateType state)
	{
		stateType = state;
	}

	private StateType GetState()
	{
		return stateType;
	}

	/// <summary>
	/// Relies on enum order: ChangeFloorViewOpening + 1 is ChangeFloorViewOpened, and
	/// ChangeFloorViewClosing + 1 is ChangeFloorViewClosed.
	/// </summary>
	private StateType GetNextState()
	{
		return (StateType)((int)GetState() + 1);
	}
}
