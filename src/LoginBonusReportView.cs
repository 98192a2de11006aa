/*
 * Shows one login bonus report as a row whose height grows with its text.
 */
using System;
using System.Linq;
using UnityEngine;

using Solleren.TSS.RPC;


public class LoginBonusReportView : NGUIBase
{
    [SerializeField]
    private UILabel titleLabel;
    [SerializeField]
    private UILabel dateLabel;
    [SerializeField]
    private UILabel contentLabel;
    
    public void SetParams(LoginBonusReport report)
    {
        titleLabel.text = report.Title;
        dateLabel.text = report.Term;
        var widget = GetComponent<UIWidget>();
        
        // DefaultIfEmpty lets Aggregate run on an empty list, giving an empty string; lines "a"
        // and "b" become "a", a newline, then "b".
        contentLabel.text = report.Reports.DefaultIfEmpty(string.Empty)
            .Aggregate((a, b) => a + Environment.NewLine + b);
        widget.height = 60 + contentLabel.height;
    }
}
