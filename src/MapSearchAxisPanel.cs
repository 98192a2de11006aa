/*
 * Lets the player type X and Y tile coordinates, clamps them to the map range and moves the map
 * camera there; the entries are mirrored to a minimap pin in both directions, and a bookmark list
 * can be opened. Initialize must run once before use: it stores the controller and the dismiss
 * callback, hooks the minimap and installs clamps and handlers. SetAxisData then gives the range
 * and starting values each time the panel is shown.
 */
using UnityEngine;
using EZGUI;
using System;
using Solleren.TSS.Models; 

public class MapSearchAxisPanel : MonoBehaviour
{
	[SerializeField] private UIPanelManager uiPanelManager;
	[SerializeField] private UIBistateInteractivePanel bookmarkListPanel;
	[SerializeField] private SpriteText comment;
	[SerializeField] private CommonPanelBackground background;
	[SerializeField] private CommonUITextField inputTextX;
	[SerializeField] private CommonUITextField inputTextY;
	[SerializeField] private SpriteText xLabel;
	[SerializeField] private SpriteText yLabel;
	[SerializeField] private UIButton moveAxisButton;
	[SerializeField] private UIButton openBookmarkButton;
	[SerializeField]public GameObject MiniMap;

	private MapControllerBase mapController;
	private int _maxTileIndex;
	private int _axisX;
	private int _axisY;

    private MiniMapView miniMapView;
    private UITextField txtInputX;
    private UITextField txtInputY;

    private System.Action DismissOpenPanels;

    /// <summary>
    /// True only while a pin move writes into the text fields, so the resulting value-changed
    /// callbacks do not push the pin back.
    /// </summary>
    private bool posChangedFromMapPin = false;

	void Awake()
	{
		inputTextX.GetComponent<UITextField>().type = TouchScreenKeyboardType.NumberPad;
		inputTextY.GetComponent<UITextField>().type = TouchScreenKeyboardType.NumberPad;
	}

	public void Initialize(MapControllerBase mapController, System.Action dismissPanels)
	{
		this.mapController = mapController;
        this.DismissOpenPanels = dismissPanels;

        if (this.MiniMap != null)
        {
            this.miniMapView = this.MiniMap.GetComponent<MiniMapView>();
            this.miniMapView.MapPinLocationChanged += this.MapPinLocationChanged;
        }

		// The clamp reads _maxTileIndex when it runs, so it follows the latest SetAxisData; with a
		// range of 300, input 450 becomes 300 and -500 becomes -300, and before any SetAxisData
		// every value clamps to 0.
		inputTextX.CoerceIntValue = (x => Math.Max(Math.Min(x, _maxTileIndex), -_maxTileIndex));
		inputTextY.CoerceIntValue = (y => Math.Max(Math.Min(y, _maxTileIndex), -_maxTileIndex));
        // The value-changed handlers are hooked only when a minimap exists, because OnValueChanged
        // calls into miniMapView.
        if (this.miniMapView != null)
        {
            this.txtInputX = inputTextX.GetComponent<UITextField>();
            this.txtInputY = inputTextY.GetComponent<UITextField>();
            this.txtInputX.AddValueChangedDelegate(this.OnValueChanged);
            this.txtInputY.AddValueChangedDelegate(this.OnValueChanged);
        }

		background.CloseButton.SetInputDelegate(OnCloseButton);

		xLabel.Text = "X";
		yLabel.Text = "Y";
		background.Title = TermDefinition.Instance.Header_InputAxis;

		moveAxisButton.Text = TermDefinition.Instance.Move;
		comment.Text = "[#24162A]" + TermDefinition.Instance.MoveToInputAxisPoint;
		moveAxisButton.SetInputDelegate(OnMoveAxisButton);

        // Without a bookmark panel the bookmark button gets no text or handler, and OnEnable hides
        // it.
        if (this.bookmarkListPanel != null)
        {
		    openBookmarkButton.Text = TermDefinition.Instance.Bookmark;
		    openBookmarkButton.SetInputDelegate(OnOpenBookmarkButton);

		    bookmarkListPanel.GetComponent<BookmarkListView>().Initialize(dismissPanels, mapController);
        }
	}

	void OnEnable()
	{
		if (bookmarkListPanel == null)
		{
			openBookmarkButton.Hide(true);
		}
	}
	
	public void SetAxisData(int maxTileIndex, int x, int y)
	{
		_maxTileIndex = maxTileIndex;

		inputTextX.SetText(x.ToString());
		inputTextY.SetText(y.ToString());

		if (bookmarkListPanel != null)
		{
			// The bookmark button is usable only when at least one bookmark is stored.
			openBookmarkButton.controlIsEnabled = (mapController.MapModel.GetAllBookmark().Count != 0);
		}
	}

    private void OnValueChanged(IUIObject obj)
    {
        int inputX = 0;
        int inputY = 0;
        // TryParse leaves 0 on failure, so an empty or partly typed field such as "-" moves the
        // pin to 0.
        int.TryParse(this.txtInputX.Text, out inputX);
        int.TryParse(this.txtInputY.Text, out inputY);
        if (!this.posChangedFromMapPin)
        {
            this.miniMapView.SetPinPosition(new Solleren.TSS.Models.Point(inputX, inputY));
        }
    }

	void OnMoveAxisButton(ref POINTER_INFO ptr)
	{	
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			int x = inputTextX.IntValue;
			int y = inputTextY.IntValue;

			Solleren.TSS.Models.Point destPosition = new Solleren.TSS.Models.Point(x, y);

			// The tile point, camera and blink frame are all set to the clamped values; the
			// whole-map view is found by object name at tap time, so an active object named
			// "MapWholeView" must exist.
			mapController.MapModel.CurrentTilePoint = destPosition;
			mapController.SetCameraPosition(destPosition);

			MapWholeView mapWholeView = (GameObject.Find("MapWholeView")).GetComponent<MapWholeView>();
			mapWholeView.SetBlinkFrame(destPosition);

			if (DismissOpenPanels != null)
			{
				DismissOpenPanels();
			}
		}
	}

	void OnOpenBookmarkButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			BookmarkListView bookmarkListView = bookmarkListPanel.GetComponent<BookmarkListView>();

			bookmarkListView.UpdateBookmarkListView(mapController.MapModel.GetAllBookmark());

			uiPanelManager.BringIn(bookmarkListPanel);
		}
	}

	void OnCloseButton(ref POINTER_INFO ptr)
	{	
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (DismissOpenPanels != null)
			{
				DismissOpenPanels();
			}
		}
	}

    /// <summary>
    /// Sets the flag around both SetText calls so that, if they raise value-changed, OnValueChanged
    /// skips the pin update.
    /// </summary>
    private void MapPinLocationChanged(Vector2 pos)
    {
        this.posChangedFromMapPin = true;
        this.inputTextX.SetText(pos.x.ToString());
        this.inputTextY.SetText(pos.y.ToString());
        this.posChangedFromMapPin = false;
    }
}
