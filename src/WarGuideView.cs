/*
 * Shows a guide panel whose pages are textures loaded from an asset bundle, either stacked in one
 * scroll list or shown one at a time with previous and next buttons. Open loads the bundle
 * asynchronously under a busy indicator, builds list items from a prefab, then appends a footer
 * whose buttons drive paging and open the help scene; later calls to Open reuse the built list. In
 * paged mode one sprite is reused and RefreshScrollList swaps its texture according to pageIndex.
 * Close hides the panel and fires the close callback once.
 */
using System;
using UnityEngine;

using Solleren.TSS.Models;

using EZGUI;

public class WarGuideView : MonoBehaviour
{
    #region Inspector
    [SerializeField]
    private CommonUIScrollList scrollList;
    [SerializeField]
    private GameObject guideListItemPrefab;
    [SerializeField]
    private GameObject warGuideFooterButtonListItemViewPrefab;
    [SerializeField]
    private CommonPanelBackground background;
    #endregion

    /// <summary>
    /// Created by AddFooterButton after the first load and reused by later calls to Open.
    /// </summary>
    private WarGuideFooterButtonListItemView warGuideFooterButtonListItemView;

    private Action onClose;
    public WarGuideType GuideType { get; set; }

    /// <summary>
    /// pageIndex is 1-based and kept within 1..pageNum; pageNum is the texture count in paged mode
    /// and stays 0 otherwise.
    /// </summary>
    private bool multiPage;
    private int pageIndex = 1;
    private int pageNum;

    /// <summary>
    /// In paged mode, the single sprite reused for every page and all the loaded textures.
    /// </summary>
    private AssetBundleSprite sprite;
    private Texture2D[] textures;

    /// <summary>
    /// The title is read from GuideType here, so GuideType has to be set before the first frame in
    /// which the object is active.
    /// </summary>
    private void Start()
    {
        background.CloseButton.SetInputDelegate(OnCloseButton);
        background.Title = GetBackgroundTitle();
    }

    public virtual void Open(string assetBundleName, Action closeAction, bool multiPage)
    {
        // A null callback keeps any callback left by an earlier Open.
        if (closeAction != null)
        {
            onClose = closeAction;
        }
        this.multiPage = multiPage;

        // A list built by an earlier Open is only shown again; paged mode goes back to page 1.
        if (scrollList.Count > 0)
        {
            Utility.SetActiveRecursively(gameObject, true);
            warGuideFooterButtonListItemView.MultiPage = multiPage;
            if (multiPage)
            {
                pageIndex = 1;
                RefreshScrollList();
            }
            return;
        }

        // With no bundle name and no built list, nothing is loaded and the panel stays as it is.
        if (string.IsNullOrEmpty(assetBundleName))
        {
            return;
        }

        // The indicator is ended inside each load callback, after the panel is shown.
        GameModel.Current.IndicatorController.BeginIndicator();
        if (multiPage)
        {
            GameModel.Current.AssetLoader.GetAssetBundle(assetBundleName, (assetBundle) =>
            {
                // The textures are kept so that page changes need no reload; the first texture
                // becomes page 1.
                this.textures = assetBundle.LoadAllAssets<Texture2D>();
                this.pageNum = this.textures.Length;
                var listItem = Instantiate(guideListItemPrefab);
                sprite = listItem.GetComponentInChildren<AssetBundleSprite>();
                sprite.gameObject.SetActive(false);
                SetTexture(this.textures[0]);
                scrollList.AddItem(listItem);
                Utility.SetActiveRecursively(gameObject, true);
                AddFooterButton();
                GameModel.Current.IndicatorController.EndIndicator();
            });
        }
        else
        {
            GameModel.Current.AssetLoader.GetAssetBundle(assetBundleName, (assetBundle) =>
            {
                var textures = assetBundle.LoadAllAssets<Texture2D>();
                // One list item is created per texture, in the order the bundle returns them.
                foreach (var texture in textures)
                {
                    var listItem = Instantiate(guideListItemPrefab);
                    var sprite = listItem.GetComponentInChildren<AssetBundleSprite>();
                    sprite.gameObject.SetActive(false);
                    sprite.SetTexture(texture);
                    scrollList.AddItem(listItem);
                }
                Utility.SetActiveRecursively(gameObject, true);
                AddFooterButton();
                GameModel.Current.IndicatorController.EndIndicator();
            });
        }
    }

    private void AddFooterButton()
    {
        if (warGuideFooterButtonListItemViewPrefab == null) return;

        var item = Instantiate(warGuideFooterButtonListItemViewPrefab);
        warGuideFooterButtonListItemView = item.GetComponent<WarGuideFooterButtonListItemView>();

        var moreButton = warGuideFooterButtonListItemView.MoreButton;
        moreButton.transform.localPosition = moreButton.transform.localPosition.SetZ(-1f);
        moreButton.Text = TermDefinition.Instance.MoreHelp;
        moreButton.SetInputDelegate(OnMoreHelpButton);

        var previousButton = warGuideFooterButtonListItemView.PreviousButton;
        previousButton.transform.localPosition = previousButton.transform.localPosition.SetZ(-1f);
        previousButton.SetInputDelegate(OnPreviousButton);

        var nextButton = warGuideFooterButtonListItemView.NextButton;
        nextButton.transform.localPosition = nextButton.transform.localPosition.SetZ(-1f);
        nextButton.SetInputDelegate(OnNextButton);

        scrollList.AddItem(item);
        // In single-page mode pageNum is still 0, but SetPageStatus returns early because
        // MultiPage is false.
        warGuideFooterButtonListItemView.MultiPage = multiPage;
        warGuideFooterButtonListItemView.SetPageStatus(1, pageNum);
    }

    /// <summary>
    /// The callback is cleared after it runs, so it fires at most once for each Open that supplies
    /// one.
    /// </summary>
    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);

        if (onClose != null)
        {
            onClose();
        }
        onClose = null;
    }

    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Close();
        }
    }

    private void OnPreviousButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) return;
        if (!multiPage) return;

        // Previous stops at page 1 and next stops at pageNum; for example, with 3 pages, next does
        // nothing on page 3.
        if (pageIndex == 1) return;
        pageIndex--;
        RefreshScrollList();
    }

    private void OnNextButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) return;
        if (!multiPage) return;

        if (pageIndex == pageNum) return;
        pageIndex++;
        RefreshScrollList();
    }

    /// <summary>
    /// Any guide type not listed here gets an empty title.
    /// </summary>
    private string GetBackgroundTitle()
    {
        switch (GuideType)
        {
            case WarGuideType.WarPlayGuide:
                return TermDefinition.Instance.WarGuideDialogTitle;
            case WarGuideType.WarUpdateGuide:
                return TermDefinition.Instance.WarUpdateGuideDialogTitle;
            case WarGuideType.StrifePlayGuide:
                return TermDefinition.Instance.StrifeGuidePanelTitle;
            case WarGuideType.StrifeUpdateGuide:
                return TermDefinition.Instance.StrifeUpdateGuidePanelTitle;
            default:
                return string.Empty;
        }
    }

    private void OnMoreHelpButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The help URL carries the user's TssID and a cid chosen by guide type: both war
            // guides share one value and both strife guides share another. A type not listed keeps
            // the previous TargetHelpURL, but the scene still changes.
            switch (GuideType)
            {
                case WarGuideType.WarPlayGuide:
                    GameModel.Current.TargetHelpURL = GameModel.Current.HtmlBaseURL + "/help/detail.php?" +
                        "TSSID=" + GameModel.Current.User.TssID + "&cid=" + "15";
                    break;
                case WarGuideType.WarUpdateGuide:
                    GameModel.Current.TargetHelpURL = GameModel.Current.HtmlBaseURL + "/help/detail.php?" +
                        "TSSID=" + GameModel.Current.User.TssID + "&cid=" + "15";
                    break;
                case WarGuideType.StrifePlayGuide:
                    GameModel.Current.TargetHelpURL = GameModel.Current.HtmlBaseURL + "/help/detail.php?" +
                        "TSSID=" + GameModel.Current.User.TssID + "&cid=" + "17";
                    break;
                case WarGuideType.StrifeUpdateGuide:
                    GameModel.Current.TargetHelpURL = GameModel.Current.HtmlBaseURL + "/help/detail.php?" +
                        "TSSID=" + GameModel.Current.User.TssID + "&cid=" + "17";
                    break;
            }
            GameModel.Current.SceneChanger.Change("Help");
        }
    }

    private void SetTexture(Texture2D tex)
    {
        sprite.SetTextureWithConstantWidth(tex, 380f);
    }

    /// <summary>
    /// Clears the list and adds back the same sprite and footer, so the page image always sits
    /// above the footer. pageIndex is 1-based, so page 2 shows textures[1].
    /// </summary>
    private void RefreshScrollList()
    {
        scrollList.ClearList(false);
        SetTexture(textures[pageIndex - 1]);
        warGuideFooterButtonListItemView.SetPageStatus(pageIndex, pageNum);
        scrollList.AddItem(sprite.gameObject);
        scrollList.AddItem(warGuideFooterButtonListItemView.gameObject);
    }
}
