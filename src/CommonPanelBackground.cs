/*
 * Lays out a resizable panel frame: the title sits near the top-left corner, the close button near
 * the top-right, and any sliced or simple sprite on the same object is sized to width × height.
 * Setting Width, Height or Modal re-runs the layout, as do Awake and OnEnable. SetModal shows or
 * hides the modal screen and sizes the BoxCollider, either far larger than the panel when modal or
 * slightly inset to it otherwise.
 */
using UnityEngine;
using EZGUI;

using Solleren.TSS.Constant;

public class CommonPanelBackground : MonoBehaviour
{
	#region Components

	[SerializeField]
	private float width;

	[SerializeField]
	private float height;

	[SerializeField]
	private SpriteText title;

	[SerializeField]
	private UIButton closeButton;

	[SerializeField]
	private SimpleSprite modalScreen;

	[SerializeField]
	private bool sidePanel;

	[SerializeField]
	private bool modal;

	[SerializeField]
	private bool useCollider = true;

	#endregion

	#region Parameters

	private const float titleOffsetX = 26f;
	private const float titleOffsetY = 15f;
	private const float buttonOffsetX = 16f;
	private const float buttonOffsetY = 16f;
	private const float buttonSidePanelOffsetX = 3f;
	private const float colliderPadding = 10f;

	#endregion

	#region Properties

	public float Width
	{
		get { return width; }
		set
		{
			width = value;
			Reconstruction();
		}
	}

	public float Height
	{
		get { return height; }
		set
		{
			height = value;
			Reconstruction();
		}
	}

	public string Title
	{
		get { return title.Text; }
		set { title.Text = value; }
	}

	public UIButton CloseButton
	{
		get { return closeButton; }
	}

	public bool Modal
	{
		get { return modal; }
		set
		{
			modal = value;
			SetModal();
		}
	}

	#endregion Properties

	#region Methods

	void Awake()
	{
		Reconstruction();
	}


	void OnDestroy()
	{
		title = null;
		closeButton = null;
		modalScreen = null;
	}

	/// <summary>
	/// For width 400 and height 300, the title goes to (-174, 135) and the close button to (184,
	/// 134), or to (181, 134) with sidePanel, which adds 3 to the inset.
	/// </summary>
	void Reconstruction()
	{
		Vector3 localPosition = title.transform.localPosition;
		localPosition.x = -(width / 2f - titleOffsetX);
		localPosition.y = (height / 2f - titleOffsetY);
		title.transform.localPosition = localPosition;

		Vector3 buttonLocalPositon = closeButton.transform.localPosition;
		float buttonOffset = sidePanel ? buttonSidePanelOffsetX + buttonOffsetX : buttonOffsetX;
		buttonLocalPositon.x = (width / 2f - buttonOffset);
		buttonLocalPositon.y = (height / 2f - buttonOffsetY);
		closeButton.transform.localPosition = buttonLocalPositon;

		UISlicedSprite slicedSprite = gameObject.GetComponent<UISlicedSprite>();
		if (slicedSprite != null)
		{
			slicedSprite.SetSize(width, height);
		}

		SimpleSprite simpleSprite = gameObject.GetComponent<SimpleSprite>();
		if (simpleSprite != null)
		{
			simpleSprite.SetSize(width, height);
		}

		SetModal();
	}

	void OnEnable()
	{
		Reconstruction();

		SetModal();
	}

	void SetModal()
	{
		modalScreen.Hide(!modal);
		Utility.SetActiveRecursively(modalScreen.gameObject, modal);

		// A BoxCollider must exist on this object, since it is touched even when useCollider is
		// false.
		BoxCollider collider = GetComponent<BoxCollider>();

		if (useCollider)
		{
			collider.enabled = true;

			if (modal)
			{
				collider.size = new Vector3(4800f, 3200f, 0.01f);
			}
			else
			{
				// The collider is inset by 10 overall, e.g. a 400 × 300 panel gets a 390 × 290
				// collider.
				collider.size = new Vector3(width - colliderPadding, height - colliderPadding, 0.01f);
			}
		}
		else
		{
			collider.enabled = false;
		}
	}

	#endregion Methods
}
