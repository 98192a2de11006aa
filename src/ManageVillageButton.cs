/*
 * Sets up the village management button. Initialize registers the tap handler and sets the label
 * from the term definitions. A tap asks the current GameModel's web view to open the territory
 * status page.
 */
using UnityEngine;
using Solleren.TSS.Models;
using EZGUI;

/// <summary>
/// 村管理ボタン.
/// </summary>
public class ManageVillageButton : MonoBehaviour
{
    #region SerializeField

    /// <summary>村管理ボタン</summary>
    [SerializeField]
    private CommonUIButton villagePanelButton;

    #endregion // SerializeField

    #region public method

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize()
    {
        // The button has no handler or label until Initialize is called.
        this.villagePanelButton.SetInputDelegate(OnPressVillagesManage);
        this.villagePanelButton.Text = TermDefinition.Instance.ManageVillage;
    }

    #endregion // public method

    #region private method

    /// <summary>
    /// 村管理ボタンを押されたときのコールバック関数です
    /// </summary>
    /// <param name="ptr">Ptr.</param>
    private void OnPressVillagesManage(ref POINTER_INFO ptr)
    {
        // Only a completed tap opens the page. A press or drag alone does nothing.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.WebView.OpenWebView("/manage/territory_status.php");
        }
    }

    #endregion // private method
}
