using UnityEngine;
using Solleren.TSS.RPC;

/// <summary>
/// ゴールドくじに利用するチケット情報
/// </summary>
public class GoldLotTicketView : MonoBehaviour
{
    /// <summary>
    /// チケット名表示テキスト
    /// </summary>
    [SerializeField]
    private EZGUI.SpriteText ticketName = null;

    /// <summary>
    /// チケット数表示テキスト
    /// </summary>
    [SerializeField]
    private EZGUI.SpriteText ticketCount = null;

    /// <summary>
    /// 開く
    /// </summary>
    public void Open()
    {
        Utility.SetActiveRecursively(gameObject, true);
    }

    /// <summary>
    /// 閉じる
    /// </summary>
    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }

    /// <summary>
    /// 表示を設定する
    /// </summary>
    /// <param name="name">チケット名</param>
    /// <param name="ticketNum">所持しているチケット数</param>
    public void SetParams(string name, int ticketNum)
    {
        this.ticketName.Text = name;
        // The owned count is shown with an "x" prefix. For example, 3 tickets display as "x3".
        this.ticketCount.Text = string.Format("x{0}", ticketNum);
    }
}
