/*
 * Shows a scrolling help panel of guide pages. Open fills the list only once: with an asset bundle
 * name it loads every texture from the bundle asynchronously behind a loading indicator and wraps
 * each one in a guide item; without a name it adds a single guide item. Both paths then add an
 * optional more-help button and activate the panel, while later opens only reactivate it. The
 * close button deactivates the panel, first asking for confirmation when a confirmation message
 * was given, and subclasses supply the title and the more-help behavior.
 */
using Solleren.TSS.Models;
using EZGUI;
using UnityEngine;


/// <summary>
/// ゲームガイド(遊び方)パネルのクラスです
/// </summary>
public class CommonGuidePanel : MonoBehaviour
{
    [SerializeField]
    private CommonUIScrollList scrollList;
    [SerializeField]
    private GameObject guideListItemPrefab;
    [SerializeField]
    private GameObject moreHelpButtonListItemPrefab;
    [SerializeField]
    private CommonPanelBackground background;

    /// <summary>
    /// Set only by the two-argument Open and kept for later closes; while it is null, the close
    /// button closes at once.
    /// </summary>
    private string confirmMsg;

    private void Start()
    {
        background.CloseButton.SetInputDelegate(this.OnCloseButton);
        background.Title = GetBackgroundTitle();
    }

    public virtual void Open()
    {
        // A null bundle name takes the single-item path below.
        this.Open(null);
    }

    /// <summary>
    /// ガイドパネルを開く
    /// </summary>
    /// <param name="assetBundleName">ガイド内容のテクスチャが格納されたアセットバンドル名</param>
    /// <param name="confirmMsg">閉じるときの確認メッセージ</param>
    public virtual void Open(string assetBundleName, string confirmMsg)
    {
        this.confirmMsg = confirmMsg;
        this.Open(assetBundleName);
    }

    public virtual void Open(string assetBundleName)
    {
        // A filled list is only reactivated, so a different bundle name on a later call is
        // ignored.
        if(scrollList.Count > 0)
        {
            Utility.SetActiveRecursively(base.gameObject, true);
            return;
        }

        if (!string.IsNullOrEmpty(assetBundleName))
        {
            // The indicator is ended inside the callback, and the panel becomes active only after
            // every texture has been added.
            Solleren.TSS.Models.GameModel.Current.IndicatorController.BeginIndicator();
            Solleren.TSS.Models.GameModel.Current.AssetLoader.GetAssetBundle(assetBundleName, (assetBundle) =>
            {
                // テクスチャ名だけ入っているアセットバンドルからテクスチャをすべて取り出す
                Texture2D[] textures = assetBundle.LoadAllAssets<Texture2D>();
                foreach (Texture2D texture in textures)
                {
                    // AssetBundleSpriteを子に含んだ GuideListItem をインスタンス化する
                    GameObject instance = GameObject.Instantiate(guideListItemPrefab) as GameObject;
                    AssetBundleSprite sprite = instance.GetComponentInChildren<AssetBundleSprite>();
                    // 再生やリトライが行われるのを止める
                    sprite.gameObject.SetActive(false);
                    // テクスチャを差し替える
                    sprite.SetTexture(texture);
                    // スクロールリストに追加
                    scrollList.AddItem(instance);
                }
                AddMoreHelpButton();
                Utility.SetActiveRecursively(base.gameObject, true);
                Solleren.TSS.Models.GameModel.Current.IndicatorController.EndIndicator();
            });
        }
        else
        {
            GameObject instance = GameObject.Instantiate(guideListItemPrefab) as GameObject;
            scrollList.AddItem(instance);
            AddMoreHelpButton();
            Utility.SetActiveRecursively(base.gameObject, true);
        }
    }

    private void AddMoreHelpButton()
    {
        if (moreHelpButtonListItemPrefab != null)
        {
            GameObject instance = GameObject.Instantiate(moreHelpButtonListItemPrefab) as GameObject;
            UIButton button = instance.transform.GetComponentInChildren<UIButton>();
            Vector3 position = button.transform.localPosition;
            // The button's z is set to -1 so it is drawn in front of the list item.
            button.transform.localPosition = position.SetZ(-1f);
            button.Text = TermDefinition.Instance.MoreHelp;
            button.SetInputDelegate(this.OnMoreHelpButton);
            scrollList.AddItem(instance);
        }
    }

    public virtual void Close()
    {
        Utility.SetActiveRecursively(base.gameObject, false);
    }

    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        // Only taps close the panel.
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        if (confirmMsg != null)
        {
            // The panel closes only after the Middle-sized confirm dialog is accepted.
            Solleren.TSS.Models.GameModel.Current.ShowConfirmDialog(confirmMsg, () =>
            {
                Close();
            }, CommonDialogWindow.DialogSize.Middle);
        }
        else
        {
            Close();
        }
    }

    protected virtual string GetBackgroundTitle()
    {
        // The default title is empty; Start assigns it once.
        return string.Empty;
    }

    /// <summary>
    /// The more-help button does nothing unless a subclass overrides this.
    /// </summary>
    protected virtual void OnMoreHelpButton(ref POINTER_INFO ptr)
    {
    }
}
