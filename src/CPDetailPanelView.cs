/*
 * Shows a panel that breaks a user's CP into purchased CP, free CP across all worlds, free CP in
 * this world and the total. Initialize fills the fixed captions once, and Open fills the values
 * from a UserPoint and shows the panel. Open can therefore be called again with fresh points
 * without re-initializing. Close and the close button only hide the object.
 */
using UnityEngine;

using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class CPDetailPanelView : MonoBehaviour
{
    [SerializeField]
    private UILabel titleLabel;

    [SerializeField]
    private UILabel oneLineCpLabel;

    [SerializeField]
    private UILabel sectionLabel;

    [SerializeField]
    private UILabel purchaseCpKeyLabel;
    [SerializeField]
    private UILabel purchaseCpValueLabel;

    [SerializeField]
    private UILabel freeCpAllWorldKeyLabel;
    [SerializeField]
    private UILabel freeCpAllWorldValueLabel;

    [SerializeField]
    private UILabel freeCpThisWorldKeyLabel;
    [SerializeField]
    private UILabel freeCpThisWorldValueLabel;

    [SerializeField]
    private UILabel cpTotalKeyLabel;
    [SerializeField]
    private UILabel cpTotalValueLabel;

    [SerializeField]
    private UILabel noticeLabel;

    [SerializeField]
    private NGUIButton closeButton;

    public void Initialize(string worldName)
    {
        var term = TermDefinition.Instance;

        titleLabel.text = string.Format(term.CPDetailTitleFormat, worldName);
        sectionLabel.text = term.CPDetailSectionText;
        purchaseCpKeyLabel.text = term.CPDetailPurchaseCPKeyText;
        freeCpAllWorldKeyLabel.text = term.CPDetailFreeCPAllWorldKeyText;
        // The this-world caption is the world name itself rather than a term string.
        freeCpThisWorldKeyLabel.text = worldName;
        cpTotalKeyLabel.text = term.CPDetailCPTotalKeyText;
        noticeLabel.text = term.CPDetailNoticeText;
        closeButton.Text = term.Close;

        // The close button only hides the panel, so the controller can reopen the same instance.
        closeButton.SetOnClickDelegate(OnCloseButtonClick);
    }
    
    public void Open(UserPoint userPoint)
    {
        var term = TermDefinition.Instance;

        // The summary line receives total, purchased and free CP as format arguments 0, 1 and 2.
        oneLineCpLabel.text = string.Format(term.TotalCurrentCPAndFreeCP, userPoint.Cp, userPoint.PurchaseCp, userPoint.FreeCp);
        purchaseCpValueLabel.text = string.Format(term.CPDetailPurchaseCPValueFormat, userPoint.PurchaseCp);
        freeCpAllWorldValueLabel.text = string.Format(term.CPDetailFreeCpAllWorldValueFormat, userPoint.FreeCpAllWorld);
        freeCpThisWorldValueLabel.text = string.Format(term.CPDetailFreeCpThisWorldValueFormat, userPoint.FreeCpThisWorld);
        cpTotalValueLabel.text = string.Format(term.CPDetailCPTotalValueFormat, userPoint.Cp);

        Utility.SetActive(this.gameObject, true);
    }

    public void Close()
    {
        Utility.SetActive(this.gameObject, false);
    }

    public void OnCloseButtonClick(NGUIButton button)
    {
        Close();
    }
}
