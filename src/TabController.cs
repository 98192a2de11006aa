/*
 * Tracks which tab button is selected through a reactive index. Each added button's click writes
 * its list position into TabIndex, and a subscription made in Awake marks only that button as
 * selected. Awake must run before AddTabButton or ResetTabButtons, since both use the list and
 * property it creates.
 */
using UnityEngine;
using System.Collections.Generic;
using UniRx;

/// <summary>
/// Tab Controller
/// </summary>
public class TabController : MonoBehaviour {

	//-------------------------------------------
	//  Consts
	//-------------------------------------------

	public const int DefaultTabIndex = -1; // No selection;

	//-------------------------------------------
	//  Variables
	//-------------------------------------------

	public ReactiveProperty<int> TabIndex { get; private set; }
	public bool Locked { get; set; }

	List<ITabButton> buttons;

	//-------------------------------------------
	//  Event
	//-------------------------------------------
	public void AddTabButton(ITabButton button) {
		buttons.Add(button);

		// The index is captured per button at registration, so the order of AddTabButton calls
		// sets the tab numbers.
		int index = buttons.Count - 1;
		button.OnClick += () => {
			// While Locked is set, clicks leave the index untouched.
			if( Locked )
				return;

			TabIndex.Value = index;
		};
	}

	public void ResetTabButtons() {
		buttons.Clear();
		// Going back to -1 leaves each button's Selected flag as it was, because the subscriber
		// returns early for that value.
		TabIndex.Value = DefaultTabIndex;
	}

	//-------------------------------------------
	//  MonoBehaviour method
	//-------------------------------------------
	void Awake () {
		buttons = new List<ITabButton>();

		TabIndex = new ReactiveProperty<int>(DefaultTabIndex);
		TabIndex.Subscribe (tabIndex => {
			CustomDebug.Log(string.Concat("Tab Index: ", tabIndex), "#00ff00");

			if(tabIndex == DefaultTabIndex)
				return;

			for(int i = 0; i < buttons.Count; i++) {
				buttons[i].Selected = tabIndex == i;
			}
		}).AddTo (this);
	}
}
