/*
 * Shows or hides one detail-view button by the view state, using a list of states set in the
 * inspector. Initialize hides it, and Display shows it only for a listed state other than None.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class MapTileDetailButton : MonoBehaviour
{
	[SerializeField]
	private CommonUIButton _button;

	public CommonUIButton Button
	{
		get
		{
			return _button;
		}
	}

	[SerializeField]
	private bool isEnableAlways;

	public bool IsEnableAlways
	{
		get
		{
			return isEnableAlways;
		}
	}

	[SerializeField]
	private List<MapDetailViewState> buttonEnableStateList = new List<MapDetailViewState>();

	private void State()
	{
		if (_button == null)
		{
			_button = GetComponent<CommonUIButton>();
			if (_button == null)
			{
				_button = this.gameObject.GetComponentInChildren<CommonUIButton>();
			}
		}
	}
	
	public void Initialize()
	{
		if (_button != null)
		{
			_button.Hide(true);
		}
	}

	public bool CheckDisplay(MapDetailViewState state)
	{
		// FirstOrDefault returns the state on a match and the enum's zero value on a miss, so for
		// a zero-valued state the result is true whether or not the list holds it.
		return
			buttonEnableStateList
			.FirstOrDefault(x => x == state)
			== state
			;
	}

	public void Display(MapDetailViewState state)
	{
		// Without a button it only logs and returns, changing nothing.
		if (_button == null)
		{
			Debug.Log(this.name + "<EZGUI.UIButton> is null");
			return;
		}

		if (state != MapDetailViewState.None && buttonEnableStateList.Contains(state))
		{
			_button.Hide(false);
		}
		else
		{
			_button.Hide(true);
		}
	}
}
