/// <summary>
/// Button whose visible sprite follows a state set from outside: Hover shows the hover sprite as
/// the normal one, and any other state restores the normal sprite captured in Awake.
/// </summary>
public class RadioPagerButtonForNGUI : NGUIButton
{
	public int index = -1;

	private string normalSprite;

	private string hoverSprite;

	private string pressedSprite;

	private string disabledSprite;

	private void Awake()
	{
		normalSprite = Button.normalSprite;
		hoverSprite = Button.hoverSprite;
		pressedSprite = Button.pressedSprite;
	    disabledSprite = Button.disabledSprite;
	}

	public void SetState(UIButtonColor.State state)
	{
	    Button.state = state;
		UIButtonColor.State uIState = state;
		switch (uIState)
		{
		case UIButtonColor.State.Hover:
			Button.normalSprite = hoverSprite;
			break;
		default:
			Button.normalSprite = normalSprite;
			break;
		}
	}
}
