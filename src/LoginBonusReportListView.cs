/*
 * Fills a table with one row per login bonus report, then sizes the scroll background to the
 * laid-out table and makes the back button call the scene changer's Back.
 */
using System.Collections.Generic;
using UnityEngine;

using Solleren.TSS.RPC;


public class LoginBonusReportListView : NGUIBase
{
    [SerializeField]
    private UILabel titleLabel;

    [SerializeField]
    private NGUIButton backButton;

    [SerializeField]
    private UIScrollView scrollView;
    [SerializeField]
    private UITable table;
    [SerializeField]
    private UISprite scrollBackgroundSprite;
    
    [SerializeField]
    private GameObject loginBonusReportPrefab;
    
    public void SetParams(List<LoginBonusReport> reports)
    {
        titleLabel.text = TermDefinition.Instance.LoginBonusReportTitle;
        foreach(var report in reports) {
            var component
                = table.gameObject.InstantiateGetComponent<LoginBonusReportView>(loginBonusReportPrefab);
            
            component.SetParams(report);
        }
        
        // Lays out the new rows first so the bounds measured below cover their positions.
        table.Reposition();
        
        var bounds = NGUIMath.CalculateRelativeWidgetBounds(table.transform);
        // Pads the table height by 40; for example, a 500-high table gives a 540-high background.
        scrollBackgroundSprite.height = (int)bounds.size.y + 40;
        
        backButton.Text = TermDefinition.Instance.Back;
        backButton.SetOnClickDelegate(button => Solleren.TSS.Models.GameModel.Current.SceneChanger.Back());
    }
}
