/*
 * Dialog that lets the player choose between two bookmark types. Awake sets the default texts and
 * wires the buttons; Display shows the dialog with caller texts and stores one callback per
 * button. Each button hides the dialog first and then runs its callback, while the close button
 * hides it and drops both callbacks.
 */
using UnityEngine;
using EZGUI;
using System;

public class BookmarkTypeSelectDialog : MonoBehaviour
{
	[SerializeField]
	private UIButton leftButton;
	[SerializeField]
	private UIButton rightButton;
	[SerializeField]
	private SpriteText description;
	[SerializeField]
	private CommonPanelBackground background;
	
	private Action onButtonLeft;
	private Action onButtonRight;
	
	/// <summary>
	/// msg needs at least three entries: the description, then the left button text, then the right
	/// button text.
	/// </summary>
	public void Display(string[] msg, Action onButtonLeft, Action onButtonRight)
	{
		Utility.SetActiveRecursively(gameObject, true);
		description.Text = msg[0];
		leftButton.Text = msg[1];
		rightButton.Text = msg[2];
		this.onButtonLeft = onButtonLeft;
		this.onButtonRight = onButtonRight;
	}
	
	public void EnablePersonalBookmarkButton(bool enabled)
	{
		leftButton.controlIsEnabled = enabled;
	}
	
	public void EnableAllianceBookmarkButton(bool enabled)
	{
		rightButton.controlIsEnabled = enabled;
	}
	
	/// <summary>
	/// These defaults stay in place until Display replaces them.
	/// </summary>
	void Awake()
	{
		description.Text = TermDefinition.Instance.ChooseBookmarkType;
		leftButton.Text = TermDefinition.Instance.BookmarkTypeAlliance;
		rightButton.Text = TermDefinition.Instance.BookmarkTypePersonal;
		background.CloseButton.SetInputDelegate(OnCloseButton);
		leftButton.SetInputDelegate(OnLeftButton);
		rightButton.SetInputDelegate(OnRightButton);
		// Set as modal so the dialog blocks input to what is behind it.
		background.Modal = true;
	}
	
	void OnCloseButton(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Utility.SetActiveRecursively(gameObject, false);
			// Dropping the callbacks means no action from this display can run after closing; the
			// next Display sets new ones.
			onButtonLeft = null;
			onButtonRight = null;
		}
	}
	
	void OnLeftButton(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Hidden before the callback runs, so a callback that shows the dialog again is not
			// undone.
			Utility.SetActiveRecursively(gameObject, false);
			if(onButtonLeft != null)
			{
				onButtonLeft();
			}
		}
	}
	
	void OnRightButton(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Utility.SetActiveRecursively(gameObject, false);
			if(onButtonRight != null)
			{
				onButtonRight();
			}
		}
	}
}
