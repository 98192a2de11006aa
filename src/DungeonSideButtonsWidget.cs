/*
 * Column of side buttons on the dungeon screen. Initialize routes each button's click to the
 * matching handler on the event interface. It also subscribes to route setting mode changes and
 * registers the unsubscription with AddDisposable. The Enabled properties read and write the
 * underlying buttons' isEnabled directly and keep no state of their own. The route toggle is
 * disabled when the mode is Locked. Otherwise it is enabled and its on state follows whether the
 * mode is Enabled.
 */
using UnityEngine;
using Solleren.TSS.Infrastructure;

public class DungeonSideButtonsWidget : EventDrivenBehavior
{
	[SerializeField]
	private NGUIButton sideButtonFloor;

	[SerializeField]
	private NGUIButton sideButtonBoost;

	[SerializeField]
	private NGUIButton sideButtonBack;

	[SerializeField]
	private NGUIButton sideButtonDeck;

	[SerializeField]
	private NGUIToggleButton sideButtonRoute;

	[SerializeField]
	private NGUIButton sideButtonReward;

	[SerializeField]
	private NGUIButton sideButtonHunt;

	[SerializeField]
	private NGUIButton sideButtonZoom;

	/// <summary>
	/// Each property passes straight through to its button, so the visible state and the property
	/// value always agree.
	/// </summary>
	public bool FloorButtonEnabled
	{
		get { return sideButtonFloor.Button.isEnabled; }
		set { sideButtonFloor.Button.isEnabled = value; }
	}

	public bool BoostButtonEnabled
	{
		get { return sideButtonBoost.Button.isEnabled; }
		set { sideButtonBoost.Button.isEnabled = value; }
	}

	public bool BackButtonEnabled
	{
		get { return sideButtonBack.Button.isEnabled; }
		set { sideButtonBack.Button.isEnabled = value; }
	}

	public bool RouteButtonEnabled
	{
		get { return sideButtonRoute.Button.isEnabled; }
		set { sideButtonRoute.Button.isEnabled = value; }
	}

	public bool RewardButtonEnabled
	{
		get { return sideButtonReward.Button.isEnabled; }
		set { sideButtonReward.Button.isEnabled = value; }
	}

	public bool HuntButtonEnabled
	{
		get { return sideButtonHunt.Button.isEnabled; }
		set { sideButtonHunt.Button.isEnabled = value; }
	}

	public bool ZoomButtonEnabled
	{
		get { return sideButtonZoom.Button.isEnabled; }
		set { sideButtonZoom.Button.isEnabled = value; }
	}

	/// <summary>
	/// Route setting state pushed in by the event interface through RouteSettingModeChanged.
	/// </summary>
	public enum RouteSettingMode
	{
		Disabled,
		Enabled,
		Locked
	}

	public void Initialize(IAreaDungeonSideButtonsEvent eventInterface)
	{
		sideButtonFloor.SetOnClickDelegate(eventInterface.OnSideButtonFloor);
		sideButtonBoost.SetOnClickDelegate(eventInterface.OnSideButtonBoost);
		sideButtonDeck.SetOnClickDelegate(eventInterface.OnSideButtonDeck);
		sideButtonRoute.SetOnClickDelegate(eventInterface.OnSideButtonRoute);
		sideButtonReward.SetOnClickDelegate(eventInterface.OnSideButtonReward);
		sideButtonHunt.SetOnClickDelegate(eventInterface.OnSideButtonHunt);
		sideButtonBack.SetOnClickDelegate(eventInterface.OnSideButtonBack);
		sideButtonZoom.SetOnClickDelegate(eventInterface.OnSideButtonZoom);

		// The handler must be removed when the widget is disposed; AddDisposable registers that
		// removal.
		eventInterface.RouteSettingModeChanged += OnRouteSettingModeChanged;

		AddDisposable(eventInterface, x => {
			x.RouteSettingModeChanged -= OnRouteSettingModeChanged;
		});
	}

	void OnRouteSettingModeChanged(RouteSettingMode mode)
	{
		// 経路設定が「探索中のみ」のときは探索中は無効、それ以外は探索中でも機能する

		// 探索中で、経路指定が「探索中の時だけ状態が有効」の場合
		if (mode == RouteSettingMode.Locked)
		{
			// Locked only disables the button and leaves the toggle's on state as it was.
			RouteButtonEnabled = false;
		}
		else
		{
			RouteButtonEnabled = true;
			// Example: Disabled gives an enabled button with the toggle off, and Enabled gives an
			// enabled button with the toggle on.
			sideButtonRoute.IsOn = mode == RouteSettingMode.Enabled;
		}
	}
}
