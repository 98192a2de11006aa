/*
 * Fills the dialog shown after a login bonus panel's effects, in one of two modes.
 * SetProgressParams shows the days logged in and the days left to the next item, and hides the
 * acquired row. SetAcquiredParams shows the item just received, with a count of the others, then
 * either the next item or an all-received message. Both modes make OK hide the dialog and re-run
 * the table layout. Numbers are tinted red and text black with NGUI [RRGGBB] colour tags.
 */
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// ダイアログの表示View
/// </summary>
public class LoginBonusPanelDialogView : NGUIBase
{
    [SerializeField]
    private UISprite frameSprite;
    [SerializeField]
    private NGUIButton okButton;

    [SerializeField]
    private UILabel dialogTitleLabel;
    [SerializeField]
    private UILabel contentTitleLabel;
    [SerializeField]
    private UILabel contentLabel0;
    [SerializeField]
    private UILabel contentLabel1;
    [SerializeField]
    private UILabel toPresentLabel;
    [SerializeField]
    private LoginBonusPanelDialogItemView[] itemViews;
    [SerializeField]
    private UITable table;

    //------------------------------------------------
    // SET Function
    //------------------------------------------------

    /// <summary>
    /// 初期化　(進捗状況用)
    /// </summary>
    /// <param name="nextItem">次にもらえる アイテム</param>
    public void SetProgressParams(LoginBonusItem nextItem, int loggedInDays)
    {
        dialogTitleLabel.text = TermDefinition.Instance.LoginBonusDialogTitle;
        contentTitleLabel.text = "[000000]" + string.Format(TermDefinition.Instance.LoginBonusDialogText10, "[FF3C3C]" + loggedInDays + "[000000]");
        // Days left is GoalDays minus days logged in, e.g. goal 7 and 5 days logged give 2.
        // nextItem is dereferenced, so it must not be null here.
        contentLabel0.text = "[000000]" + string.Format(TermDefinition.Instance.LoginBonusDialogText40, "[FF3C3C]" + (nextItem.GoalDays - loggedInDays) + "[000000]");

        // Slot 1 holds the next item and slot 0 the acquired one; this mode uses only slot 1.
        itemViews[1].SetParams(nextItem);

        itemViews[0].gameObject.SetActive(false);
        toPresentLabel.gameObject.SetActive(false);
        contentLabel1.gameObject.SetActive(false);

        okButton.Text = TermDefinition.Instance.Ok;
        // Close only deactivates the object, so the same dialog can be filled and shown again.
        okButton.SetOnClickDelegate(_ => Close());
        // Reposition runs after the rows are toggled so hidden rows drop out of the layout.
        table.Reposition();
    }

    /// <summary>
    /// 初期化　(受け取り用)
    /// </summary>
    /// <param name="acquiredItem">この回で受け取った アイテム</param>
    /// <param name="nextItem">次にもらえる アイテム</param>
    /// <param name="itemNum">この回で受けとったアイテムの数 default=1</param>
    public void SetAcquiredParams(LoginBonusItem acquiredItem, LoginBonusItem nextItem, int loggedInDays, int itemNum = 1)
    {
        dialogTitleLabel.text = TermDefinition.Instance.LoginBonusDialogTitle;
        contentTitleLabel.text = "[000000]" + string.Format(TermDefinition.Instance.LoginBonusDialogText10, "[FF3C3C]" + loggedInDays + "[000000]");
        contentLabel0.text = "[000000]" + TermDefinition.Instance.LoginBonusDialogText20;

        // プレゼントボックスに送りましたよ
        itemViews[0].SetParams(acquiredItem, itemNum - 1);
        toPresentLabel.text = "[FF3C3C]" + TermDefinition.Instance.LoginBonusToPresentBox;

        // そして次は
        if (nextItem == null) // 次の が 存在しない
        {
            // あなたはすべてのログインボーナスを受け取りました
            contentLabel1.text = "[000000]" + TermDefinition.Instance.LoginBonusDialogText30;
            itemViews[1].gameObject.SetActive(false);
        }
        else
        {
            // 高さ補正
            this.frameSprite.transform.localPosition = new UnityEngine.Vector3(0, 220, 0);

            contentLabel1.text = "[000000]" + string.Format(TermDefinition.Instance.LoginBonusDialogText40, "[FF3C3C]" + (nextItem.GoalDays - loggedInDays) + "[000000]");
            itemViews[1].SetParams(nextItem);
        }

        okButton.Text = TermDefinition.Instance.Ok;
        okButton.SetOnClickDelegate(_ => Close());
        table.Reposition();
    }

    /// <summary>
    /// ダイアログを閉じる
    /// </summary>
    private void Close()
    {
        this.gameObject.SetActive(false);
    }
}
