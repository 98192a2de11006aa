using Solleren.TSS.ViewModels;

namespace Solleren.TSS.Constant
{
    /// <summary>
    /// 実際の並び替え設定状態を保存するもの
    /// </summary>
    public class OrderSetting
    {
        public int Type { get; set; }

        public string Name { get; set; }

        public bool Descending { get; set; }
    }

    /// <summary>
    /// TSS側のソートの設定
    /// </summary>
    public class SortConfig
    {
        /// <summary>
        /// Only written through OrderList, so every stored array has had its names filled by
        /// CardOrder.FillSettingName.
        /// </summary>
        OrderSetting[] orderList;

        public string ProfKey { get; set; }

        public OrderSetting[] OrderList
        {
            get
            {
                return this.orderList;
            }
            set
            {
                // Names are filled before the array is stored, so readers never see an array whose
                // names have not been processed.
                CardOrder.FillSettingName(value);
                this.orderList = value;
            }
        }
    }
}
