/*
 * Shows the pull-to-load indicator for the chat list in one of three states. Default shows the
 * idle prompt with the arrow tween played forward, Dragging shows a different prompt with the
 * tween reversed, and Loading shows the loading text with the spinner.
 */
using UnityEngine;
using Solleren.TSS.Models;

public class ChatPagerView : NGUIBase
{
	public enum PagingState
	{
		Default = 0,
		Dragging,
		Loading
	}

	[SerializeField]
	private UILabel				message;
	[SerializeField]
	UISprite					arrow;
	[SerializeField]
	UISprite					loadingIcon;
	[SerializeField]
	private UITweener			arrowRotationTween;

	public PagingState			CurrentPagingState{ get; private set; }

	void Awake()
	{
		name = "_ChatPager";
		// -1 is not a defined state, so the following ChangeState(Default) passes the equality
		// check and sets up the widgets.
		CurrentPagingState = (PagingState)(-1);
		ChangeState(PagingState.Default);
	}

	public void ChangeState(PagingState state)
	{
		// Repeating the current state returns early, so the arrow tween is not replayed.
		if(CurrentPagingState == state)
		{
			return;
		}

		CurrentPagingState = state;
		// Both icons are hidden first, so each case turns on only the icon it needs.
		arrow.gameObject.SetActive(false);
		loadingIcon.gameObject.SetActive(false);

		switch(state)
		{
			case PagingState.Default:
				message.text = TermDefinition.Instance.ChatPagerDefaultMessage;
				arrow.gameObject.SetActive(true);
				arrowRotationTween.PlayForward();
				break;
			case PagingState.Dragging:
				message.text = TermDefinition.Instance.ChatPagerDraggingMessage;
				arrow.gameObject.SetActive(true);
				arrowRotationTween.PlayReverse();
				break;
			case PagingState.Loading:
				message.text = TermDefinition.Instance.ChatPagerLoadingMessage;
				loadingIcon.gameObject.SetActive(true);
				break;
		}
	}
}
