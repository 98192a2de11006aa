/*
 * Drives the box-lottery top panel. Initialize wires the four buttons and stores the page opener
 * and lot controller. Open then shows the panel, subscribes to the result view's box-empty
 * notification, refreshes everything from GameModel.Current's BoxLotInfo through SetParams, and
 * checks at once whether the empty-box dialog is due. SetParams fills in the header name and tint,
 * the button labels and enabled states, one remaining-count row per rarity, and the box image
 * chosen by lot type. Rows are built on the first refresh after opening and only updated after
 * that; Close unsubscribes and destroys them, so the next Open rebuilds them.
 */
using Solleren.TSS.Models.Lot;
using EZGUI;
using System;
using System.Collections.Generic;
using UnityEngine;

public class BoxLotTopView : MonoBehaviour
{
	#region AssetBundleName
	/// <summary>
	/// Asset bundle names passed to imageSprite.LoadImage; LoadImage picks one by box lot type.
	/// </summary>
	private const string AssetBundleName_PlatinumBox = "boxlotto_platinumbox";
	private const string AssetBundleName_GoldBox = "boxlotto_goldbox";
	private const string AssetBundleName_SilverBox = "boxlotto_silverbox";
	#endregion

	#region BoxColorCode
	/// <summary>
	/// Markup prefixes that SetLotName puts in front of the lineup name, so the header text takes
	/// the box's tint.
	/// </summary>
	private const string platinumBoxColorCode = "[#ffffff]";
	private const string goldBoxColorCode = "[#f9f182]";
	private const string silverBoxColorCode = "[#c6c6c6]";
	#endregion

	#region HeaderIconViewColor
	/// <summary>
	/// Tints that SetLotName gives to headerIcon, one per box type.
	/// </summary>
	private readonly Color platinumBoxIconColor = new Color(255f, 255f, 255f);
	private readonly Color goldBoxIconColor = new Color(255f, 252f, 162f);
	private readonly Color silverBoxIconColor = new Color(210f, 210f, 210f);
	#endregion

	#region RemainingCardViewBasePos&Interval
	/// <summary>
	/// Vertical layout of the remaining-count rows: the first row sits at the base Y and each later
	/// row moves by the interval. Four rows (no Legend) sit at 80, 45, 10 and -25; five rows sit at
	/// 88, 58, 28, -2 and -32.
	/// </summary>
	private readonly float remainingCardItemBasePosYForFourth = 80f;
	private readonly float remainingCardItemIntervalPosYForFourth = -35f;
	private readonly float remainingCardItemBasePosYForFifth = 88f;
	private readonly float remainingCardItemIntervalPosYForFifth = -30f;
	#endregion

	#region SerializeField
	[SerializeField]
	private AssetBundleSprite imageSprite;
	[SerializeField]
	private SpriteText boxLotName;
    [SerializeField]
    private SimpleSprite headerIcon;
    [SerializeField]
    private SpriteText remainingCardLabel;
    [SerializeField]
    private UIButton drawButton;
    [SerializeField]
    private UIButton reamDrawButton;
    [SerializeField]
    private UIButton changeBoxButton;
	[SerializeField]
	private UIButton lineupButton;
	/// <summary>
	/// Instantiated under this object on first use by ShowChangingBoxDialog and then reused.
	/// </summary>
	[SerializeField]
	private GameObject boxLotChangeViewPrefab;
	/// <summary>
	/// Prefab for each remaining-count row, instantiated under remainingRarityListViewRoot.
	/// </summary>
	[SerializeField]
	private GameObject remainingCardViewPrefab;
	[SerializeField]
	private GameObject remainingRarityListViewRoot;
    #endregion

	#region Cache
	/// <summary>
	/// Stored by Initialize. ShowChangingBoxDialog passes its OpenChangingBox to the change view,
	/// and OnLineupButton ignores taps while it is null.
	/// </summary>
	private BoxLotView.PageOpener pageOpener;
	private LotController lotController;
	private BoxLotChangeView boxLotChangeView;
	/// <summary>
	/// Rows in creation order, which matches rarityList order; UpdateRemainingCardViewList pairs
	/// each row with a rarity by that position. An empty list is what makes CheckRemainingCardView
	/// build new rows.
	/// </summary>
	private List<RemainingCardView> remainingCardViewList = new List<RemainingCardView>();
	/// <summary>
	/// Set false in Awake and true at the end of Initialize.
	/// </summary>
	public bool Initialized { get; private set; }
	#endregion

	void Awake()
	{
		Initialized = false;
	}

	/// <summary>
	/// Must run before Open, because Open and every button handler use the lotController and
	/// pageOpener stored here.
	/// </summary>
	public void Initialize(BoxLotView.PageOpener opener, LotController controller)
	{
		lotController = controller;

		drawButton.SetInputDelegate(OnDrawButton);
		reamDrawButton.SetInputDelegate(OnReamDrawButton);
		changeBoxButton.SetInputDelegate(OnChangeBoxButton);
		lineupButton.SetInputDelegate(OnLineupButton);

		pageOpener = opener;

		// Static caption only; the per-rarity counts come from the RemainingCardView rows.
		remainingCardLabel.Text = TermDefinition.Instance.RemainingCardCount;

		Initialized = true;
	}

	public void Open()
	{
		Utility.SetActiveRecursively(gameObject, true);
		// Hides a change view left from an earlier opening, which SetActiveRecursively above would
		// otherwise have shown along with the rest of the panel.
		if (boxLotChangeView != null) Utility.SetActiveSelf(boxLotChangeView.gameObject, false);

		// Removing the handler before adding it keeps a single subscription even if Open runs
		// twice without Close.
		lotController.LotResultView.BoxEmptyNotification -= ShowBoxEmptyDialog;
		lotController.LotResultView.BoxEmptyNotification += ShowBoxEmptyDialog;

		SetParams();

		// Runs the empty-box check once on opening, so an empty box that still has changes left
		// shows the dialog without waiting for a notification.
		this.ShowBoxEmptyDialog();
	}

	public void Close()
	{
		// Unsubscribed so that a closed panel no longer raises the dialog after later results.
		lotController.LotResultView.BoxEmptyNotification -= ShowBoxEmptyDialog;

		// Rows are destroyed rather than hidden, so the next Open builds them again for the rarity
		// list current at that time.
		ClearRemainingCardView();
		Utility.SetActiveRecursively(gameObject, false);
	}

	#region BoxLotButtons
	/// <summary>
	/// Reads the model at tap time, so after a box change the new box's LotType is the one drawn.
	/// </summary>
	private void OnDrawButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			var boxLotInfo = Solleren.TSS.Models.GameModel.Current.Lot.LotInfo.BoxLotInfo;
			lotController.DrawBoxLot(boxLotInfo.BoxLot.LotType, LotKind.BoxLot, null, pageOpener);
		}
	}

	/// <summary>
	/// Same path as OnDrawButton but passes the box's ReamLotType.
	/// </summary>
	private void OnReamDrawButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			var boxLotInfo = Solleren.TSS.Models.GameModel.Current.Lot.LotInfo.BoxLotInfo;
			lotController.DrawBoxLot(boxLotInfo.BoxLot.ReamLotType, LotKind.BoxLot, null, pageOpener);
		}
	}

	private void OnChangeBoxButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.ShowChangingBoxDialog();
		}
	}

	private void OnLineupButton(ref POINTER_INFO ptr)
	{
		// Taps do nothing when Initialize received a null opener.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && pageOpener != null)
		{
			pageOpener.OpenLineup();
		}
	}
	#endregion

	/// <summary>
	/// Shows the dialog only when the box has no cards and at least one change remains. For
	/// example, CardCount 0 and BoxChangeCount 2 put 2 into the term's format string; with
	/// BoxChangeCount 0 nothing is shown. Pressing OK closes the dialog and goes on to the
	/// change-box dialog.
	/// </summary>
	private void ShowBoxEmptyDialog()
	{
		var gm = Solleren.TSS.Models.GameModel.Current;
		var lm = gm.Lot;
		var info = lm.LotInfo.BoxLotInfo;
		if (info.BoxLot.CardCount == 0 && 0 < info.BoxChangeCount)
		{
			var text = string.Format(TermDefinition.Instance.BoxLotEmptyDialog, info.BoxChangeCount);
			// Adds the notification after a blank line, in red markup.
			text += "\n\n[#FF3C3C]" + TermDefinition.Instance.BoxLotBoxEmptyNotification;
			gm.ShowDialog(text,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok,
            (string f) =>
            {
                 Solleren.TSS.Models.GameModel.Current.CloseDialog();
                 this.ShowChangingBoxDialog();
                 return;
            }, null),
            null);
		}
	}

	private void ShowChangingBoxDialog()
	{
		var lotInfo = Solleren.TSS.Models.GameModel.Current.Lot.LotInfo.BoxLotInfo;
		// Created once and kept; Open hides it again rather than destroying it.
		if (boxLotChangeView == null)
		{
			boxLotChangeView = Utility.InstantiateGetComponent<BoxLotChangeView>(gameObject, boxLotChangeViewPrefab);
		}
		boxLotChangeView.Open();
		// The change view gets the current box info, plus the opener's OpenChangingBox as its
		// callback.
		boxLotChangeView.SetParams(lotInfo, pageOpener.OpenChangingBox);
	}

    /// <summary>
    /// Looks up the lineup master for the type to get its display name, then sets the icon tint and
    /// name prefix for the box type. A type outside the three cases leaves both unchanged.
    /// </summary>
    private void SetLotName(int boxLotType)
    {
		var gm = Solleren.TSS.Models.GameModel.Current;
		var lotMaster = gm.Master.GetLineupMaster(boxLotType);

		switch ((Solleren.TSS.Models.Lot.BoxLotType)boxLotType)
		{
			case Solleren.TSS.Models.Lot.BoxLotType.PlatinumBoxLot:
				headerIcon.SetColor(platinumBoxIconColor);
				boxLotName.Text = platinumBoxColorCode + lotMaster.Name;
				break;
			case Solleren.TSS.Models.Lot.BoxLotType.GoldBoxLot:
				headerIcon.SetColor(goldBoxIconColor);
				boxLotName.Text = goldBoxColorCode + lotMaster.Name;
				break;
			case Solleren.TSS.Models.Lot.BoxLotType.SilverBoxLot:
				headerIcon.SetColor(silverBoxIconColor);
				boxLotName.Text = silverBoxColorCode + lotMaster.Name;
				break;
		}
    }

    #region SetParams
    /// <summary>
    /// Returns without touching any widget when there is no current box. A box that still has cards
    /// enables both draw buttons. The change button is enabled only when BoxChangeCount is above
    /// zero, and its label shows that count.
    /// </summary>
    public void SetParams()
    {
        var boxLotInfo = Solleren.TSS.Models.GameModel.Current.Lot.LotInfo.BoxLotInfo;
        var lot = boxLotInfo.BoxLot;
        if (lot == null) return;
        var changeCount = boxLotInfo.BoxChangeCount;
        bool canDraw = !lot.IsEmpty();
        bool canChange = changeCount > 0;

        SetLotName(lot.LotType);
        drawButton.Text = lot.GetDrawButtonText();
        reamDrawButton.Text = lot.GetReamDrawButtonText();
        changeBoxButton.Text = string.Format(TermDefinition.Instance.ChangeBoxLot, changeCount);

        drawButton.controlIsEnabled = canDraw;
        reamDrawButton.controlIsEnabled = canDraw;
        changeBoxButton.controlIsEnabled = canChange;

        CheckRemainingCardView();

        LoadImage(lot.LotType, lot.ImageUrl);
    }

    /// <summary>
    /// The rarity list always holds GeruRare, UltraRare, SuperRare and Rare in that order. Legend
    /// is added only when the master data has it, and the list is sorted only in that case.
    /// </summary>
    private void CheckRemainingCardView()
    {
        var boxLot = Solleren.TSS.Models.GameModel.Current.Lot.LotInfo.BoxLotInfo.BoxLot;
        bool existLegend = false;
        var rarityList = new List<Solleren.TSS.RPC.Rarity>()
        {
            Solleren.TSS.RPC.Rarity.GeruRare,
            Solleren.TSS.RPC.Rarity.UltraRare,
            Solleren.TSS.RPC.Rarity.SuperRare,
            Solleren.TSS.RPC.Rarity.Rare
        };
        if (Solleren.TSS.Models.GameModel.Current.Master.ExistsRarity(Solleren.TSS.RPC.Rarity.Legend))
        {
            existLegend = true;
            rarityList.Add(Solleren.TSS.RPC.Rarity.Legend);
            // Comparing b minus a sorts the Rarity values in descending numeric order.
            rarityList.Sort((a, b) => (int)b - (int)a);
        }
        
        // An empty list means this is the first refresh since Open or Close, so rows are built;
        // otherwise the existing rows are refreshed in place.
        if (remainingCardViewList.Count <= 0)
        {
            GenerateRemainingCardViewList(boxLot, rarityList, existLegend);
        }
        else
        {
            UpdateRemainingCardViewList(boxLot, rarityList, existLegend);
        }
    }

    /// <summary>
    /// Builds one row per rarity at basePosY + interval * index, holding that rarity's remaining
    /// and maximum counts. For example, with Legend the third row (index 2) sits at 88 + (-30 * 2)
    /// = 28.
    /// </summary>
    private void GenerateRemainingCardViewList(Solleren.TSS.RPC.BoxLot boxLot, List<Solleren.TSS.RPC.Rarity> rarityList, bool isExistLegend)
    {
        int index = 0;
        float basePosY = isExistLegend ? remainingCardItemBasePosYForFifth : remainingCardItemBasePosYForFourth;
        float interval = isExistLegend ? remainingCardItemIntervalPosYForFifth : remainingCardItemIntervalPosYForFourth;
        foreach (var rarity in rarityList)
        {
            int remainingCount = boxLot.GetRemainingCardCountByRarity(rarity);
            int maxCount = boxLot.GetCardMaxCountByRarity(rarity);
            var remainingCardView = Utility.InstantiateGetComponent<RemainingCardView>(
                remainingRarityListViewRoot, remainingCardViewPrefab);
            remainingCardView.transform.localPosition = new Vector3(0f, basePosY + interval * index, -0.5f);
            remainingCardView.SetParams(rarity, remainingCount, maxCount);
            remainingCardViewList.Add(remainingCardView);

            index++;
        }
    }

    /// <summary>
    /// Reassigns rarity and counts to the existing rows by position, without adding, removing or
    /// moving any row. rarityList must have at least as many entries as there are rows, because
    /// each row reads rarityList[index].
    /// </summary>
    private void UpdateRemainingCardViewList(Solleren.TSS.RPC.BoxLot boxLot, List<Solleren.TSS.RPC.Rarity> rarityList, bool isExistLegend)
    {
        int index = 0;
        foreach (var remainingCardView in remainingCardViewList)
        {
            var rarity = rarityList[index];
            int remainingCount = boxLot.GetRemainingCardCountByRarity(rarity);
            int maxCount = boxLot.GetCardMaxCountByRarity(rarity);

            remainingCardView.SetParams(rarity, remainingCount, maxCount);
            index++;
        }
    }

    /// <summary>
    /// Each row's Destroy removes its GameObject; the list is then emptied so the next refresh
    /// builds new rows.
    /// </summary>
    private void ClearRemainingCardView()
    {
        foreach (var remainingCardView in remainingCardViewList)
        {
            remainingCardView.Destroy();
        }
        remainingCardViewList.Clear();
    }

    /// <summary>
    /// Maps the lot type to a bundle name and loads imageName from that bundle. An unknown type
    /// logs an error and leaves the current image in place.
    /// </summary>
    public void LoadImage(int type, string imageName)
    {
        string assetName = string.Empty;
        switch ((Solleren.TSS.Models.Lot.BoxLotType)type)
        {
            case Solleren.TSS.Models.Lot.BoxLotType.PlatinumBoxLot:
                assetName = BoxLotTopView.AssetBundleName_PlatinumBox;
                break;
            case Solleren.TSS.Models.Lot.BoxLotType.GoldBoxLot:
                assetName = BoxLotTopView.AssetBundleName_GoldBox;
                break;
            case Solleren.TSS.Models.Lot.BoxLotType.SilverBoxLot:
                assetName = BoxLotTopView.AssetBundleName_SilverBox;
                break;
            default:
                Debug.LogError("AssetBundle NotFound. Unknown BoxLotType...");
                return;
        }

        imageSprite.LoadImage(assetName, imageName, null);
    }
    #endregion
}
