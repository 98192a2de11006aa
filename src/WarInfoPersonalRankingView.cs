/*
 * Shows the personal ranking section, with a label and a button that opens the ranking in a web
 * view. SetParams hides the in-panel table every time, so the ranking can be reached only through
 * the button; Open and Close show or hide the panel.
 */
using UnityEngine;

using Solleren.TSS.Models;

using EZGUI;

public class WarInfoPersonalRankingView : MonoBehaviour
{
    #region Inspector
    [SerializeField]
    private SpriteText label;
    [SerializeField]
    private UIButton warPersonalRankingButton;
    [SerializeField]
    private GameObject table;
    #endregion

    /// <summary>
    /// The controller argument is not used.
    /// </summary>
    public void Initialize(WarInformationController controller)
    {
        label.Text = TermDefinition.Instance.WarPersonalRanking;
        warPersonalRankingButton.Text = TermDefinition.Instance.Table;
        warPersonalRankingButton.SetInputDelegate(OnWarPersonalRankingButton);
    }

    public void SetParams()
    {
        SetTable();
    }

    public void Open()
    {
        Utility.SetActiveRecursively(gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }

    private void SetTable()
    {
        Utility.SetActiveRecursively(table, false);
    }

    private void OnWarPersonalRankingButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.WebView.OpenWebViewWithCloseButton("/war/personal_ranking.php");
        }
    }
}
