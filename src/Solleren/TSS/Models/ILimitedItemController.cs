/*
 * Opens and closes a limited-item panel and reports whether it is open.
 */
namespace Solleren.TSS.Models
{
    /// <summary>
    /// 限定商品相関メソッドのインターフェース
    /// </summary>
    public interface ILimitedItemController
    {
        void Open();
        void Close();
        bool IsLimitedItemPanelOpened();
    }
}
